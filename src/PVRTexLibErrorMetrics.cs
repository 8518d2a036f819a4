using System;
using System.Runtime.InteropServices;

namespace ABStudio.FileFormats.PVR
{
    public unsafe class PVRTexLibErrorMetrics : IDisposable
    {
        /// <summary>
        /// channels holds four 16-byte entries, each a PVRTexLibChannelName, 4 bytes of padding and
        /// a double value. An entry named PVRTLCN_NoChannel is unused.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 80)]
        public struct __Internal
        {
            internal fixed byte channels[64];

            internal double allChannels;

            internal double rgbChannels;
        }

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        /// <summary>
        /// The block is not zeroed. The metric calls fill every field of it.
        /// </summary>
        public PVRTexLibErrorMetrics()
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
