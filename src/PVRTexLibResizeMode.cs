namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// The filter used to resample a texture.
    /// </summary>
    public enum PVRTexLibResizeMode
    {
        PVRTLRM_Nearest = 0,
        PVRTLRM_Linear = 1,
        PVRTLRM_Cubic = 2,
        PVRTLRM_Modes = 3
    }
}
