// Stand-in of the Fibrum VR SDK's FibrumController: no headset here, so Init has nothing to start.
public static class FibrumController
{
    public static void Init() { }
}
