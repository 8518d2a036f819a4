namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// Names a channel of a pixel, as the error metrics report them.
    /// </summary>
    public enum PVRTexLibChannelName
    {
        PVRTLCN_NoChannel = 0,
        PVRTLCN_Red = 1,
        PVRTLCN_Green = 2,
        PVRTLCN_Blue = 3,
        PVRTLCN_Alpha = 4,
        PVRTLCN_Luminance = 5,
        PVRTLCN_Intensity = 6,
        PVRTLCN_Depth = 7,
        PVRTLCN_Stencil = 8,
        PVRTLCN_Unspecified = 9,
        PVRTLCN_NumChannels = 10
    }
}
