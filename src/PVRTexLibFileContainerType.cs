namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// The container a texture is saved into.
    /// </summary>
    public enum PVRTexLibFileContainerType
    {
        PVRTLFCT_PVR = 0,
        PVRTLFCT_KTX = 1,
        PVRTLFCT_KTX2 = 2,
        PVRTLFCT_ASTC = 3,
        PVRTLFCT_BASIS = 4,
        PVRTLFCT_DDS = 5,
        PVRTLFCT_CHeader = 6
    }
}
