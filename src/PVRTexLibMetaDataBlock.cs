using System;
using System.Runtime.InteropServices;

namespace ABStudio.FileFormats.PVR
{
    public unsafe class PVRTexLibMetaDataBlock : IDisposable
    {
        /// <summary>
        /// DevFOURCC, key and data size take 12 bytes, and the Data pointer follows at its natural
        /// alignment: offset 16 and 24 bytes in all on a 64-bit process.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct __Internal
        {
            internal uint DevFOURCC;

            internal uint u32Key;

            internal uint u32DataSize;

            internal IntPtr Data;
        }

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// The block is not zeroed. Write every field before handing it to the native library; the
        /// native library fills it when it reads a block back.
        /// </summary>
        public PVRTexLibMetaDataBlock()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
        }

        /// <summary>
        /// Only an owned block is freed. Zeroing __Instance makes a second call return at once.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
