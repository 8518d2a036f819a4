using System.Runtime.InteropServices;
using System.Security;

namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// The allocation callbacks that native code calls back into. Each returns the address of a
    /// block of at least the requested number of bytes, which native code then fills.
    /// </summary>
    public static class Delegates
    {
        /// <summary>
        /// Allocates a 64-bit byte count, as PVRTexLibTextureCreateRaw asks.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate global::System.IntPtr Func___IntPtr_ulong(ulong size);

        /// <summary>
        /// Allocates a 32-bit byte count, as PVRTexLibGetMetaDataBlock asks.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
        public delegate global::System.IntPtr Func___IntPtr_uint(uint size);
    }
}
