/*
 * Numbers the data types a channel can have, as headers report and accept them.
 */
namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// The data type of each channel of a pixel format.
    /// </summary>
    public enum PVRTexLibVariableType
    {
        PVRTLVT_UnsignedByteNorm = 0,
        PVRTLVT_SignedByteNorm = 1,
        PVRTLVT_UnsignedByte = 2,
        PVRTLVT_SignedByte = 3,
        PVRTLVT_UnsignedShortNorm = 4,
        PVRTLVT_SignedShortNorm = 5,
        PVRTLVT_UnsignedShort = 6,
        PVRTLVT_SignedShort = 7,
        PVRTLVT_UnsignedIntegerNorm = 8,
        PVRTLVT_SignedIntegerNorm = 9,
        PVRTLVT_UnsignedInteger = 10,
        PVRTLVT_SignedInteger = 11,
        PVRTLVT_SignedFloat = 12,
        /// <summary>
        /// Float and SignedFloat are both 12, so they compare equal and cannot be told apart.
        /// </summary>
        PVRTLVT_Float = 12,
        PVRTLVT_UnsignedFloat = 13,
        /// <summary>
        /// NumVarTypes counts the codes 0 to 13; Invalid at 255 lies outside them.
        /// </summary>
        PVRTLVT_NumVarTypes = 14,
        PVRTLVT_Invalid = 255
    }
}
