using UnityEngine;

// Stand-in of the Fibrum VR SDK's VRCamera component: it would follow the headset's head
// tracking; no headset here, so it tracks nothing.
public class VRCamera : MonoBehaviour { }
