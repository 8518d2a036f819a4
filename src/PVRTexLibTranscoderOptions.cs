using System;
using System.Runtime.InteropServices;

namespace ABStudio.FileFormats.PVR
{
    public unsafe class PVRTexLibTranscoderOptions : IDisposable
    {
        /// <summary>
        /// Pack = 4 puts the ulong at offset 4, straight after sizeofStruct, and Size = 48 fixes the
        /// length that sizeofStruct carries.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, Size = 48)]
        public struct __Internal
        {
            internal uint sizeofStruct;

            internal ulong pixelFormat;

            internal fixed uint channelType[4];

            internal PVRTexLibColourSpace colourspace;

            internal uint quality;

            internal byte doDither;

            internal float maxRange;

            internal uint maxThreads;
        }

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// The block is not zeroed. Set sizeofStruct to 48 and every other field before transcoding.
        /// </summary>
        public PVRTexLibTranscoderOptions()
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
