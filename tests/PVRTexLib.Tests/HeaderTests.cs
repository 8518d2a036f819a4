/*
 * Tests of texture header handles: the defaults of a new header, sizes derived per MIP level,
 * member and face, conversion to and from graphics API format codes, orientation, flags, cube and
 * bump orders, and metadata blocks. Native structs are filled and read with Set and Get against
 * their __Internal layouts, and each header a test makes is freed with DestroyTextureHeader.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;
using static ABStudio.FileFormats.PVR.Tests.Native;

namespace ABStudio.FileFormats.PVR.Tests
{
    public unsafe class HeaderTests
    {
        /// <summary>
        /// Layouts that Get and Set use to reach fields of the unmanaged blocks.
        /// </summary>
        private static readonly Type GL = typeof(PVRTexLibOpenGLFormat.__Internal);
        private static readonly Type Orientation = typeof(PVRTexLib_Orientation.__Internal);
        private static readonly Type Block = typeof(PVRTexLibMetaDataBlock.__Internal);

        [Fact]
        public void DescribesAHeader()
        {
            // A new header is RGBA8: 32 bits, four unsigned normalised byte channels and a linear
            // colour space.
            IntPtr plain = PVRTexLib.PVRTexLibCreateTextureHeader();
            Assert.Equal(RGBA8, PVRTexLib.PVRTexLibGetTexturePixelFormat(plain));
            Assert.Equal(32u, PVRTexLib.PVRTexLibGetTextureBitsPerPixel(plain));
            Assert.Equal(4u, PVRTexLib.PVRTexLibGetTextureChannelCount(plain));
            Assert.Equal(PVRTexLibVariableType.PVRTLVT_UnsignedByteNorm, PVRTexLib.PVRTexLibGetTextureChannelType(plain));
            Assert.Equal(PVRTexLibColourSpace.PVRTLCS_Linear, PVRTexLib.PVRTexLibGetTextureColourSpace(plain));
            PVRTexLib.PVRTexLibDestroyTextureHeader(plain);

            // The header is 8x4x1 with two MIP levels, two array members and six faces. MIP 1
            // halves to 4x2 with depth staying 1, and MIP 2 is past the last level, so its width
            // is 0.
            IntPtr header = Header(RGBA8, 8, 4, 1, mips: 2, members: 2, faces: 6);
            Assert.Equal(new uint[] { 4, 2, 1, 0 }, new[] { PVRTexLib.PVRTexLibGetTextureWidth(header, 1), PVRTexLib.PVRTexLibGetTextureHeight(header, 1),
                PVRTexLib.PVRTexLibGetTextureDepth(header, 1), PVRTexLib.PVRTexLibGetTextureWidth(header, 2) });
            // In pixels, MIP 0 has 32 and MIP 1 has 8, so one surface over all levels is 40. Over
            // all members and faces it is 40 × 2 × 6 = 480.
            Assert.Equal(40u, PVRTexLib.PVRTexLibGetTextureSize(header));
            Assert.Equal(480u, PVRTexLib.PVRTexLibGetTextureSize(header, -1, true, true));
            // Data sizes are in bytes at 4 per pixel: 480 × 4 = 1920 for everything, and 32 × 4 =
            // 128 for MIP 0 of one surface.
            Assert.Equal(1920ul, PVRTexLib.PVRTexLibGetTextureDataSize(header));
            Assert.Equal(128ul, PVRTexLib.PVRTexLibGetTextureDataSize(header, 0, false, false));
            // Format id 7 reports 0 bits per pixel here and a 4x4x1 minimum size below, while
            // 5-6-5 RGB is 16 bits.
            Assert.Equal(0u, PVRTexLib.PVRTexLibGetFormatBitsPerPixel(7));
            Assert.Equal(16u, PVRTexLib.PVRTexLibGetFormatBitsPerPixel(Format("rgb", 5, 6, 5)));

            uint x, y, z;
            // Minimum dimensions come back through three out pointers; the RGBA8 header allows
            // 1x1x1, and format 0 needs 16x8x1.
            PVRTexLib.PVRTexLibGetTextureFormatMinDims(header, &x, &y, &z);
            Assert.Equal((1u, 1u, 1u), (x, y, z));
            PVRTexLib.PVRTexLibGetPixelFormatMinDims(0, &x, &y, &z);
            Assert.Equal((16u, 8u, 1u), (x, y, z));
            PVRTexLib.PVRTexLibGetPixelFormatMinDims(7, &x, &y, &z);
            Assert.Equal((4u, 4u, 1u), (x, y, z));

            using (var gl = new PVRTexLibOpenGLFormat())
            using (var gles = new PVRTexLibOpenGLFormat())
            using (var orientation = new PVRTexLib_Orientation())
            {
                PVRTexLib.PVRTexLibGetTextureOpenGLFormat(header, gl);
                PVRTexLib.PVRTexLibGetTextureOpenGLESFormat(header, gles);
                // The desktop GL and GLES queries give the same internal format for this header.
                Assert.Equal(new uint[] { 0x8058, 0x1908, 0x1401, 0x8058 }, new[] { Get<uint>(gl.__Instance, GL, "internalFormat"),
                    Get<uint>(gl.__Instance, GL, "format"), Get<uint>(gl.__Instance, GL, "type"), Get<uint>(gles.__Instance, GL, "internalFormat") });
                PVRTexLib.PVRTexLibGetTextureOrientation(header, orientation);
                // Right shares 0 with Down and In, so this also holds if the call wrote Down or
                // In.
                Assert.Equal(PVRTexLibOrientation.PVRTLO_Right, Get<PVRTexLibOrientation>(orientation.__Instance, Orientation, "x"));
            }
            // These are the API codes for the linear header. The switch to sRGB below moves the
            // Vulkan code from 37 to 43 and the DXGI code from 28 to 29.
            Assert.Equal(new uint[] { 37, 32, 28 }, new[] { PVRTexLib.PVRTexLibGetTextureVulkanFormat(header),
                PVRTexLib.PVRTexLibGetTextureD3DFormat(header), PVRTexLib.PVRTexLibGetTextureDXGIFormat(header) });
            PVRTexLib.PVRTexLibSetTextureColourSpace(header, PVRTexLibColourSpace.PVRTLCS_sRGB);
            Assert.Equal(new uint[] { 43, 29 }, new[] { PVRTexLib.PVRTexLibGetTextureVulkanFormat(header), PVRTexLib.PVRTexLibGetTextureDXGIFormat(header) });

            // A fresh header carries no metadata, flags, bump scale or atlas members.
            Assert.Equal(0u, PVRTexLib.PVRTexLibGetTextureMetaDataSize(header));
            Assert.False(PVRTexLib.PVRTexLibGetTextureIsPreMultiplied(header));
            Assert.False(PVRTexLib.PVRTexLibGetTextureIsFileCompressed(header));
            Assert.False(PVRTexLib.PVRTexLibGetTextureIsBumpMap(header));
            Assert.Equal(0f, PVRTexLib.PVRTexLibGetTextureBumpMapScale(header));
            Assert.Equal(0u, PVRTexLib.PVRTexLibGetNumTextureAtlasMembers(header));
            Assert.Equal((2u, 6u, 2u), (PVRTexLib.PVRTexLibGetTextureNumMipMapLevels(header), PVRTexLib.PVRTexLibGetTextureNumFaces(header),
                PVRTexLib.PVRTexLibGetTextureNumArrayMembers(header)));
            // Order buffers must be exactly 7 and 5 long; other lengths throw, as
            // OrderArraysOfTheWrongLengthThrow shows.
            var cubeOrder = new sbyte[7];
            var bumpOrder = new sbyte[5];
            PVRTexLib.PVRTexLibGetTextureCubeMapOrder(header, cubeOrder);
            PVRTexLib.PVRTexLibGetTextureBumpMapOrder(header, bumpOrder);
            // With no bump map set, the bump order comes back empty.
            Assert.Equal(("XxYyZz", ""), (Text(cubeOrder), Text(bumpOrder)));
            Assert.False(PVRTexLib.PVRTexLibTextureHasPackedChannelData(header));

            // The copy still reads width 8 after the original is destroyed. Setting 5-6-5 on it
            // turns packed channel data on, unlike RGBA8.
            IntPtr copy = PVRTexLib.PVRTexLibCopyTextureHeader(header);
            PVRTexLib.PVRTexLibDestroyTextureHeader(header);
            Assert.Equal(8u, PVRTexLib.PVRTexLibGetTextureWidth(copy));
            PVRTexLib.PVRTexLibSetTexturePixelFormat(copy, Format("rgb", 5, 6, 5));
            Assert.True(PVRTexLib.PVRTexLibTextureHasPackedChannelData(copy));
            PVRTexLib.PVRTexLibDestroyTextureHeader(copy);
        }

        [Fact]
        public void EditsAHeader()
        {
            IntPtr header = PVRTexLib.PVRTexLibCreateTextureHeader();
            PVRTexLib.PVRTexLibSetTextureChannelType(header, PVRTexLibVariableType.PVRTLVT_SignedFloat);
            Assert.Equal(PVRTexLibVariableType.PVRTLVT_SignedFloat, PVRTexLib.PVRTexLibGetTextureChannelType(header));
            PVRTexLib.PVRTexLibSetTexturePixelFormat(header, R8);
            Assert.Equal(R8, PVRTexLib.PVRTexLibGetTexturePixelFormat(header));

            // Each API setter replaces both pixel format and channel type. D3D code 21 gives BGRA
            // 8-8-8-8 normalised bytes, DXGI 29 gives RGBA8 and also sets the colour space to
            // sRGB, and Vulkan 109 gives 32-bit float RGBA.
            Assert.True(PVRTexLib.PVRTexLibSetTextureD3DFormat(header, 21));
            Assert.Equal((Format("bgra", 8, 8, 8, 8), PVRTexLibVariableType.PVRTLVT_UnsignedByteNorm),
                (PVRTexLib.PVRTexLibGetTexturePixelFormat(header), PVRTexLib.PVRTexLibGetTextureChannelType(header)));
            Assert.True(PVRTexLib.PVRTexLibSetTextureDXGIFormat(header, 29));
            Assert.Equal((RGBA8, PVRTexLibColourSpace.PVRTLCS_sRGB), (PVRTexLib.PVRTexLibGetTexturePixelFormat(header), PVRTexLib.PVRTexLibGetTextureColourSpace(header)));
            PVRTexLib.PVRTexLibSetTextureColourSpace(header, PVRTexLibColourSpace.PVRTLCS_Linear);
            Assert.Equal(PVRTexLibColourSpace.PVRTLCS_Linear, PVRTexLib.PVRTexLibGetTextureColourSpace(header));
            Assert.True(PVRTexLib.PVRTexLibSetTextureVulkanFormat(header, 109));
            Assert.Equal((Format("rgba", 32, 32, 32, 32), PVRTexLibVariableType.PVRTLVT_SignedFloat),
                (PVRTexLib.PVRTexLibGetTexturePixelFormat(header), PVRTexLib.PVRTexLibGetTextureChannelType(header)));
            using (var gl = new PVRTexLibOpenGLFormat())
            {
                // Internal format, format and type are read together and must form a combination
                // the library maps, or the setter returns false, as in the next test.
                Set(gl.__Instance, GL, "internalFormat", 0x8051u);
                Set(gl.__Instance, GL, "format", 0x1907u);
                Set(gl.__Instance, GL, "type", 0x1401u);
                Assert.True(PVRTexLib.PVRTexLibSetTextureOGLFormat(header, gl));
                Assert.Equal(Format("rgb", 8, 8, 8), PVRTexLib.PVRTexLibGetTexturePixelFormat(header));
                // Only internal format and format change; type keeps 0x1401 from above, and the
                // GLES setter maps the pair to an 8-bit luminance format.
                Set(gl.__Instance, GL, "internalFormat", 0x8040u);
                Set(gl.__Instance, GL, "format", 0x1909u);
                Assert.True(PVRTexLib.PVRTexLibSetTextureOGLESFormat(header, gl));
                Assert.Equal(Format("l", 8), PVRTexLib.PVRTexLibGetTexturePixelFormat(header));
            }

            // Each size and count setter changes only its own field, as the reads below show.
            PVRTexLib.PVRTexLibSetTextureWidth(header, 16);
            PVRTexLib.PVRTexLibSetTextureHeight(header, 8);
            PVRTexLib.PVRTexLibSetTextureDepth(header, 2);
            PVRTexLib.PVRTexLibSetTextureNumArrayMembers(header, 3);
            PVRTexLib.PVRTexLibSetTextureNumMIPLevels(header, 4);
            PVRTexLib.PVRTexLibSetTextureNumFaces(header, 6);
            Assert.Equal((16u, 8u, 2u), (PVRTexLib.PVRTexLibGetTextureWidth(header), PVRTexLib.PVRTexLibGetTextureHeight(header), PVRTexLib.PVRTexLibGetTextureDepth(header)));
            Assert.Equal((3u, 4u, 6u), (PVRTexLib.PVRTexLibGetTextureNumArrayMembers(header), PVRTexLib.PVRTexLibGetTextureNumMipMapLevels(header),
                PVRTexLib.PVRTexLibGetTextureNumFaces(header)));

            using (var orientation = new PVRTexLib_Orientation())
            {
                // Left, Up and Out are the non-zero values of their axes, so reading them back
                // into a fresh struct shows the header stored all three.
                Set(orientation.__Instance, Orientation, "x", PVRTexLibOrientation.PVRTLO_Left);
                Set(orientation.__Instance, Orientation, "y", PVRTexLibOrientation.PVRTLO_Up);
                Set(orientation.__Instance, Orientation, "z", PVRTexLibOrientation.PVRTLO_Out);
                PVRTexLib.PVRTexLibSetTextureOrientation(header, orientation);
            }
            using (var orientation = new PVRTexLib_Orientation())
            {
                PVRTexLib.PVRTexLibGetTextureOrientation(header, orientation);
                Assert.Equal((PVRTexLibOrientation.PVRTLO_Left, PVRTexLibOrientation.PVRTLO_Up, PVRTexLibOrientation.PVRTLO_Out),
                    (Get<PVRTexLibOrientation>(orientation.__Instance, Orientation, "x"), Get<PVRTexLibOrientation>(orientation.__Instance, Orientation, "y"),
                    Get<PVRTexLibOrientation>(orientation.__Instance, Orientation, "z")));
            }

            // The two flags are independent: clearing premultiplied leaves file-compressed set.
            PVRTexLib.PVRTexLibSetTextureIsFileCompressed(header, true);
            PVRTexLib.PVRTexLibSetTextureIsPreMultiplied(header, true);
            Assert.True(PVRTexLib.PVRTexLibGetTextureIsFileCompressed(header) && PVRTexLib.PVRTexLibGetTextureIsPreMultiplied(header));
            PVRTexLib.PVRTexLibSetTextureIsPreMultiplied(header, false);
            Assert.False(PVRTexLib.PVRTexLibGetTextureIsPreMultiplied(header));
            Assert.True(PVRTexLib.PVRTexLibGetTextureIsFileCompressed(header));
            PVRTexLib.PVRTexLibDestroyTextureHeader(header);
        }

        [Fact]
        public void UnknownApiCodesReturnFalseAndLeaveTheHeader()
        {
            IntPtr header = PVRTexLib.PVRTexLibCreateTextureHeader();
            // A non-default colour space is set first, so any change by a failing setter would
            // show in the final check.
            PVRTexLib.PVRTexLibSetTextureColourSpace(header, PVRTexLibColourSpace.PVRTLCS_BT709);
            Assert.False(PVRTexLib.PVRTexLibSetTextureD3DFormat(header, 9999));
            Assert.False(PVRTexLib.PVRTexLibSetTextureDXGIFormat(header, 0));
            Assert.False(PVRTexLib.PVRTexLibSetTextureVulkanFormat(header, 12345));
            using (var gl = new PVRTexLibOpenGLFormat())
            {
                Set(gl.__Instance, GL, "internalFormat", 0x8058u);
                Set(gl.__Instance, GL, "format", 0x1909u);
                Set(gl.__Instance, GL, "type", 0x1401u);
                // This GL triple is not one the library maps, so both GL setters return false.
                Assert.False(PVRTexLib.PVRTexLibSetTextureOGLFormat(header, gl));
                Assert.False(PVRTexLib.PVRTexLibSetTextureOGLESFormat(header, gl));
            }
            // Format, channel type and colour space are all as they were before the failed calls.
            Assert.Equal((RGBA8, PVRTexLibVariableType.PVRTLVT_UnsignedByteNorm, PVRTexLibColourSpace.PVRTLCS_BT709),
                (PVRTexLib.PVRTexLibGetTexturePixelFormat(header), PVRTexLib.PVRTexLibGetTextureChannelType(header), PVRTexLib.PVRTexLibGetTextureColourSpace(header)));
            PVRTexLib.PVRTexLibDestroyTextureHeader(header);
        }

        [Fact]
        public void OrderArraysOfTheWrongLengthThrow()
        {
            IntPtr header = PVRTexLib.PVRTexLibCreateTextureHeader();
            // The cube order needs exactly 7 entries and the bump order exactly 5; null and one
            // too few or too many throw ArgumentOutOfRangeException.
            foreach (var order in new[] { null, new sbyte[6], new sbyte[8] })
                Assert.Throws<ArgumentOutOfRangeException>(() => PVRTexLib.PVRTexLibGetTextureCubeMapOrder(header, order));
            foreach (var order in new[] { null, new sbyte[4], new sbyte[6] })
                Assert.Throws<ArgumentOutOfRangeException>(() => PVRTexLib.PVRTexLibGetTextureBumpMapOrder(header, order));
            PVRTexLib.PVRTexLibDestroyTextureHeader(header);
        }

        [Fact]
        public void KeepsMetadata()
        {
            IntPtr header = PVRTexLib.PVRTexLibCreateTextureHeader();
            // Three data bytes in unmanaged memory, which the block points at.
            IntPtr data = Marshal.AllocHGlobal(3);
            Marshal.Copy(new byte[] { 1, 2, 3 }, 0, data, 3);
            using (var block = new PVRTexLibMetaDataBlock())
            {
                Set(block.__Instance, Block, "DevFOURCC", 0x44434241u);
                Set(block.__Instance, Block, "u32Key", 7u);
                Set(block.__Instance, Block, "u32DataSize", 3u);
                Set(block.__Instance, Block, "Data", data);
                PVRTexLib.PVRTexLibAddMetaData(header, block);
                Assert.True(PVRTexLib.PVRTexLibTextureHasMetaData(header, 0x44434241, 7));
                // Metadata size counts the 12 bytes of FOURCC, key and data size plus the 3 data
                // bytes, giving 15.
                Assert.Equal(15u, PVRTexLib.PVRTexLibGetTextureMetaDataSize(header));

                // The whole header is zeroed and then only width and MIP count are set, so the new
                // header differs from a zero header only in those two.
                var headerV3 = new PVRTextureHeaderV3();
                *(PVRTextureHeaderV3.__Internal*)headerV3.__Instance = default;
                Set(headerV3.__Instance, typeof(PVRTextureHeaderV3.__Internal), "u32Width", 5u);
                Set(headerV3.__Instance, typeof(PVRTextureHeaderV3.__Internal), "u32MIPMapCount", 1u);
                // Builds a header from the V3 header and one metadata block; the result keeps
                // width 5 and the block after headerV3 is disposed.
                IntPtr fromHeader = PVRTexLib.PVRTexLibCreateTextureHeaderFromHeader(headerV3, 1, block);
                headerV3.Dispose();
                Assert.Equal(5u, PVRTexLib.PVRTexLibGetTextureWidth(fromHeader));
                Assert.True(PVRTexLib.PVRTexLibTextureHasMetaData(fromHeader, 0x44434241, 7));
                Assert.Equal(15u, PVRTexLib.PVRTexLibGetTextureMetaDataSize(fromHeader));
                PVRTexLib.PVRTexLibDestroyTextureHeader(fromHeader);
            }
            // The source bytes are freed before the block is read back below, which still finds 3
            // at index 2, so the header holds its own copy.
            Marshal.FreeHGlobal(data);

            using (var block = new PVRTexLibMetaDataBlock())
            {
                // With no allocator, Data points at a new block that the test frees with
                // FreeHGlobal.
                Assert.True(PVRTexLib.PVRTexLibGetMetaDataBlock(header, 0x44434241, 7, block));
                Assert.Equal((0x44434241u, 7u, 3u), (Get<uint>(block.__Instance, Block, "DevFOURCC"), Get<uint>(block.__Instance, Block, "u32Key"),
                    Get<uint>(block.__Instance, Block, "u32DataSize")));
                IntPtr copied = Get<IntPtr>(block.__Instance, Block, "Data");
                Assert.Equal(3, Marshal.ReadByte(copied, 2));
                Marshal.FreeHGlobal(copied);

                IntPtr given = IntPtr.Zero;
                Delegates.Func___IntPtr_uint alloc = size => given = Marshal.AllocHGlobal((int)size);
                // With an allocator, Data is exactly the block alloc returned, filled with the
                // stored bytes.
                Assert.True(PVRTexLib.PVRTexLibGetMetaDataBlock(header, 0x44434241, 7, block, alloc));
                Assert.Equal(given, Get<IntPtr>(block.__Instance, Block, "Data"));
                Assert.Equal(2, Marshal.ReadByte(given, 1));
                Marshal.FreeHGlobal(given);
            }
            // Removing the block brings the metadata size back to 0.
            PVRTexLib.PVRTexLibRemoveMetaData(header, 0x44434241, 7);
            Assert.False(PVRTexLib.PVRTexLibTextureHasMetaData(header, 0x44434241, 7));
            Assert.Equal(0u, PVRTexLib.PVRTexLibGetTextureMetaDataSize(header));

            PVRTexLib.PVRTexLibSetTextureBumpMap(header, 2.5f, "xyzh");
            PVRTexLib.PVRTexLibSetTextureCubeMapOrder(header, "ZzYyXx");
            // The border is stored as metadata under PVR3 key 4, as the three 32-bit integers read
            // back below.
            PVRTexLib.PVRTexLibSetTextureBorder(header, 1, 2, 3);
            var bumpOrder = new sbyte[5];
            var cubeOrder = new sbyte[7];
            PVRTexLib.PVRTexLibGetTextureBumpMapOrder(header, bumpOrder);
            PVRTexLib.PVRTexLibGetTextureCubeMapOrder(header, cubeOrder);
            // Setting a bump map scale and order makes the header a bump map.
            Assert.True(PVRTexLib.PVRTexLibGetTextureIsBumpMap(header));
            Assert.Equal((2.5f, "xyzh", "ZzYyXx"), (PVRTexLib.PVRTexLibGetTextureBumpMapScale(header), Text(bumpOrder), Text(cubeOrder)));
            using (var block = new PVRTexLibMetaDataBlock())
            {
                Assert.True(PVRTexLib.PVRTexLibGetMetaDataBlock(header, PVR3, 4, block));
                IntPtr border = Get<IntPtr>(block.__Instance, Block, "Data");
                Assert.Equal(new[] { 1, 2, 3 }, new[] { Marshal.ReadInt32(border), Marshal.ReadInt32(border, 4), Marshal.ReadInt32(border, 8) });
                Marshal.FreeHGlobal(border);
            }
            PVRTexLib.PVRTexLibDestroyTextureHeader(header);
        }

        [Fact]
        public void AMissingMetadataBlockGivesFalse()
        {
            IntPtr header = PVRTexLib.PVRTexLibCreateTextureHeader();
            using (var block = new PVRTexLibMetaDataBlock())
                Assert.False(PVRTexLib.PVRTexLibGetMetaDataBlock(header, PVR3, 1, block));
            Assert.False(PVRTexLib.PVRTexLibTextureHasMetaData(header, PVR3, 1));
            PVRTexLib.PVRTexLibDestroyTextureHeader(header);
        }
    }
}
