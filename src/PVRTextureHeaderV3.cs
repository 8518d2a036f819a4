/*
 * Wraps a 52-byte native header record kept in unmanaged memory and released through IDisposable.
 * Public constructors and struct-based creation allocate and own the block, and then record it in
 * a static address-to-wrapper map. __CreateInstance(IntPtr) wraps a foreign address without owning
 * or registering it. __GetOrCreateInstance reuses a registered wrapper when one exists. Dispose
 * unregisters the wrapper, frees the block only if it is owned, and zeroes the pointer so that
 * later calls do nothing.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace ABStudio.FileFormats.PVR
{
    public unsafe class PVRTextureHeaderV3 : IDisposable
    {
        /// <summary>
        /// Pack = 4 limits the ulong to 4-byte alignment, so the fields sum to 4+4+8+9×4 = 52 bytes
        /// with no tail padding; under default packing the struct would round up to 56 and no
        /// longer match Size = 52.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 4, Size = 52)]
        public struct __Internal
        {
            internal uint u32Version;

            internal uint u32Flags;

            internal ulong u64PixelFormat;

            internal uint u32ColourSpace;

            internal uint u32ChannelType;

            /// <summary>
            /// Sequential layout makes field order part of the binary format, and height is stored
            /// before width here; reordering these fields would make every read of the block return
            /// the wrong values.
            /// </summary>
            internal uint u32Height;

            internal uint u32Width;

            internal uint u32Depth;

            internal uint u32NumSurfaces;

            internal uint u32NumFaces;

            internal uint u32MIPMapCount;

            internal uint u32MetaDataSize;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("PVRTexLib.dll", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0PVRTextureHeaderV3@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr source);
        }

        /// <summary>
        /// This static map is shared across all threads and instances, and it maps each native
        /// address to the single wrapper last registered for it.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, PVRTextureHeaderV3> NativeToManagedMap = new ConcurrentDictionary<IntPtr, PVRTextureHeaderV3>();

        protected bool __ownsNativeInstance;

        public IntPtr __Instance { get; protected set; }

        internal static void __RecordNativeToManagedMapping(IntPtr native, PVRTextureHeaderV3 managed)
        {
            NativeToManagedMap[native] = managed;
        }

        internal static bool __TryGetNativeToManagedMapping(IntPtr native, out PVRTextureHeaderV3 managed)
        {
            return NativeToManagedMap.TryGetValue(native, out managed);
        }

        internal static PVRTextureHeaderV3 __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            return new PVRTextureHeaderV3(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// A registered address returns its existing wrapper, and an unknown one gets a fresh
        /// non-owning wrapper. That wrapper enters the map only when saveInstance is true, and null
        /// is returned for a zero address.
        /// </summary>
        internal static PVRTextureHeaderV3 __GetOrCreateInstance(IntPtr native, bool saveInstance = false, bool skipVTables = false)
        {
            if (native == IntPtr.Zero)
                return null;
            PVRTextureHeaderV3 existing;
            if (__TryGetNativeToManagedMapping(native, out existing))
                return existing;
            PVRTextureHeaderV3 created = __CreateInstance(native, skipVTables);
            if (saveInstance)
                __RecordNativeToManagedMapping(native, created);
            return created;
        }

        internal static PVRTextureHeaderV3 __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new PVRTextureHeaderV3(native, skipVTables);
        }

        /// <summary>
        /// Allocates 52 bytes and copies the struct value into them bitwise; the returned pointer
        /// belongs to the caller, which here is the private constructor that marks itself as owner.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            IntPtr memory = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*)memory.ToPointer() = native;
            return memory.ToPointer();
        }

        private PVRTextureHeaderV3(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        protected PVRTextureHeaderV3(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
        }

        public PVRTextureHeaderV3()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            __RecordNativeToManagedMapping(__Instance, this);
        }

        /// <summary>
        /// Allocates and registers new memory, then copies all 52 bytes from the source; the source
        /// must be non-null and not yet disposed, because its pointer is dereferenced directly.
        /// </summary>
        public PVRTextureHeaderV3(PVRTextureHeaderV3 source)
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
        /// The entry is removed from the map first, then owned memory is freed and the pointer is
        /// zeroed. The zero check at the top makes any later call return immediately.
        /// </summary>
        protected internal virtual void Dispose(bool disposing, bool callNativeDtor)
        {
            if (__Instance == IntPtr.Zero)
                return;
            PVRTextureHeaderV3 removed;
            NativeToManagedMap.TryRemove(__Instance, out removed);
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            __Instance = IntPtr.Zero;
        }
    }
}
