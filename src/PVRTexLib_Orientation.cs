/*
 * Manages a 12-byte native struct of three orientation values stored in unmanaged memory. A
 * wrapper either owns its block, when it was made by a public constructor or from a struct value,
 * or it borrows an address passed to __CreateInstance or __GetOrCreateInstance. Owning wrappers
 * register their address in a static concurrent map, which __GetOrCreateInstance consults before
 * it builds anything new. Dispose must be called to release owned memory, and it leaves the
 * wrapper with a zero __Instance.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace ABStudio.FileFormats.PVR
{
    public unsafe class PVRTexLib_Orientation : IDisposable
    {
        /// <summary>
        /// Size = 12 pins the struct at 12 bytes for the three sequential enum fields, and
        /// AllocHGlobal(sizeof(__Internal)) relies on that figure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 12)]
        public struct __Internal
        {
            internal PVRTexLibOrientation x;

            internal PVRTexLibOrientation y;

            internal PVRTexLibOrientation z;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("PVRTexLib.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0PVRTexLib_Orientation@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr source);
        }

        /// <summary>
        /// The map is keyed by native address and shared by every instance; the indexer assignment
        /// in __RecordNativeToManagedMapping overwrites any earlier wrapper for the same address.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, PVRTexLib_Orientation> NativeToManagedMap = new ConcurrentDictionary<IntPtr, PVRTexLib_Orientation>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static void __RecordNativeToManagedMapping(IntPtr native, PVRTexLib_Orientation managed)
        {
            NativeToManagedMap[native] = managed;
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out PVRTexLib_Orientation managed)
        {
            return NativeToManagedMap.TryGetValue(native, out managed);
        }

        internal static PVRTexLib_Orientation __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            return new PVRTexLib_Orientation(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A zero address gives null. A mapped address returns its existing wrapper. Any other
        /// address gets a new non-owning wrapper, which is stored in the map only if saveInstance
        /// is true.
        /// </summary>
        internal static PVRTexLib_Orientation __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            PVRTexLib_Orientation existing;
            if (__TryGetNativeToManagedMapping(native, out existing))
                return existing;
            PVRTexLib_Orientation created = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, created);
            return created;
        }

        internal static PVRTexLib_Orientation __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new PVRTexLib_Orientation(native, skipVTables);
        }

        private static void* __CopyValue(__Internal native)
        {
            IntPtr memory = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)memory.ToPointer() = native;
            return memory.ToPointer();
        }

        /// <summary>
        /// __CopyValue allocates and fills the memory before the chained constructor stores its
        /// address, and this body then claims ownership and registers it.
        /// </summary>
        private PVRTexLib_Orientation(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        protected PVRTexLib_Orientation(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public PVRTexLib_Orientation()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// The source's 12 bytes are copied bitwise after allocation, so later writes to either
        /// object do not affect the other; the source must be non-null and still hold a non-zero
        /// __Instance.
        /// </summary>
        public PVRTexLib_Orientation(PVRTexLib_Orientation source)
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
        /// Only owned memory is passed to FreeHGlobal, while borrowed addresses are merely
        /// unregistered. The early return on zero makes Dispose idempotent.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            PVRTexLib_Orientation removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
