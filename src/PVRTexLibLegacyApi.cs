namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// The graphics API a legacy PVR file is written for.
    /// </summary>
    public enum PVRTexLibLegacyApi
    {
        PVRTLLAPI_OGLES = 1,
        PVRTLLAPI_OGLES2 = 2,
        PVRTLLAPI_D3DM = 3,
        PVRTLLAPI_OGL = 4,
        PVRTLLAPI_DX9 = 5,
        PVRTLLAPI_DX10 = 6,
        PVRTLLAPI_OVG = 7,
        PVRTLLAPI_MGL = 8
    }
}
