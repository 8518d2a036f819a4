namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// The colour space that a texture's values are in.
    /// </summary>
    public enum PVRTexLibColourSpace
    {
        PVRTLCS_Linear = 0,
        PVRTLCS_sRGB = 1,
        PVRTLCS_BT601 = 2,
        PVRTLCS_BT709 = 3,
        PVRTLCS_BT2020 = 4,
        PVRTLCS_NumSpaces = 5
    }
}
