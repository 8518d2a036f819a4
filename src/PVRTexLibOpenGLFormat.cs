/*
 * Holds a 12-byte native struct of three uint values in unmanaged memory behind a disposable
 * wrapper. Memory comes from AllocHGlobal in the public constructors, in the copy constructor and
 * through __CopyValue, and wrappers created that way own and register it. __CreateInstance(IntPtr)
 * wraps an address the caller still owns, and __GetOrCreateInstance first looks the address up in
 * the shared static map. Dispose unregisters the address, frees owned memory and zeroes
 * __Instance.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace ABStudio.FileFormats.PVR
{
    public unsafe class PVRTexLibOpenGLFormat : IDisposable
    {
        /// <summary>
        /// Three uint fields at offsets 0, 4 and 8 fill exactly the declared Size of 12, so there
        /// is no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            internal uint internalFormat;

            internal uint format;

            internal uint type;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("PVRTexLib.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0PVRTexLib_OpenGLFormat@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr source);
        }

        internal static readonly ConcurrentDictionary<IntPtr, PVRTexLibOpenGLFormat> NativeToManagedMap = new ConcurrentDictionary<IntPtr, PVRTexLibOpenGLFormat>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static void __RecordNativeToManagedMapping(IntPtr native, PVRTexLibOpenGLFormat managed)
        {
            NativeToManagedMap[native] = managed;
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out PVRTexLibOpenGLFormat managed)
        {
            return NativeToManagedMap.TryGetValue(native, out managed);
        }

        /// <summary>
        /// The wrapper is neither registered nor marked as owner, so disposing it leaves the memory
        /// for whoever allocated it. A zero address yields null rather than a wrapper.
        /// </summary>
        internal static PVRTexLibOpenGLFormat __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            return new PVRTexLibOpenGLFormat(native.ToPointer(), skipVTables);
        }

        internal static PVRTexLibOpenGLFormat __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            PVRTexLibOpenGLFormat existing;
            if (__TryGetNativeToManagedMapping(native, out existing))
                return existing;
            PVRTexLibOpenGLFormat created = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, created);
            return created;
        }

        internal static PVRTexLibOpenGLFormat __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new PVRTexLibOpenGLFormat(native, skipVTables);
        }

        /// <summary>
        /// Copies the struct bitwise into a newly allocated 12-byte block; whoever receives the
        /// pointer must free it.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            IntPtr memory = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)memory.ToPointer() = native;
            return memory.ToPointer();
        }

        private PVRTexLibOpenGLFormat(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero, and Dispose then returns at once.
        /// </summary>
        protected PVRTexLibOpenGLFormat(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public PVRTexLibOpenGLFormat()
        {
            // AllocHGlobal does not clear the block, so the three fields are undefined until they
            // are written.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        public PVRTexLibOpenGLFormat(PVRTexLibOpenGLFormat source)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
            *(__Internal*)__Instance.ToPointer() = *(__Internal*)source.__Instance.ToPointer();
        }

        public void Dispose()
        {
            Dispose(true, __ownsNativeInstance);
        }

        /// <summary>
        /// The map entry is removed before the memory is freed, so a lookup cannot return a wrapper
        /// whose block has been released. Setting __Instance to zero afterwards makes repeated
        /// calls harmless.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            PVRTexLibOpenGLFormat removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
