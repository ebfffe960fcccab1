using UnityEngine;

// Étiquette 3D : vue de la caméra, elle se place par-dessus sa cible
// (le nom de la cible de mission, ou celui d'un autre joueur en multijoueur)
public class ObjectLabel3d : MonoBehaviour {

    // Caméras réglées par space selon le mode (VR ou 3D)
    public static Camera cameraToUse;
    public static Camera cam;
    public static Transform camTransform;

    // L'objet au-dessus duquel s'afficher
    public Transform target;

    // Après les déplacements de la caméra
    void LateUpdate () {

        // Tant que la cible existe
        if (target == null || cam == null)
        {
            return;
        }

        // On garde la distance à la caméra, sur le rayon qui passe par le point d'écran de la cible
        Ray ray = cam.ScreenPointToRay(cam.WorldToScreenPoint(target.position));
        float distance = (transform.position - camTransform.position).magnitude;
        transform.position = ray.origin + ray.direction * distance;
    }
}
