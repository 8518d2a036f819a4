namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// The axis that a texture is rotated about or flipped along.
    /// </summary>
    public enum PVRTexLibAxis
    {
        PVRTLA_X = 0,
        PVRTLA_Y = 1,
        PVRTLA_Z = 2
    }
}
