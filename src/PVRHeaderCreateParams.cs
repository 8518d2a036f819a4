/*
 * Wraps a fixed 48-byte block of unmanaged memory as a disposable C# object. The public
 * constructors and the struct-taking constructor allocate the block with AllocHGlobal and own it.
 * __CreateInstance(IntPtr) and __GetOrCreateInstance wrap an existing address without owning it. A
 * static map from native address to wrapper lets __GetOrCreateInstance return the same wrapper for
 * an address that is already registered. Dispose removes the map entry, frees the block only when
 * this wrapper owns it, and then clears the pointer.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace ABStudio.FileFormats.PVR
{
    public unsafe class PVRHeaderCreateParams : IDisposable
    {
        /// <summary>
        /// Sequential layout with Size = 48 fixes sizeof(__Internal) at 48 bytes, and so sets the
        /// size of every allocation in this class; the ulong and six uint fields take the first 32
        /// of those bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 48)]
        public struct __Internal
        {
            internal ulong pixelFormat;

            internal uint width;

            internal uint height;

            internal uint depth;

            internal uint numMipMaps;

            internal uint numArrayMembers;

            internal uint numFaces;

            internal PVRTexLibColourSpace colourSpace;

            internal PVRTexLibVariableType channelType;

            internal byte preMultiplied;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("PVRTexLib.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0PVRHeader_CreateParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr source);
        }

        /// <summary>
        /// The map is static, so all instances and threads share it, and it holds one entry per
        /// native address; registering an address a second time replaces the earlier wrapper.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, PVRHeaderCreateParams> NativeToManagedMap = new ConcurrentDictionary<IntPtr, PVRHeaderCreateParams>();

        /// <summary>
        /// This is true only when the wrapper allocated __Instance itself, and Dispose frees memory
        /// only in that case.
        /// </summary>
        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static void __RecordNativeToManagedMapping(IntPtr native, PVRHeaderCreateParams managed)
        {
            NativeToManagedMap[native] = managed;
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out PVRHeaderCreateParams managed)
        {
            return NativeToManagedMap.TryGetValue(native, out managed);
        }

        internal static PVRHeaderCreateParams __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            return new PVRHeaderCreateParams(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// The map is checked first, so repeated calls for a registered address return the same
        /// object. Otherwise a non-owning wrapper is created and registered only when saveInstance
        /// is true, so by default each call returns a new, unregistered wrapper.
        /// </summary>
        internal static PVRHeaderCreateParams __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            PVRHeaderCreateParams existing;
            if (__TryGetNativeToManagedMapping(native, out existing))
                return existing;
            PVRHeaderCreateParams created = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, created);
            return created;
        }

        internal static PVRHeaderCreateParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new PVRHeaderCreateParams(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            IntPtr memory = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)memory.ToPointer() = native;
            return memory.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with a fresh copy, then takes ownership and registers
        /// it, so the wrapper never shares memory with the caller's struct.
        /// </summary>
        private PVRHeaderCreateParams(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        protected PVRHeaderCreateParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public PVRHeaderCreateParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// Source must be non-null and not disposed, because its __Instance is dereferenced. All 48
        /// bytes are copied bitwise into new memory that this wrapper owns.
        /// </summary>
        public PVRHeaderCreateParams(PVRHeaderCreateParams source)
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

        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            // The zero check turns a second Dispose into a no-op and also covers wrappers built
            // from a null pointer.
            if (__Instance == IntPtr.Zero)
                return;
            PVRHeaderCreateParams removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
