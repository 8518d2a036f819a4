namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// How a colour difference image shows the difference.
    /// </summary>
    public enum PVRTexLibColourDiffMode
    {
        PVRTLCDM_Abs = 0,
        PVRTLCDM_Signed = 1
    }
}
