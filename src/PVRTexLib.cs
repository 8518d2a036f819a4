/*
 * Exposes the native PVRTexLib texture library to C# as static methods. Each method forwards its
 * call to a matching P/Invoke declaration in the nested __Internal struct, which binds by
 * EntryPoint to the Cdecl exports of PVRTexLib.dll. Headers and textures cross the boundary as
 * opaque IntPtr handles: the Create, Copy and Move calls hand them out, the getters and setters
 * read or change them, and the Destroy calls release them. Wrapper objects such as
 * PVRHeaderCreateParams are reduced to their native __Instance address, with null turned into
 * IntPtr.Zero, and delegates are turned into function pointers. On the managed side the only
 * checks are the array-length tests for cube-map and bump-map order and the null test on
 * transcoder options. Everything else, including an invalid handle, goes straight to native code.
 */
using System;
using System.Linq;

namespace ABStudio.FileFormats.PVR
{
    /// <summary>
    /// Stateless holder of static entry points with no fields, so any rule about call order or
    /// concurrent use comes from the native library and from the handles the caller passes, not
    /// from this class.
    /// </summary>
    public class PVRTexLib
    {
        /// <summary>
        /// Creates a texture header with default parameters setup
        /// </summary>
        public static void PVRTexLibSetDefaultTextureHeaderParams(PVRHeaderCreateParams result)
        {
            // The call returns nothing, so the defaults can only come back through the native
            // memory behind result.__Instance and are read through the same wrapper afterwards.
            // Passing null sends IntPtr.Zero and leaves the caller nothing to read.
            PVRTexLib.__Internal.PVRTexLibSetDefaultTextureHeaderParams(result == null ? global::System.IntPtr.Zero : result.__Instance);
        }

        /// <summary>
        /// Create an instance of a texture header class
        /// </summary>
        public static global::System.IntPtr PVRTexLibCreateTextureHeader(PVRHeaderCreateParams attribs = null)
        {
            // Leaving attribs out sends IntPtr.Zero instead of a parameter block. The result is a
            // header handle, and it is later passed to PVRTexLibDestroyTextureHeader. Header and
            // texture handles share the IntPtr type, so the compiler cannot catch one passed where
            // the other belongs.
            return PVRTexLib.__Internal.PVRTexLibCreateTextureHeader(attribs == null ? global::System.IntPtr.Zero : attribs.__Instance);
        }

        /// <summary>
        /// Create an instance of a texture header class from a pre-existing header
        /// </summary>
        public static global::System.IntPtr PVRTexLibCreateTextureHeaderFromHeader(PVRTextureHeaderV3 header, uint metaDataCount = 0, PVRTexLibMetaDataBlock metaData = null)
        {
            // Here header is a managed wrapper, unlike the raw IntPtr header handles the other
            // methods take, and only its native address is forwarded.
            var __arg0 = header == null ? global::System.IntPtr.Zero : header.__Instance;
            // metaData addresses the native memory of a single wrapper. metaDataCount is passed
            // through unchanged and is never compared with it. With the defaults of 0 and null,
            // native code receives a count of zero and a null pointer.
            var __arg2 = metaData == null ? global::System.IntPtr.Zero : metaData.__Instance;
            // The IntPtr returned is what the caller keeps; the header wrapper passed in is not
            // changed or taken over by this method.
            return PVRTexLib.__Internal.PVRTexLibCreateTextureHeaderFromHeader(__arg0, metaDataCount, __arg2);
        }

        /// <summary>
        /// Make a copy of a texture header
        /// </summary>
        public static global::System.IntPtr PVRTexLibCopyTextureHeader(global::System.IntPtr header)
        {
            // Takes and returns raw handles. Nothing on the managed side ties the lifetime of the
            // returned handle to the one passed in.
            return PVRTexLib.__Internal.PVRTexLibCopyTextureHeader(header);
        }

        /// <summary>
        /// Destroys a header created through one of the create functions
        /// </summary>
        public static void PVRTexLibDestroyTextureHeader(global::System.IntPtr header)
        {
            // Nothing on the managed side clears or tracks the handle. After this call, every copy
            // of that IntPtr has to be dropped, because a later getter or a second destroy would
            // hand native code a released pointer.
            PVRTexLib.__Internal.PVRTexLibDestroyTextureHeader(header);
        }

        /// <summary>
        /// Create a raw texture. The texture may have an arbitrary size, but must have
        /// a minimum size that is a multiple of the wMin, hMin and dMin values supplied.
        /// </summary>
        public static PVRTextureHeaderV3 PVRTexLibTextureCreateRaw(uint width, uint height, uint depth, uint wMin, uint hMin, uint dMin, uint nBPP, bool bMIPMap, Delegates.Func___IntPtr_ulong pfnAllocCallback)
        {
            // Marshal.GetFunctionPointerForDelegate does not keep the delegate alive. The caller
            // must hold a reference to pfnAllocCallback for as long as native code may call
            // through the pointer, or the garbage collector can reclaim the thunk behind it. A
            // null callback becomes IntPtr.Zero.
            var __arg8 = pfnAllocCallback == null ? global::System.IntPtr.Zero : global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(pfnAllocCallback);
            // All nine arguments are forwarded unchanged. The wrapper does not check that width,
            // height and depth meet the wMin, hMin and dMin rule in the summary, so for example
            // width 10 with wMin 4 reaches native code as it is.
            var __ret = PVRTexLib.__Internal.PVRTexLibTextureCreateRaw(width, height, depth, wMin, hMin, dMin, nBPP, bMIPMap, __arg8);
            // The header creators above return a bare IntPtr, but this one wraps the returned
            // pointer in a PVRTextureHeaderV3 through __GetOrCreateInstance, passing false for
            // both flags.
            return PVRTextureHeaderV3.__GetOrCreateInstance(__ret, false, false);
        }

        /// <summary>
        /// Transfers pixel data from a src buffer, and rearranges it into a dst buffer using
        /// the correct twiddling patterns. The dst buffer is assumed to be square in dimensions already.
        /// </summary>
        public static unsafe void PVRTexLibTextureLoadTiled(byte* pDst, uint widthDst, uint heightDst, byte* pSrc, uint widthSrc, uint heightSrc, uint elementSize, bool twiddled)
        {
            // Both buffers are raw byte pointers, so the caller must allocate or pin them and make
            // sure they are large enough for the given sizes. The wrapper passes the dimensions,
            // elementSize and twiddled through without any bounds check.
            PVRTexLib.__Internal.PVRTexLibTextureLoadTiled(pDst, widthDst, heightDst, pSrc, widthSrc, heightSrc, elementSize, twiddled);
        }

        /// <summary>
        /// Retrieve information on the 'bpp' (bits per pixel) value of the current format
        /// Returns 0 if the bpp is compressed, or the pixel format is not set.
        /// </summary>
        public static uint PVRTexLibGetTextureBitsPerPixel(global::System.IntPtr header)
        {
            // header must be a header handle, not a texture handle, although both are plain
            // IntPtr. The summary gives two causes for a 0 result, so 0 on its own does not say
            // which case applies.
            return PVRTexLib.__Internal.PVRTexLibGetTextureBitsPerPixel(header);
        }

        /// <summary>
        /// Retrieve the number of bits per pixel for the given format.
        /// Returns 0 if the format is compressed.
        /// </summary>
        public static uint PVRTexLibGetFormatBitsPerPixel(ulong u64PixelFormat)
        {
            // Needs only the 64-bit format value and no header handle. It can therefore be used
            // before any header exists, for example on a value read back by
            // PVRTexLibGetTexturePixelFormat.
            return PVRTexLib.__Internal.PVRTexLibGetFormatBitsPerPixel(u64PixelFormat);
        }

        /// <summary>
        /// Retrieve the number of channels a texture has
        /// </summary>
        public static uint PVRTexLibGetTextureChannelCount(global::System.IntPtr header)
        {
            // Returns the native unsigned count with no managed adjustment.
            return PVRTexLib.__Internal.PVRTexLibGetTextureChannelCount(header);
        }

        /// <summary>
        /// Retrieve the type of each channel of a texture.
        /// </summary>
        public static PVRTexLibVariableType PVRTexLibGetTextureChannelType(global::System.IntPtr header)
        {
            // The native integer comes back directly as a PVRTexLibVariableType. A C# enum cast
            // does not validate, so a value outside the declared members would still arrive
            // without an error.
            return PVRTexLib.__Internal.PVRTexLibGetTextureChannelType(header);
        }

        /// <summary>
        /// Retrieves the texture's colour space.
        /// </summary>
        public static PVRTexLibColourSpace PVRTexLibGetTextureColourSpace(global::System.IntPtr header)
        {
            // Uses the same enum-return pattern as PVRTexLibGetTextureChannelType, here with
            // PVRTexLibColourSpace; PVRTexLibSetTextureColourSpace writes the value.
            return PVRTexLib.__Internal.PVRTexLibGetTextureColourSpace(header);
        }

        /// <summary>
        /// Retrieve the width of a texture or its mip map, as recorded in the header
        /// This function returns the actual width of the input data
        /// </summary>
        public static uint PVRTexLibGetTextureWidth(global::System.IntPtr header, uint mipLevel = 0)
        {
            // mipLevel defaults to 0, the top level, and is forwarded as is. The wrapper does not
            // check it against the count from PVRTexLibGetTextureNumMipMapLevels.
            return PVRTexLib.__Internal.PVRTexLibGetTextureWidth(header, mipLevel);
        }

        /// <summary>
        /// Retrieve the height of a texture or its mip map, as recorded in the header
        /// This function returns the actual height of the input data
        /// </summary>
        public static uint PVRTexLibGetTextureHeight(global::System.IntPtr header, uint mipLevel = 0)
        {
            // Follows the same contract as PVRTexLibGetTextureWidth for the vertical size,
            // including the unchecked mipLevel that defaults to 0.
            return PVRTexLib.__Internal.PVRTexLibGetTextureHeight(header, mipLevel);
        }

        /// <summary>
        /// Retrieve the depth of a texture or its mip map, as recorded in the header
        /// This function returns the actual depth of the input data
        /// </summary>
        public static uint PVRTexLibGetTextureDepth(global::System.IntPtr header, uint mipLevel = 0)
        {
            // Uses the same mipLevel handling as the width and height getters, with 0 by default.
            return PVRTexLib.__Internal.PVRTexLibGetTextureDepth(header, mipLevel);
        }

        /// <summary>
        /// Get the surface size. allSurfaces and allFaces will be treated as false if not specified
        /// </summary>
        public static uint PVRTexLibGetTextureSize(global::System.IntPtr header, int mipLevel = -1, bool allSurfaces = false, bool allFaces = false)
        {
            // Defaults here are -1, false and false, while PVRTexLibGetTextureDataSize defaults to
            // -1, true and true. Calling both with only a header can therefore give different
            // sizes for the same texture, so pass the flags explicitly when the two must agree.
            // This one returns a 32-bit uint.
            return PVRTexLib.__Internal.PVRTexLibGetTextureSize(header, mipLevel, allSurfaces, allFaces);
        }

        /// <summary>
        /// Get the whole texture data size. Defaults allFaces, allMipMaps and allSurfaces to be true if not specified
        /// </summary>
        public static ulong PVRTexLibGetTextureDataSize(global::System.IntPtr header, int mipLevel = -1, bool allSurfaces = true, bool allFaces = true)
        {
            // Returns a 64-bit ulong, wider than the uint of PVRTexLibGetTextureSize. Use it when
            // a total over all surfaces and faces could pass the uint limit of 4,294,967,295.
            return PVRTexLib.__Internal.PVRTexLibGetTextureDataSize(header, mipLevel, allSurfaces, allFaces);
        }

        /// <summary>
        /// Retrieve Orientation data for a specified texture
        /// </summary>
        public static void PVRTexLibGetTextureOrientation(global::System.IntPtr header, PVRTexLib_Orientation result)
        {
            // result is an out-structure. The call returns nothing, so the orientation can only
            // arrive in the native memory behind result.__Instance, and the caller reads it
            // through that wrapper afterwards. Null sends IntPtr.Zero.
            var __arg1 = result == null ? global::System.IntPtr.Zero : result.__Instance;
            PVRTexLib.__Internal.PVRTexLibGetTextureOrientation(header, __arg1);
        }

        /// <summary>
        /// Retrieve OpenGL pixel type data for a specified texture
        /// Deprecated API, retained for PVRIO support
        /// </summary>
        public static void PVRTexLibGetTextureOpenGLFormat(global::System.IntPtr header, PVRTexLibOpenGLFormat result)
        {
            // Uses the same out-structure pattern as PVRTexLibGetTextureOrientation, filling the
            // native memory of a PVRTexLibOpenGLFormat wrapper.
            var __arg1 = result == null ? global::System.IntPtr.Zero : result.__Instance;
            PVRTexLib.__Internal.PVRTexLibGetTextureOpenGLFormat(header, __arg1);
        }

        /// <summary>
        /// Retrieve OpenGL pixel type data for a specified texture
        /// Deprecated API, retained for PVRIO support
        /// </summary>
        public static void PVRTexLibGetTextureOpenGLESFormat(global::System.IntPtr header, PVRTexLibOpenGLFormat result)
        {
            // Has the same shape as PVRTexLibGetTextureOpenGLFormat but reaches the separate
            // PVRTexLib_GetTextureOpenGLESFormat export, so one PVRTexLibOpenGLFormat type serves
            // both.
            var __arg1 = result == null ? global::System.IntPtr.Zero : result.__Instance;
            PVRTexLib.__Internal.PVRTexLibGetTextureOpenGLESFormat(header, __arg1);
        }

        /// <summary>
        /// Retrieve Vulkan pixel type data for a specified texture
        /// </summary>
        public static uint PVRTexLibGetTextureVulkanFormat(global::System.IntPtr header)
        {
            // The Vulkan format comes back as a plain uint rather than an enum, so the caller
            // compares it against its own constants.
            return PVRTexLib.__Internal.PVRTexLibGetTextureVulkanFormat(header);
        }

        /// <summary>
        /// Retrieve D3D format of a specified texture
        /// Textures not created with this format, will get a best matched DXGI format returned instead
        /// </summary>
        public static uint PVRTexLibGetTextureD3DFormat(global::System.IntPtr header)
        {
            // Returns a bare uint as well; PVRTexLibSetTextureD3DFormat is the matching setter.
            return PVRTexLib.__Internal.PVRTexLibGetTextureD3DFormat(header);
        }

        /// <summary>
        /// Retrieve DXGI format of a specified texture
        /// </summary>
        public static uint PVRTexLibGetTextureDXGIFormat(global::System.IntPtr header)
        {
            // Returns a plain uint DXGI code, paired with PVRTexLibSetTextureDXGIFormat.
            return PVRTexLib.__Internal.PVRTexLibGetTextureDXGIFormat(header);
        }

        /// <summary>
        /// Returns the minimum width and height given by a texture's pixel format
        /// Deprecated API, retained for PVRIO support
        /// </summary>
        public static unsafe void PVRTexLibGetTextureFormatMinDims(global::System.IntPtr header, uint* minX, uint* minY, uint* minZ)
        {
            // The three results arrive through uint pointers, so inside an unsafe block the caller
            // passes the addresses of locals, as in uint x, y, z;
            // PVRTexLibGetTextureFormatMinDims(h, &x, &y, &z);. The wrapper checks none of the
            // pointers.
            PVRTexLib.__Internal.PVRTexLibGetTextureFormatMinDims(header, minX, minY, minZ);
        }

        /// <summary>
        /// Returns the minimum width and height given by a pixel format
        /// </summary>
        public static unsafe void PVRTexLibGetPixelFormatMinDims(ulong ui64Format, uint* minX, uint* minY, uint* minZ)
        {
            // Gives the same three-pointer output as PVRTexLibGetTextureFormatMinDims but is keyed
            // by a raw 64-bit format, so no header handle is needed.
            PVRTexLib.__Internal.PVRTexLibGetPixelFormatMinDims(ui64Format, minX, minY, minZ);
        }

        /// <summary>
        /// Retrieving the meta data size of the texture
        /// </summary>
        public static uint PVRTexLibGetTextureMetaDataSize(global::System.IntPtr header)
        {
            // Forwards the native uint with no managed processing.
            return PVRTexLib.__Internal.PVRTexLibGetTextureMetaDataSize(header);
        }

        /// <summary>
        /// Retrieve the specified texture's Premultiplied status
        /// </summary>
        public static bool PVRTexLibGetTextureIsPreMultiplied(global::System.IntPtr header)
        {
            // The native one-byte bool is read through the I1 return marshaling declared on the
            // matching __Internal method.
            return PVRTexLib.__Internal.PVRTexLibGetTextureIsPreMultiplied(header);
        }

        /// <summary>
        /// Retrieve the compressed file data status.
        /// </summary>
        public static bool PVRTexLibGetTextureIsFileCompressed(global::System.IntPtr header)
        {
            // Read counterpart of PVRTexLibSetTextureIsFileCompressed.
            return PVRTexLib.__Internal.PVRTexLibGetTextureIsFileCompressed(header);
        }

        /// <summary>
        /// Returns flag value determining whether a texture is used as a bumpmap or not
        /// </summary>
        public static bool PVRTexLibGetTextureIsBumpMap(global::System.IntPtr header)
        {
            // Returns a bool through I1 marshaling, like the other flag getters.
            return PVRTexLib.__Internal.PVRTexLibGetTextureIsBumpMap(header);
        }

        /// <summary>
        /// Returns bump map scale value
        /// </summary>
        public static float PVRTexLibGetTextureBumpMapScale(global::System.IntPtr header)
        {
            // Returns a float with no managed conversion; it pairs with the bumpScale argument of
            // PVRTexLibSetTextureBumpMap.
            return PVRTexLib.__Internal.PVRTexLibGetTextureBumpMapScale(header);
        }

        /// <summary>
        /// Retrieves the number of atlas coordinate values stored in a specified texture
        /// </summary>
        public static uint PVRTexLibGetNumTextureAtlasMembers(global::System.IntPtr header)
        {
            // Gives only a count. The atlas values themselves come from
            // __Internal.PVRTexLibGetTextureAtlasData, which is internal to the assembly.
            return PVRTexLib.__Internal.PVRTexLibGetNumTextureAtlasMembers(header);
        }

        /// <summary>
        /// Number of MIP maps
        /// </summary>
        public static uint PVRTexLibGetTextureNumMipMapLevels(global::System.IntPtr header)
        {
            // The count bounds the mipLevel values worth passing to the size and dimension
            // getters: with 5 levels, the indices are 0 to 4.
            return PVRTexLib.__Internal.PVRTexLibGetTextureNumMipMapLevels(header);
        }

        /// <summary>
        /// Number of faces
        /// </summary>
        public static uint PVRTexLibGetTextureNumFaces(global::System.IntPtr header)
        {
            // The count is the upper bound for the face and faceNumber arguments of per-surface
            // calls such as PVRTexLibGetTextureDataPtr and the error-metric methods.
            return PVRTexLib.__Internal.PVRTexLibGetTextureNumFaces(header);
        }

        /// <summary>
        /// Get the number of array members
        /// </summary>
        public static uint PVRTexLibGetTextureNumArrayMembers(global::System.IntPtr header)
        {
            // The count is the upper bound for the arrayMember argument taken by
            // PVRTexLibGetTextureDataPtr and the error-metric methods.
            return PVRTexLib.__Internal.PVRTexLibGetTextureNumArrayMembers(header);
        }

        /// <summary>
        /// Returns the cube map order data from a specified texture
        /// </summary>
        public static void PVRTexLibGetTextureCubeMapOrder(global::System.IntPtr header, sbyte[] cubeOrder)
        {
            // The check rejects both null and any length other than 7 with
            // ArgumentOutOfRangeException, not ArgumentNullException. For example new sbyte[6] or
            // new sbyte[8] throws before native code runs.
            if (cubeOrder == null || cubeOrder.Length != 7)
                throw new global::System.ArgumentOutOfRangeException("cubeOrder", "The dimensions of the provided array don't match the required size.");
            // Reached only after the length check, so native code always receives exactly 7 slots.
            // sbyte is blittable, so the array is pinned and anything written lands directly in
            // the caller's array.
            PVRTexLib.__Internal.PVRTexLibGetTextureCubeMapOrder(header, cubeOrder);
        }

        /// <summary>
        /// Returns the bump map order data from a specified texture
        /// </summary>
        public static void PVRTexLibGetTextureBumpMapOrder(global::System.IntPtr header, sbyte[] bumpOrder)
        {
            // Follows the same pattern as the cube-map order but requires length 5. Null or a
            // 4-element array throws ArgumentOutOfRangeException.
            if (bumpOrder == null || bumpOrder.Length != 5)
                throw new global::System.ArgumentOutOfRangeException("bumpOrder", "The dimensions of the provided array don't match the required size.");
            // Native code writes into the pinned 5-element array, so the caller reads the order
            // from bumpOrder after the call.
            PVRTexLib.__Internal.PVRTexLibGetTextureBumpMapOrder(header, bumpOrder);
        }

        /// <summary>
        /// Get the current pixel format. The oldheader style pixel format will be returned if the
        /// texture was not created as an up to date PVRTextureHeaderV3.
        /// </summary>
        public static ulong PVRTexLibGetTexturePixelFormat(global::System.IntPtr header)
        {
            // The 64-bit code can be fed straight to PVRTexLibGetFormatBitsPerPixel and
            // PVRTexLibGetPixelFormatMinDims, or back to PVRTexLibSetTexturePixelFormat.
            return PVRTexLib.__Internal.PVRTexLibGetTexturePixelFormat(header);
        }

        /// <summary>
        /// Retrieve the packed channel flag.
        /// </summary>
        public static bool PVRTexLibTextureHasPackedChannelData(global::System.IntPtr header)
        {
            // Flag getter with one-byte bool marshaling on the return.
            return PVRTexLib.__Internal.PVRTexLibTextureHasPackedChannelData(header);
        }

        /// <summary>
        /// Sets the type of all the channels
        /// </summary>
        public static void PVRTexLibSetTextureChannelType(global::System.IntPtr header, PVRTexLibVariableType type)
        {
            // Counterpart of PVRTexLibGetTextureChannelType; the enum crosses by value as its
            // underlying integer.
            PVRTexLib.__Internal.PVRTexLibSetTextureChannelType(header, type);
        }

        /// <summary>
        /// Sets the texture's colour space.
        /// </summary>
        public static void PVRTexLibSetTextureColourSpace(global::System.IntPtr header, PVRTexLibColourSpace colourSpace)
        {
            // Writes the value that PVRTexLibGetTextureColourSpace reads.
            PVRTexLib.__Internal.PVRTexLibSetTextureColourSpace(header, colourSpace);
        }

        /// <summary>
        /// Set D3D format of a specified texture
        /// May return false if file is marked busy.
        /// </summary>
        public static bool PVRTexLibSetTextureD3DFormat(global::System.IntPtr header, uint d3dFormat)
        {
            // A caller that ignores the false result cannot tell that the D3D format was not set,
            // for example when the busy case in the summary applies.
            return PVRTexLib.__Internal.PVRTexLibSetTextureD3DFormat(header, d3dFormat);
        }

        /// <summary>
        /// Set DXGI format of a specified texture
        /// May return false if file is marked busy.
        /// </summary>
        public static bool PVRTexLibSetTextureDXGIFormat(global::System.IntPtr header, uint dxgiFormat)
        {
            // Has the same false-on-failure contract as PVRTexLibSetTextureD3DFormat, for DXGI
            // codes.
            return PVRTexLib.__Internal.PVRTexLibSetTextureDXGIFormat(header, dxgiFormat);
        }

        /// <summary>
        /// Set OpenGL pixel type data for a specified texture
        /// May return false if file is marked busy or header type is incorrect.
        /// </summary>
        public static bool PVRTexLibSetTextureOGLFormat(global::System.IntPtr header, PVRTexLibOpenGLFormat oglFormat)
        {
            // The format is taken from the wrapper's native memory; a null oglFormat becomes
            // IntPtr.Zero.
            var __arg1 = oglFormat == null ? global::System.IntPtr.Zero : oglFormat.__Instance;
            // The bool result should be checked, because the summary names two separate causes of
            // failure.
            return PVRTexLib.__Internal.PVRTexLibSetTextureOGLFormat(header, __arg1);
        }

        /// <summary>
        /// Set OpenGL ES pixel type data for a specified texture
        /// May return false if file is marked busy or header type is incorrect.
        /// </summary>
        public static bool PVRTexLibSetTextureOGLESFormat(global::System.IntPtr header, PVRTexLibOpenGLFormat oglesFormat)
        {
            // Mirror of PVRTexLibSetTextureOGLFormat for the OpenGL ES export, sharing the
            // PVRTexLibOpenGLFormat wrapper type and the null-to-IntPtr.Zero step.
            var __arg1 = oglesFormat == null ? global::System.IntPtr.Zero : oglesFormat.__Instance;
            return PVRTexLib.__Internal.PVRTexLibSetTextureOGLESFormat(header, __arg1);
        }

        /// <summary>
        /// Set Vulkan pixel type data for a specified texture
        /// May return false if file is marked busy.
        /// </summary>
        public static bool PVRTexLibSetTextureVulkanFormat(global::System.IntPtr header, uint vulkanFormat)
        {
            // Takes the Vulkan code as a bare uint, as counterpart of
            // PVRTexLibGetTextureVulkanFormat. Check the bool result as with the other format
            // setters.
            return PVRTexLib.__Internal.PVRTexLibSetTextureVulkanFormat(header, vulkanFormat);
        }

        /// <summary>
        /// Set pixel format of a specified texture
        /// </summary>
        public static void PVRTexLibSetTexturePixelFormat(global::System.IntPtr header, ulong format)
        {
            // Returns nothing, so unlike the D3D, DXGI, OpenGL and Vulkan setters there is no
            // success flag to check.
            PVRTexLib.__Internal.PVRTexLibSetTexturePixelFormat(header, format);
        }

        /// <summary>
        /// Set the width of a specified texture
        /// </summary>
        public static void PVRTexLibSetTextureWidth(global::System.IntPtr header, uint width)
        {
            // Takes a header handle, whereas PVRTexLibResizeTexture works on a texture handle; the
            // width is forwarded unchecked.
            PVRTexLib.__Internal.PVRTexLibSetTextureWidth(header, width);
        }

        /// <summary>
        /// Set the height of a specified texture
        /// </summary>
        public static void PVRTexLibSetTextureHeight(global::System.IntPtr header, uint height)
        {
            // Same header-handle setter pattern as PVRTexLibSetTextureWidth.
            PVRTexLib.__Internal.PVRTexLibSetTextureHeight(header, height);
        }

        /// <summary>
        /// Set the depth of a specified texture
        /// </summary>
        public static void PVRTexLibSetTextureDepth(global::System.IntPtr header, uint depth)
        {
            // Same pattern again, for depth.
            PVRTexLib.__Internal.PVRTexLibSetTextureDepth(header, depth);
        }

        /// <summary>
        /// Set the number of array members of a specified texture
        /// </summary>
        public static void PVRTexLibSetTextureNumArrayMembers(global::System.IntPtr header, uint numMembers)
        {
            // numMembers is forwarded unchanged, and a value of 0 is not rejected here.
            PVRTexLib.__Internal.PVRTexLibSetTextureNumArrayMembers(header, numMembers);
        }

        /// <summary>
        /// Set the number of MIP levels of a specified texture
        /// </summary>
        public static void PVRTexLibSetTextureNumMIPLevels(global::System.IntPtr header, uint numMIPLevels)
        {
            // Write counterpart of PVRTexLibGetTextureNumMipMapLevels.
            PVRTexLib.__Internal.PVRTexLibSetTextureNumMIPLevels(header, numMIPLevels);
        }

        /// <summary>
        /// Set the number of faces of a specified texture
        /// </summary>
        public static void PVRTexLibSetTextureNumFaces(global::System.IntPtr header, uint numFaces)
        {
            // Write counterpart of PVRTexLibGetTextureNumFaces.
            PVRTexLib.__Internal.PVRTexLibSetTextureNumFaces(header, numFaces);
        }

        /// <summary>
        /// Set Orientation data for a specified texture
        /// </summary>
        public static void PVRTexLibSetTextureOrientation(global::System.IntPtr header, PVRTexLib_Orientation orientation)
        {
            // The reverse direction of PVRTexLibGetTextureOrientation: the orientation is read
            // from the wrapper's native memory, and null sends IntPtr.Zero.
            var __arg1 = orientation == null ? global::System.IntPtr.Zero : orientation.__Instance;
            PVRTexLib.__Internal.PVRTexLibSetTextureOrientation(header, __arg1);
        }

        /// <summary>
        /// Marks a texture as dirty in terms of file compression
        /// </summary>
        public static void PVRTexLibSetTextureIsFileCompressed(global::System.IntPtr header, bool isFileCompressed)
        {
            // Counterpart of PVRTexLibGetTextureIsFileCompressed.
            PVRTexLib.__Internal.PVRTexLibSetTextureIsFileCompressed(header, isFileCompressed);
        }

        /// <summary>
        /// Marks a texture as dirty in terms of premultiplied alpha
        /// </summary>
        public static void PVRTexLibSetTextureIsPreMultiplied(global::System.IntPtr header, bool isPreMultiplied)
        {
            // Differs from PVRTexLibPreMultiplyAlpha, which takes a texture handle instead of a
            // header handle.
            PVRTexLib.__Internal.PVRTexLibSetTextureIsPreMultiplied(header, isPreMultiplied);
        }

        /// <summary>
        /// Retrieves a meta data block from a header at the specified index
        /// </summary>
        public static unsafe bool PVRTexLibGetMetaDataBlock(global::System.IntPtr header, uint devFOURCC, uint key, PVRTexLibMetaDataBlock dataBlock = null, Delegates.Func___IntPtr_uint pfnAllocCallback = null)
        {
            // dataBlock is the destination, passed by the address of its native memory. With the
            // default null, IntPtr.Zero is sent.
            var __arg3 = dataBlock == null ? global::System.IntPtr.Zero : dataBlock.__Instance;
            // The allocation callback follows the same delegate rule as PVRTexLibTextureCreateRaw:
            // keep pfnAllocCallback referenced until the call returns. Its delegate type takes a
            // uint, where the one there takes a ulong.
            var __arg4 = pfnAllocCallback == null ? global::System.IntPtr.Zero : global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(pfnAllocCallback);
            // devFOURCC and key together pick the block. PVRTexLibTextureHasMetaData and
            // PVRTexLibRemoveMetaData use the same pair.
            return PVRTexLib.__Internal.PVRTexLibGetMetaDataBlock(header, devFOURCC, key, __arg3, __arg4);
        }

        /// <summary>
        /// Determines if a texture has a particular meta data block defined
        /// </summary>
        public static bool PVRTexLibTextureHasMetaData(global::System.IntPtr header, uint devFOURCC, uint key)
        {
            // Existence test with the same devFOURCC and key pair, which can be called before
            // PVRTexLibGetMetaDataBlock.
            return PVRTexLib.__Internal.PVRTexLibTextureHasMetaData(header, devFOURCC, key);
        }

        /// <summary>
        /// Set bump map details for a specified texture, i.e. scale
        /// </summary>
        public static void PVRTexLibSetTextureBumpMap(global::System.IntPtr header, float bumpScale, string bumpOrder)
        {
            // bumpOrder is sent as UTF-8 through the CppSharp UTF8Marshaller declared on the
            // extern. The read side, PVRTexLibGetTextureBumpMapOrder, fills a 5-element sbyte
            // array instead.
            PVRTexLib.__Internal.PVRTexLibSetTextureBumpMap(header, bumpScale, bumpOrder);
        }

        /// <summary>
        /// Set the cubemap order
        /// </summary>
        public static void PVRTexLibSetTextureCubeMapOrder(global::System.IntPtr header, string cubeMapOrder)
        {
            // The order string goes out as UTF-8. Reading it back uses
            // PVRTexLibGetTextureCubeMapOrder with a 7-element sbyte buffer.
            PVRTexLib.__Internal.PVRTexLibSetTextureCubeMapOrder(header, cubeMapOrder);
        }

        /// <summary>
        /// Set the border of a specified texture
        /// </summary>
        public static void PVRTexLibSetTextureBorder(global::System.IntPtr header, uint borderWidth, uint borderHeight, uint borderDepth)
        {
            // Header-level border setter. PVRTexLibBorderTexture is the texture-handle operation
            // taking the same three sizes.
            PVRTexLib.__Internal.PVRTexLibSetTextureBorder(header, borderWidth, borderHeight, borderDepth);
        }

        /// <summary>
        /// Adds a meta data block to a header
        /// </summary>
        public static void PVRTexLibAddMetaData(global::System.IntPtr header, PVRTexLibMetaDataBlock dataBlock)
        {
            // The block added is the wrapper's native memory; a null dataBlock becomes
            // IntPtr.Zero.
            var __arg1 = dataBlock == null ? global::System.IntPtr.Zero : dataBlock.__Instance;
            PVRTexLib.__Internal.PVRTexLibAddMetaData(header, __arg1);
        }

        /// <summary>
        /// Removes a MetaDataBlock from a header
        /// </summary>
        public static void PVRTexLibRemoveMetaData(IntPtr header, uint devFOURCC, uint key)
        {
            // Removal is addressed by the same devFOURCC and key pair as lookup. IntPtr here comes
            // from the System import and is the same type as global::System.IntPtr.
            PVRTexLib.__Internal.PVRTexLibRemoveMetaData(header, devFOURCC, key);
        }

        /// <summary>
        /// Create a texture with the specified header and data - the data is referenced from the client as opposed to copied.
        /// </summary>
        public static global::System.IntPtr PVRTexLibCreateTexture(global::System.IntPtr header, global::System.IntPtr data)
        {
            // Both arguments are raw pointers: header is a header handle and data points at caller
            // memory. The summary says the data is referenced rather than copied, so that memory
            // must stay allocated, and pinned if managed, for as long as the returned texture
            // handle is in use.
            return PVRTexLib.__Internal.PVRTexLibCreateTexture(header, data);
        }

        /// <summary>
        /// Creates a copy of the specified texture
        /// </summary>
        public static global::System.IntPtr PVRTexLibCopyTexture(global::System.IntPtr texture)
        {
            // The copy is a new texture handle. The summary of PVRTexLibDestroyTexture covers
            // handles from this call as well as the source's.
            return PVRTexLib.__Internal.PVRTexLibCopyTexture(texture);
        }

        /// <summary>
        /// Creates a copy of the specified texture, and destroys the original.
        /// </summary>
        public static global::System.IntPtr PVRTexLibMoveTexture(global::System.IntPtr texture)
        {
            // The summary says the original is destroyed, so the texture argument must not be used
            // again. Only the returned handle remains, and it too ends with
            // PVRTexLibDestroyTexture.
            return PVRTexLib.__Internal.PVRTexLibMoveTexture(texture);
        }

        /// <summary>
        /// Destroys a texture, created either by one of the Create functions, CopyTexture, or Move Texture.
        /// </summary>
        public static void PVRTexLibDestroyTexture(global::System.IntPtr texture)
        {
            // The handle is not cleared on the managed side, so every copy of the IntPtr has to be
            // dropped after this call.
            PVRTexLib.__Internal.PVRTexLibDestroyTexture(texture);
        }

        /// <summary>
        /// Creates a texture from a specified raw texture file
        /// </summary>
        public static global::System.IntPtr PVRTexLibCreateTextureFromFile(string filePath)
        {
            // filePath crosses as UTF-8 bytes through the custom marshaller. The returned value is
            // a texture handle that ends with PVRTexLibDestroyTexture.
            return PVRTexLib.__Internal.PVRTexLibCreateTextureFromFile(filePath);
        }

        /// <summary>
        /// Creates a texture from a texture header and data
        /// </summary>
        public static global::System.IntPtr PVRTexLibCreateTextureFromData(global::System.IntPtr data)
        {
            // data is a single raw pointer and no buffer length is passed alongside it.
            return PVRTexLib.__Internal.PVRTexLibCreateTextureFromData(data);
        }

        /// <summary>
        /// Deprecated API, retained for PVRIO support
        /// </summary>
        public static global::System.IntPtr PVRTexLibGetTextureDataPtr(global::System.IntPtr texture, uint MIPLevel, uint arrayMember, uint faceNumber, uint ZSlice)
        {
            // The four indices select one surface and are forwarded unchecked. The wrapper does
            // not bound them by PVRTexLibGetTextureNumMipMapLevels,
            // PVRTexLibGetTextureNumArrayMembers or PVRTexLibGetTextureNumFaces.
            return PVRTexLib.__Internal.PVRTexLibGetTextureDataPtr(texture, MIPLevel, arrayMember, faceNumber, ZSlice);
        }

        /// <summary>
        /// Deprecated API, retained for PVRIO support
        /// </summary>
        public static global::System.IntPtr PVRTexLibGetTextureDataConstPtr(global::System.IntPtr texture, uint MIPLevel, uint arrayMember, uint faceNumber, uint ZSlice)
        {
            // Takes the same five arguments as PVRTexLibGetTextureDataPtr but reaches the Const
            // export. Both come back as plain IntPtr, so the managed type does not carry the const
            // distinction of the native name.
            return PVRTexLib.__Internal.PVRTexLibGetTextureDataConstPtr(texture, MIPLevel, arrayMember, faceNumber, ZSlice);
        }

        /// <summary>
        /// Deprecated API, retained for PVRIO support
        /// </summary>
        public static global::System.IntPtr PVRTexLibGetTextureHeader(global::System.IntPtr texture)
        {
            // The returned value is a header handle, accepted by the header getters above.
            return PVRTexLib.__Internal.PVRTexLibGetTextureHeader(texture);
        }

        /// <summary>
        /// Returns a pointer to a texture's header
        /// </summary>
        public static global::System.IntPtr PVRTexLibGetTextureHeaderW(global::System.IntPtr texture)
        {
            // Has the same signature as PVRTexLibGetTextureHeader but reaches a different native
            // export; both return a raw IntPtr.
            return PVRTexLib.__Internal.PVRTexLibGetTextureHeaderW(texture);
        }

        /// <summary>
        /// Add a padding meta data block to the texture's header.
        /// </summary>
        public static void PVRTexLibAddPaddingMetaData(global::System.IntPtr texture, uint padding)
        {
            // Takes a texture handle rather than a header handle, and forwards padding unchanged.
            PVRTexLib.__Internal.PVRTexLibAddPaddingMetaData(texture, padding);
        }

        /// <summary>
        /// Save a texture to file. Will overwrite an existing file with the same name.
        /// </summary>
        public static bool PVRTexLibSaveTextureToFile(global::System.IntPtr texture, string filePath)
        {
            // The path is UTF-8 encoded by the marshaller and the result returns as a one-byte
            // bool. Nothing here throws, so a false result is the only sign that saving failed.
            return PVRTexLib.__Internal.PVRTexLibSaveTextureToFile(texture, filePath);
        }

        /// <summary>
        /// Saves one surface, chosen by MIPLevel, arrayMember, face and ZSlice, to filePath and
        /// returns the native success flag. The path crosses as UTF-8, and the indices are not
        /// checked against the texture's counts.
        /// </summary>
        public static bool PVRTexLibSaveSurfaceToImageFile(global::System.IntPtr texture, string filePath, uint MIPLevel, uint arrayMember, uint face, uint ZSlice)
        {
            return PVRTexLib.__Internal.PVRTexLibSaveSurfaceToImageFile(texture, filePath, MIPLevel, arrayMember, face, ZSlice);
        }

        /// <summary>
        /// Saves through the legacy export with a PVRTexLibLegacyApi value chosen by the caller.
        /// The enum crosses by value, the path as UTF-8, and a false result signals failure.
        /// </summary>
        public static bool PVRTexLibSaveTextureToLegacyPVRFile(global::System.IntPtr texture, string filePath, PVRTexLibLegacyApi api)
        {
            return PVRTexLib.__Internal.PVRTexLibSaveTextureToLegacyPVRFile(texture, filePath, api);
        }

        /// <summary>
        /// Determines if this texture contains compressed MIP levels, or has more than one
        /// surface in it (i.e. is an atlas, array or cube map). Textures marked as MultiPart
        /// cannot be saved to the PVR file format.
        /// </summary>
        public static bool PVRTexLibIsTextureMultiPart(global::System.IntPtr texture)
        {
            // The individual parts can be obtained through __Internal.PVRTexLibGetTextureParts,
            // which writes through an IntPtr pointer and a uint count pointer.
            return PVRTexLib.__Internal.PVRTexLibIsTextureMultiPart(texture);
        }

        /// <summary>
        /// Resize a texture.
        /// </summary>
        public static bool PVRTexLibResizeTexture(global::System.IntPtr texture, uint newWidth, uint newHeight, uint newDepth, PVRTexLibResizeMode resizeMode)
        {
            // All three new sizes are always forwarded. To keep the depth unchanged, pass the
            // current value from PVRTexLibGetTextureDepth.
            return PVRTexLib.__Internal.PVRTexLibResizeTexture(texture, newWidth, newHeight, newDepth, resizeMode);
        }

        /// <summary>
        /// Resizes the canvas of a texture
        /// </summary>
        public static bool PVRTexLibResizeTextureCanvas(global::System.IntPtr texture, uint newWidth, uint newHeight, uint newDepth, int xOffset, int yOffset, int zOffset)
        {
            // The offsets are signed ints, unlike the unsigned sizes, so negative values can be
            // passed.
            return PVRTexLib.__Internal.PVRTexLibResizeTextureCanvas(texture, newWidth, newHeight, newDepth, xOffset, yOffset, zOffset);
        }

        /// <summary>
        /// Rotate a texture by 90 degrees in the required direction/axis
        /// </summary>
        public static bool PVRTexLibRotateTexture(global::System.IntPtr texture, PVRTexLibAxis rotationAxis, bool forward)
        {
            // forward picks one of the two 90-degree directions about the chosen PVRTexLibAxis;
            // the bool result reports native success.
            return PVRTexLib.__Internal.PVRTexLibRotateTexture(texture, rotationAxis, forward);
        }

        /// <summary>
        /// Flips a texture in a given direction
        /// </summary>
        public static bool PVRTexLibFlipTexture(global::System.IntPtr texture, PVRTexLibAxis flipDirection)
        {
            // The axis enum crosses by value. Like the other operations on a texture handle, this
            // returns a success flag rather than a new handle.
            return PVRTexLib.__Internal.PVRTexLibFlipTexture(texture, flipDirection);
        }

        /// <summary>
        /// Set the border of a texture with the given dimensions
        /// </summary>
        public static bool PVRTexLibBorderTexture(global::System.IntPtr texture, uint borderX, uint borderY, uint borderZ)
        {
            // Texture-level counterpart of PVRTexLibSetTextureBorder, which takes a header handle
            // instead.
            return PVRTexLib.__Internal.PVRTexLibBorderTexture(texture, borderX, borderY, borderZ);
        }

        /// <summary>
        /// Set the premuliplied alpha state using algorithmic methods
        /// </summary>
        public static bool PVRTexLibPreMultiplyAlpha(global::System.IntPtr texture)
        {
            // Works on a texture handle, whereas PVRTexLibSetTextureIsPreMultiplied only sets the
            // header flag.
            return PVRTexLib.__Internal.PVRTexLibPreMultiplyAlpha(texture);
        }

        /// <summary>
        /// Bleed to transparent regions of texture
        /// </summary>
        public static bool PVRTexLibBleed(global::System.IntPtr texture)
        {
            // Takes no options: only the texture handle is passed and a success flag comes back.
            return PVRTexLib.__Internal.PVRTexLibBleed(texture);
        }

        /// <summary>
        /// Generate a normal map from a specified height map texture, specifying the scale and channel mapping order
        /// </summary>
        public static bool PVRTexLibGenerateNormalMap(global::System.IntPtr texture, float fScale, string channelOrder)
        {
            // channelOrder is a UTF-8 string through the custom marshaller, and fScale is a float
            // passed unchanged.
            return PVRTexLib.__Internal.PVRTexLibGenerateNormalMap(texture, fScale, channelOrder);
        }

        /// <summary>
        /// Generate MIP maps for the specified texture, up to the specified number of MIP level (0 to generate all)
        /// </summary>
        public static bool PVRTexLibGenerateMIPMaps(global::System.IntPtr texture, PVRTexLibResizeMode filterMode, int mipMapsToDo = 0)
        {
            // mipMapsToDo is a signed int defaulting to 0. filterMode uses the same
            // PVRTexLibResizeMode enum as PVRTexLibResizeTexture.
            return PVRTexLib.__Internal.PVRTexLibGenerateMIPMaps(texture, filterMode, mipMapsToDo);
        }

        /// <summary>
        /// Sets the mip maps of this texture to colours to represent the mip level in use
        /// </summary>
        public static bool PVRTexLibColourMIPMaps(global::System.IntPtr texture)
        {
            // Takes only the texture handle and reports success as a one-byte bool.
            return PVRTexLib.__Internal.PVRTexLibColourMIPMaps(texture);
        }

        /// <summary>
        /// Transcoder functions Transcoder a texture to a different format
        /// </summary>
        public static bool PVRTexLibTranscodeTexture(global::System.IntPtr texture, PVRTexLibTranscoderOptions transcoderOptions)
        {
            // This is the one wrapper that throws ArgumentNullException. Every other
            // wrapper-object parameter turns null into IntPtr.Zero, but here a null is rejected
            // before the native call.
            if (transcoderOptions == null)
                throw new global::System.ArgumentNullException("transcoderOptions", "Cannot be null because it is a C++ reference (&).");
            // After the null check, transcoderOptions.__Instance is passed directly, without the
            // null-to-zero step used elsewhere.
            return PVRTexLib.__Internal.PVRTexLibTranscodeTexture(texture, transcoderOptions.__Instance);
        }

        /// <summary>
        /// Decompress this texture. Note: This functionality works to detect ASTC formats,
        /// but will return false if the compressed format is Supercompressed.
        /// If this function has been called with a supercompressed texture, make sure to then
        /// specifically transcode the texture to a desired transcodable format after.
        /// </summary>
        public static bool PVRTexLibDecompress(global::System.IntPtr texture, uint maxThreads = 1)
        {
            // maxThreads defaults to 1, so the caller must raise it explicitly to allow more
            // native threads.
            return PVRTexLib.__Internal.PVRTexLibDecompress(texture, maxThreads);
        }

        /// <summary>
        /// Convert an environment map from equi-rect to a cube-map
        /// </summary>
        public static bool PVRTexLibEquiRectToCubeMap(global::System.IntPtr texture, PVRTexLibResizeMode filter)
        {
            // Uses the same resize-mode enum as resizing and MIP generation, here as the sampling
            // filter.
            return PVRTexLib.__Internal.PVRTexLibEquiRectToCubeMap(texture, filter);
        }

        /// <summary>
        /// Pre-integrate an irradiance environment map for diffuse imaged based lighting.
        /// </summary>
        public static bool PVRTexLibGenerateDiffuseIrradianceCubeMap(global::System.IntPtr texture, uint sampleCount = 1024, uint mapSize = 32)
        {
            // Defaults are 1024 samples and a map size of 32; both are uints forwarded unchanged.
            return PVRTexLib.__Internal.PVRTexLibGenerateDiffuseIrradianceCubeMap(texture, sampleCount, mapSize);
        }

        /// <summary>
        /// Pre-filter an environment map for specular image based lighting at the required roughness levels.
        /// </summary>
        public static bool PVRTexLibGeneratePreFilteredSpecularCubeMap(global::System.IntPtr texture, uint sampleCount = 1024, uint mapSize = 256, uint numMipLevelsToDiscard = 1, bool zeroRoughnessIsExternal = true)
        {
            // Defaults are 1024 samples, a map size of 256, one discarded MIP level, and
            // zeroRoughnessIsExternal set to true.
            return PVRTexLib.__Internal.PVRTexLibGeneratePreFilteredSpecularCubeMap(texture, sampleCount, mapSize, numMipLevelsToDiscard, zeroRoughnessIsExternal);
        }

        /// <summary>
        /// Maximum Difference
        /// Will compare the two provided textures based on the PVRTexLibErrorMetrics object passed in
        /// NOTE: LHS and RHS must have the same dimensions, or this function will return false
        /// </summary>
        public static bool PVRTexLibMaxDifference(IntPtr textureLHS, IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, PVRTexLibErrorMetrics metrics)
        {
            // metrics is passed by the address of its native memory, and null becomes IntPtr.Zero.
            var __arg6 = metrics == null ? global::System.IntPtr.Zero : metrics.__Instance;
            // MIPLevel, arrayMember, face and zSlice pick the single surface compared in each
            // texture. A false return covers the size mismatch named in the summary.
            return PVRTexLib.__Internal.PVRTexLibMaxDifference(textureLHS, textureRHS, MIPLevel, arrayMember, face, zSlice, __arg6);
        }

        /// <summary>
        /// Mean Error
        /// Will compare the two provided textures based on the PVRTexLibErrorMetrics object passed in
        /// NOTE: LHS and RHS must have the same dimensions, or this function will return false
        /// </summary>
        public static bool PVRTexLibMeanError(IntPtr textureLHS, IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, PVRTexLibErrorMetrics metrics)
        {
            // Shares the argument shape of PVRTexLibMaxDifference, including the null-to-zero step
            // on metrics; only the native export differs.
            var __arg6 = metrics == null ? global::System.IntPtr.Zero : metrics.__Instance;
            return PVRTexLib.__Internal.PVRTexLibMeanError(textureLHS, textureRHS, MIPLevel, arrayMember, face, zSlice, __arg6);
        }

        /// <summary>
        /// Mean Squared Error
        /// Will compare the two provided textures based on the PVRTexLibErrorMetrics object passed in
        /// NOTE: LHS and RHS must have the same dimensions, or this function will return false
        /// </summary>
        public static bool PVRTexLibMeanSquaredError(IntPtr textureLHS, IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, PVRTexLibErrorMetrics metrics)
        {
            // Same surface selection and metrics passing as the other metric wrappers.
            var __arg6 = metrics == null ? global::System.IntPtr.Zero : metrics.__Instance;
            return PVRTexLib.__Internal.PVRTexLibMeanSquaredError(textureLHS, textureRHS, MIPLevel, arrayMember, face, zSlice, __arg6);
        }

        /// <summary>
        /// Root Mean Squared Error
        /// Will compare the two provided textures based on the PVRTexLibErrorMetrics object passed in
        /// NOTE: LHS and RHS must have the same dimensions, or this function will return false
        /// </summary>
        public static bool PVRTexLibRootMeanSquaredError(IntPtr textureLHS, IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, PVRTexLibErrorMetrics metrics)
        {
            // Same shape again, reaching PVRTexLib_RootMeanSquaredError.
            var __arg6 = metrics == null ? global::System.IntPtr.Zero : metrics.__Instance;
            return PVRTexLib.__Internal.PVRTexLibRootMeanSquaredError(textureLHS, textureRHS, MIPLevel, arrayMember, face, zSlice, __arg6);
        }

        /// <summary>
        /// Standard Deviation
        /// Will compare the two provided textures based on the PVRTexLibErrorMetrics object passed in
        /// NOTE: LHS and RHS must have the same dimensions, or this function will return false
        /// </summary>
        public static bool PVRTexLibStandardDeviation(IntPtr textureLHS, IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, PVRTexLibErrorMetrics metrics)
        {
            // Same shape, reaching PVRTexLib_StandardDeviation.
            var __arg6 = metrics == null ? global::System.IntPtr.Zero : metrics.__Instance;
            return PVRTexLib.__Internal.PVRTexLibStandardDeviation(textureLHS, textureRHS, MIPLevel, arrayMember, face, zSlice, __arg6);
        }

        /// <summary>
        /// Peak Signal To Noise Ratio
        /// Will compare the two provided textures based on the PVRTexLibErrorMetrics object passed in
        /// NOTE: LHS and RHS must have the same dimensions, or this function will return false
        /// </summary>
        public static bool PVRTexLibPeakSignalToNoiseRatio(IntPtr textureLHS, IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, PVRTexLibErrorMetrics metrics)
        {
            // Same shape, reaching PVRTexLib_PeakSignalToNoiseRatio.
            var __arg6 = metrics == null ? global::System.IntPtr.Zero : metrics.__Instance;
            return PVRTexLib.__Internal.PVRTexLibPeakSignalToNoiseRatio(textureLHS, textureRHS, MIPLevel, arrayMember, face, zSlice, __arg6);
        }

        /// <summary>
        /// Colour Diff
        /// Will output a false colour diff image that highlights the regions that are
        /// different from the two provided textures
        /// NOTE: LHS and RHS must have the same dimensions, or this function will return false
        /// </summary>
        public static unsafe bool PVRTexLibColourDiff(IntPtr textureLHS, IntPtr textureRHS, IntPtr* textureResult, float multiplier, PVRTexLibColourDiffMode mode)
        {
            // textureResult points to an IntPtr slot that receives the output, so the caller
            // passes the address of a local, as in IntPtr diff; PVRTexLibColourDiff(a, b, &diff,
            // 1.0f, mode);. The slot is then read as a texture handle.
            return PVRTexLib.__Internal.PVRTexLibColourDiff(textureLHS, textureRHS, textureResult, multiplier, mode);
        }

        /// <summary>
        /// Tolerance Diff
        /// Will output a black and white tolerance image from the two provided source textures
        /// For each pixel, if it is within the provided tolerance of each other, it will be an empty pixel (black)
        /// Otherwise it will be a white pixel.
        /// NOTE: LHS and RHS must have the same dimensions, or this function will return false
        /// </summary>
        public static unsafe bool PVRTexLibToleranceDiff(IntPtr textureLHS, IntPtr textureRHS, IntPtr* textureResult, float tolerance)
        {
            // Uses the same output-slot convention as PVRTexLibColourDiff; tolerance is a float
            // forwarded unchanged.
            return PVRTexLib.__Internal.PVRTexLibToleranceDiff(textureLHS, textureRHS, textureResult, tolerance);
        }

        /// <summary>
        /// Blend Diff
        /// Will overlay the difference of the two source images and blend them with the user defined factor
        /// NOTE: LHS and RHS must have the same dimensions, or this function will return false
        /// </summary>
        public static unsafe bool PVRTexLibBlendDiff(IntPtr textureLHS, IntPtr textureRHS, IntPtr* textureResult, float blendFactor)
        {
            // Uses the same output-slot convention; blendFactor is passed as it is.
            return PVRTexLib.__Internal.PVRTexLibBlendDiff(textureLHS, textureRHS, textureResult, blendFactor);
        }

        /// <summary>
        /// Holds only static extern declarations. Each binds to PVRTexLib.dll through its
        /// EntryPoint string with the PVRTexLib_ prefix, so the C# names need not match the
        /// exported names. The library and each entry point are resolved at first call. A missing
        /// DLL or export therefore surfaces then, as DllNotFoundException or
        /// EntryPointNotFoundException. The struct is unsafe because several declarations take raw
        /// pointers.
        /// </summary>
        public unsafe struct __Internal
        {
            /// <summary>
            /// Every declaration here uses Cdecl, under which the caller pops the arguments. The
            /// native exports must use the same convention for the arguments to line up.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetDefaultTextureHeaderParams")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetDefaultTextureHeaderParams(global::System.IntPtr result);

            /// <summary>
            /// SuppressUnmanagedCodeSecurity, present on every declaration here, removes the
            /// per-call security demand on .NET Framework; later .NET runtimes ignore it.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_CreateTextureHeader")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibCreateTextureHeader(global::System.IntPtr attribs);

            /// <summary>
            /// header and metaData arrive as addresses already taken from wrapper objects by the
            /// public method.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_CreateTextureHeaderFromHeader")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibCreateTextureHeaderFromHeader(global::System.IntPtr header, uint metaDataCount, global::System.IntPtr metaData);

            /// <summary>
            /// Header handle in, new header handle out.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_CopyTextureHeader")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibCopyTextureHeader(global::System.IntPtr header);

            /// <summary>
            /// void return, so a failure inside native code is not reported back.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_DestroyTextureHeader")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibDestroyTextureHeader(global::System.IntPtr header);

            /// <summary>
            /// The returned IntPtr is wrapped into a PVRTextureHeaderV3 by the public method. The
            /// last argument is the function pointer made from the delegate.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_TextureCreateRaw")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibTextureCreateRaw(uint width, uint height, uint depth, uint wMin, uint hMin, uint dMin, uint nBPP, bool bMIPMap, global::System.IntPtr pfnAllocCallback);

            /// <summary>
            /// The byte* parameters are raw caller memory, one reason the struct is declared
            /// unsafe.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_TextureLoadTiled")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibTextureLoadTiled(byte* pDst, uint widthDst, uint heightDst, byte* pSrc, uint widthSrc, uint heightSrc, uint elementSize, bool twiddled);

            /// <summary>
            /// Plain uint result, returned unchanged by the public wrapper.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureBitsPerPixel")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureBitsPerPixel(global::System.IntPtr header);

            /// <summary>
            /// Takes the format as a 64-bit ulong, with no header.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetFormatBitsPerPixel")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetFormatBitsPerPixel(ulong u64PixelFormat);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureChannelCount")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureChannelCount(global::System.IntPtr header);

            /// <summary>
            /// The enum return is reinterpreted from the native integer without validation.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureChannelType")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern PVRTexLibVariableType PVRTexLibGetTextureChannelType(global::System.IntPtr header);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureColourSpace")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern PVRTexLibColourSpace PVRTexLibGetTextureColourSpace(global::System.IntPtr header);

            /// <summary>
            /// mipLevel is unsigned here, unlike the signed int mipLevel of the size queries below.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureWidth")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureWidth(global::System.IntPtr header, uint mipLevel);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureHeight")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureHeight(global::System.IntPtr header, uint mipLevel);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureDepth")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureDepth(global::System.IntPtr header, uint mipLevel);

            /// <summary>
            /// mipLevel is a signed int so that -1 can be passed; the result is 32-bit.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureSize")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureSize(global::System.IntPtr header, int mipLevel, bool allSurfaces, bool allFaces);

            /// <summary>
            /// Takes the same arguments as PVRTexLib_GetTextureSize but returns a 64-bit result.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureDataSize")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern ulong PVRTexLibGetTextureDataSize(global::System.IntPtr header, int mipLevel, bool allSurfaces, bool allFaces);

            /// <summary>
            /// result is the address of a wrapper's native memory for native code to fill.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureOrientation")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibGetTextureOrientation(global::System.IntPtr header, global::System.IntPtr result);

            /// <summary>
            /// Output goes through the second pointer, as with the orientation getter.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureOpenGLFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibGetTextureOpenGLFormat(global::System.IntPtr header, global::System.IntPtr result);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureOpenGLESFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibGetTextureOpenGLESFormat(global::System.IntPtr header, global::System.IntPtr result);

            /// <summary>
            /// The Vulkan, D3D and DXGI getters all return bare uint codes.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureVulkanFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureVulkanFormat(global::System.IntPtr header);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureD3DFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureD3DFormat(global::System.IntPtr header);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureDXGIFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureDXGIFormat(global::System.IntPtr header);

            /// <summary>
            /// Three uint* outputs; the caller supplies writable addresses.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureFormatMinDims")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibGetTextureFormatMinDims(global::System.IntPtr header, uint* minX, uint* minY, uint* minZ);

            /// <summary>
            /// Gives the same three outputs, keyed by a ulong format instead of a header.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetPixelFormatMinDims")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibGetPixelFormatMinDims(ulong ui64Format, uint* minX, uint* minY, uint* minZ);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureMetaDataSize")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureMetaDataSize(global::System.IntPtr header);

            /// <summary>
            /// I1 makes the runtime read the bool result as one byte, matching a one-byte native
            /// bool, instead of the default four-byte Win32 BOOL.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureIsPreMultiplied")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibGetTextureIsPreMultiplied(global::System.IntPtr header);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureIsFileCompressed")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibGetTextureIsFileCompressed(global::System.IntPtr header);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureIsBumpMap")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibGetTextureIsBumpMap(global::System.IntPtr header);

            /// <summary>
            /// A float return needs no special marshaling.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureBumpMapScale")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern float PVRTexLibGetTextureBumpMapScale(global::System.IntPtr header);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetNumTextureAtlasMembers")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetNumTextureAtlasMembers(global::System.IntPtr header);

            /// <summary>
            /// Returns a float* into native memory, and the element count arrives through the uint*
            /// argument.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureAtlasData")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern float* PVRTexLibGetTextureAtlasData(global::System.IntPtr header, uint* count);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureNumMipMapLevels")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureNumMipMapLevels(global::System.IntPtr header);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureNumFaces")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureNumFaces(global::System.IntPtr header);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureNumArrayMembers")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern uint PVRTexLibGetTextureNumArrayMembers(global::System.IntPtr header);

            /// <summary>
            /// sbyte[] is blittable, so the marshaller pins it and passes its address; native
            /// writes reach the caller's array without a copy back.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureCubeMapOrder")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibGetTextureCubeMapOrder(global::System.IntPtr header, sbyte[] cubeOrder);

            /// <summary>
            /// Uses the same pinned-array passing for the 5-element bump order.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureBumpMapOrder")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibGetTextureBumpMapOrder(global::System.IntPtr header, sbyte[] bumpOrder);

            /// <summary>
            /// Returns the 64-bit format code.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTexturePixelFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern ulong PVRTexLibGetTexturePixelFormat(global::System.IntPtr header);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_TextureHasPackedChannelData")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibTextureHasPackedChannelData(global::System.IntPtr header);

            /// <summary>
            /// The enum crosses by value as its underlying integer.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureChannelType")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureChannelType(global::System.IntPtr header, PVRTexLibVariableType type);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureColourSpace")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureColourSpace(global::System.IntPtr header, PVRTexLibColourSpace colourSpace);

            /// <summary>
            /// Setter whose one-byte bool result reports whether the value was accepted.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureD3DFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSetTextureD3DFormat(global::System.IntPtr header, uint d3dFormat);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureDXGIFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSetTextureDXGIFormat(global::System.IntPtr header, uint dxgiFormat);

            /// <summary>
            /// The format structure is passed by address, not by value.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureOGLFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSetTextureOGLFormat(global::System.IntPtr header, global::System.IntPtr oglFormat);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureOGLESFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSetTextureOGLESFormat(global::System.IntPtr header, global::System.IntPtr oglesFormat);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureVulkanFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSetTextureVulkanFormat(global::System.IntPtr header, uint vulkanFormat);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTexturePixelFormat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTexturePixelFormat(global::System.IntPtr header, ulong format);

            /// <summary>
            /// The dimension and count setters from here on take the header handle and one uint
            /// each, and return nothing.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureWidth")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureWidth(global::System.IntPtr header, uint width);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureHeight")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureHeight(global::System.IntPtr header, uint height);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureDepth")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureDepth(global::System.IntPtr header, uint depth);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureNumArrayMembers")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureNumArrayMembers(global::System.IntPtr header, uint numMembers);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureNumMIPLevels")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureNumMIPLevels(global::System.IntPtr header, uint numMIPLevels);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureNumFaces")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureNumFaces(global::System.IntPtr header, uint numFaces);

            /// <summary>
            /// The orientation goes in by the address of the wrapper's native memory.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureOrientation")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureOrientation(global::System.IntPtr header, global::System.IntPtr orientation);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureIsFileCompressed")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureIsFileCompressed(global::System.IntPtr header, bool isFileCompressed);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureIsPreMultiplied")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureIsPreMultiplied(global::System.IntPtr header, bool isPreMultiplied);

            /// <summary>
            /// Border getter with three uint* outputs, the read side of PVRTexLib_SetTextureBorder.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureBorder")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibGetTextureBorder(global::System.IntPtr header, uint* borderWidth, uint* borderHeight, uint* borderDepth);

            /// <summary>
            /// dataBlock and pfnAllocCallback are both addresses: the first into a wrapper, the
            /// second a delegate thunk.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetMetaDataBlock")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibGetMetaDataBlock(global::System.IntPtr header, uint devFOURCC, uint key, global::System.IntPtr dataBlock, global::System.IntPtr pfnAllocCallback);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_TextureHasMetaData")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibTextureHasMetaData(global::System.IntPtr header, uint devFOURCC, uint key);

            /// <summary>
            /// The custom marshaler turns the managed string into a UTF-8 byte buffer for the call.
            /// The runtime finds the marshaller by its assembly-qualified name, so CppSharp.Runtime
            /// must be loadable when this is first called.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureBumpMap")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureBumpMap(global::System.IntPtr header, float bumpScale, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")] string bumpOrder);

            /// <summary>
            /// Takes a float* to the atlas values and a uint dataSize; the caller must provide
            /// pinned or unmanaged memory.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureAtlas")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureAtlas(global::System.IntPtr header, float* atlasData, uint dataSize);

            /// <summary>
            /// The string is marshalled as UTF-8 through the same custom marshaller.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureCubeMapOrder")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureCubeMapOrder(global::System.IntPtr header, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")] string cubeMapOrder);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureBorder")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibSetTextureBorder(global::System.IntPtr header, uint borderWidth, uint borderHeight, uint borderDepth);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_AddMetaData")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibAddMetaData(global::System.IntPtr header, global::System.IntPtr dataBlock);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_RemoveMetaData")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibRemoveMetaData(global::System.IntPtr header, uint devFOURCC, uint key);

            /// <summary>
            /// data is passed as a raw address, so the marshaller neither copies nor pins anything
            /// behind it.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_CreateTexture")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibCreateTexture(global::System.IntPtr header, global::System.IntPtr data);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_CopyTexture")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibCopyTexture(global::System.IntPtr texture);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_MoveTexture")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibMoveTexture(global::System.IntPtr texture);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_DestroyTexture")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibDestroyTexture(global::System.IntPtr texture);

            /// <summary>
            /// The path is marshalled as UTF-8, and the result is a texture handle.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_CreateTextureFromFile")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibCreateTextureFromFile([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")] string filePath);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_CreateTextureFromData")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibCreateTextureFromData(global::System.IntPtr data);

            /// <summary>
            /// Five arguments select a surface, and the returned address comes straight from native
            /// code.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureDataPtr")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibGetTextureDataPtr(global::System.IntPtr texture, uint MIPLevel, uint arrayMember, uint faceNumber, uint ZSlice);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureDataConstPtr")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibGetTextureDataConstPtr(global::System.IntPtr texture, uint MIPLevel, uint arrayMember, uint faceNumber, uint ZSlice);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureHeader")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibGetTextureHeader(global::System.IntPtr texture);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureHeaderW")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr PVRTexLibGetTextureHeaderW(global::System.IntPtr texture);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_AddPaddingMetaData")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibAddPaddingMetaData(global::System.IntPtr texture, uint padding);

            /// <summary>
            /// Combines a UTF-8 path parameter with a one-byte bool return.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SaveTextureToFile")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSaveTextureToFile(global::System.IntPtr texture, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")] string filePath);

            /// <summary>
            /// The container type is an enum, while privateData and pfnRealloc are raw pointers.
            /// The resulting size arrives through ulong* outSize.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SaveTextureToMemory")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSaveTextureToMemory(global::System.IntPtr texture, PVRTexLibFileContainerType fileType, global::System.IntPtr privateData, ulong* outSize, global::System.IntPtr pfnRealloc);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SaveSurfaceToImageFile")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSaveSurfaceToImageFile(global::System.IntPtr texture, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")] string filePath, uint MIPLevel, uint arrayMember, uint face, uint ZSlice);

            /// <summary>
            /// The legacy API enum is passed by value after the UTF-8 path.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SaveTextureToLegacyPVRFile")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSaveTextureToLegacyPVRFile(global::System.IntPtr texture, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")] string filePath, PVRTexLibLegacyApi api);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_IsTextureMultiPart")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibIsTextureMultiPart(global::System.IntPtr texture);

            /// <summary>
            /// outTextures is an IntPtr* and count a uint*, so the caller provides both addresses.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GetTextureParts")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern void PVRTexLibGetTextureParts(global::System.IntPtr inTexture, global::System.IntPtr* outTextures, uint* count);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_ResizeTexture")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibResizeTexture(global::System.IntPtr texture, uint newWidth, uint newHeight, uint newDepth, PVRTexLibResizeMode resizeMode);

            /// <summary>
            /// Three unsigned sizes are followed by three signed int offsets.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_ResizeTextureCanvas")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibResizeTextureCanvas(global::System.IntPtr texture, uint newWidth, uint newHeight, uint newDepth, int xOffset, int yOffset, int zOffset);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_RotateTexture")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibRotateTexture(global::System.IntPtr texture, PVRTexLibAxis rotationAxis, bool forward);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_FlipTexture")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibFlipTexture(global::System.IntPtr texture, PVRTexLibAxis flipDirection);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_BorderTexture")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibBorderTexture(global::System.IntPtr texture, uint borderX, uint borderY, uint borderZ);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_PreMultiplyAlpha")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibPreMultiplyAlpha(global::System.IntPtr texture);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_Bleed")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibBleed(global::System.IntPtr texture);

            /// <summary>
            /// Takes a count followed by two raw pointers, one to PVRTexLibChannelName values and
            /// one to uint values.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureChannels")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSetTextureChannels(global::System.IntPtr texture, uint numChannelSets, PVRTexLibChannelName* channels, uint* pValues);

            /// <summary>
            /// Float variant: pValues is a float* instead of a uint*.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_SetTextureChannelsFloat")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibSetTextureChannelsFloat(global::System.IntPtr texture, uint numChannelSets, PVRTexLibChannelName* channels, float* pValues);

            /// <summary>
            /// Takes two texture handles, a shared count numChannelCopies, and two channel-name
            /// pointers.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_CopyTextureChannels")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibCopyTextureChannels(global::System.IntPtr textureDestination, global::System.IntPtr textureSource, uint numChannelCopies, PVRTexLibChannelName* destinationChannels, PVRTexLibChannelName* sourceChannels);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GenerateNormalMap")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibGenerateNormalMap(global::System.IntPtr texture, float fScale, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "CppSharp.Runtime.UTF8Marshaller, CppSharp.Runtime, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null")] string channelOrder);

            /// <summary>
            /// mipMapsToDo is a signed int here too.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GenerateMIPMaps")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibGenerateMIPMaps(global::System.IntPtr texture, PVRTexLibResizeMode filterMode, int mipMapsToDo);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_ColourMIPMaps")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibColourMIPMaps(global::System.IntPtr texture);

            /// <summary>
            /// The options arrive as an address; the public wrapper rejects a null options object
            /// before calling.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_TranscodeTexture")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibTranscodeTexture(global::System.IntPtr texture, global::System.IntPtr transcoderOptions);

            /// <summary>
            /// maxThreads is a uint.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_Decompress")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibDecompress(global::System.IntPtr texture, uint maxThreads);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_EquiRectToCubeMap")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibEquiRectToCubeMap(global::System.IntPtr texture, PVRTexLibResizeMode filter);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GenerateDiffuseIrradianceCubeMap")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibGenerateDiffuseIrradianceCubeMap(global::System.IntPtr texture, uint sampleCount, uint mapSize);

            /// <summary>
            /// After the handle come three uints and a bool.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_GeneratePreFilteredSpecularCubeMap")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibGeneratePreFilteredSpecularCubeMap(global::System.IntPtr texture, uint sampleCount, uint mapSize, uint numMipLevelsToDiscard, bool zeroRoughnessIsExternal);

            /// <summary>
            /// The error-metric declarations share one shape: two texture handles, four uint
            /// surface indices and the metrics address.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_MaxDifference")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibMaxDifference(global::System.IntPtr textureLHS, global::System.IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, global::System.IntPtr metrics);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_MeanError")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibMeanError(global::System.IntPtr textureLHS, global::System.IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, global::System.IntPtr metrics);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_MeanSquaredError")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibMeanSquaredError(global::System.IntPtr textureLHS, global::System.IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, global::System.IntPtr metrics);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_RootMeanSquaredError")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibRootMeanSquaredError(global::System.IntPtr textureLHS, global::System.IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, global::System.IntPtr metrics);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_StandardDeviation")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibStandardDeviation(global::System.IntPtr textureLHS, global::System.IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, global::System.IntPtr metrics);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_PeakSignalToNoiseRatio")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibPeakSignalToNoiseRatio(global::System.IntPtr textureLHS, global::System.IntPtr textureRHS, uint MIPLevel, uint arrayMember, uint face, uint zSlice, global::System.IntPtr metrics);

            /// <summary>
            /// textureResult is an IntPtr*, an out slot for a handle.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_ColourDiff")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibColourDiff(global::System.IntPtr textureLHS, global::System.IntPtr textureRHS, global::System.IntPtr* textureResult, float multiplier, PVRTexLibColourDiffMode mode);

            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_ToleranceDiff")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibToleranceDiff(global::System.IntPtr textureLHS, global::System.IntPtr textureRHS, global::System.IntPtr* textureResult, float tolerance);

            /// <summary>
            /// Uses the same out slot as the colour and tolerance diffs, with a float factor.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("PVRTexLib.dll",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="PVRTexLib_BlendDiff")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
            internal static extern bool PVRTexLibBlendDiff(global::System.IntPtr textureLHS, global::System.IntPtr textureRHS, global::System.IntPtr* textureResult, float blendFactor);
        }
    }
}
