namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// The direction of one axis of a texture. Right, Down and In are the zero values of their axis.
    /// </summary>
    public enum PVRTexLibOrientation
    {
        PVRTLO_Left = 1,
        PVRTLO_Right = 0,
        PVRTLO_Up = 2,
        PVRTLO_Down = 0,
        PVRTLO_Out = 4,
        PVRTLO_In = 0
    }
}
