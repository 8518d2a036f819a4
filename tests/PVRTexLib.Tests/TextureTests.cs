/*
 * Checks texture lifetime and data access in the library. It covers creating, copying and moving
 * textures, reading header fields and surface pointers, and adding metadata. It also saves to PVR,
 * legacy PVR and common image files, loads them back from disk or from memory, and checks that
 * unsupported saves and unreadable files are refused. Each test builds its textures and temp files
 * through Native and deletes them itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;
using static ABStudio.FileFormats.PVR.Tests.Native;

namespace ABStudio.FileFormats.PVR.Tests
{
    public unsafe class TextureTests
    {
        /// <summary>
        /// Sixteen bytes 0, 16, ..., 240, which is exactly one 2x2 RGBA8 surface.
        /// </summary>
        private static readonly byte[] Pixels = Enumerable.Range(0, 16).Select(i => (byte)(i * 16)).ToArray();

        [Fact]
        public void KeepsTexturesInMemory()
        {
            IntPtr texture = Texture(RGBA8, 2, 2, Pixels);
            Assert.Equal(Pixels, Bytes(texture));
            // The writable and read-only data pointers are expected to be the same address, and so
            // are the read-only and writable headers.
            Assert.Equal(PVRTexLib.PVRTexLibGetTextureDataPtr(texture, 0, 0, 0, 0), PVRTexLib.PVRTexLibGetTextureDataConstPtr(texture, 0, 0, 0, 0));
            Assert.Equal(HeaderOf(texture), PVRTexLib.PVRTexLibGetTextureHeaderW(texture));
            Assert.Equal(2u, PVRTexLib.PVRTexLibGetTextureWidth(HeaderOf(texture)));

            // The copy has its own pixels. Writing 99 into the source afterwards shows up in the
            // source but not in the texture moved out of the copy.
            IntPtr copy = PVRTexLib.PVRTexLibCopyTexture(texture);
            Marshal.WriteByte(PVRTexLib.PVRTexLibGetTextureDataPtr(texture, 0, 0, 0, 0), 99);
            IntPtr moved = PVRTexLib.PVRTexLibMoveTexture(copy);
            Assert.Equal(Pixels, Bytes(moved));
            Assert.Equal(99, Bytes(texture)[0]);

            // The padding is checked below to make 52 plus the metadata size a multiple of 16.
            PVRTexLib.PVRTexLibAddPaddingMetaData(texture, 16);
            uint metaDataSize = PVRTexLib.PVRTexLibGetTextureMetaDataSize(HeaderOf(texture));
            Assert.True(metaDataSize > 0 && (52 + metaDataSize) % 16 == 0);
            PVRTexLib.PVRTexLibDestroyTexture(texture);
            PVRTexLib.PVRTexLibDestroyTexture(moved);

            // Built without data, the texture holds zeros.
            IntPtr blank = Texture(R8, 3, 1);
            Assert.Equal(new byte[3], Bytes(blank));
            PVRTexLib.PVRTexLibDestroyTexture(blank);
        }

        [Fact]
        public void DataPointersPastTheCountsAreNull()
        {
            IntPtr texture = Texture(RGBA8, 2, 2, Pixels);
            // The texture has one mip, member, face and slice, so index 1 in any of the four
            // positions returns a null pointer.
            Assert.Equal(IntPtr.Zero, PVRTexLib.PVRTexLibGetTextureDataPtr(texture, 1, 0, 0, 0));
            Assert.Equal(IntPtr.Zero, PVRTexLib.PVRTexLibGetTextureDataPtr(texture, 0, 1, 0, 0));
            Assert.Equal(IntPtr.Zero, PVRTexLib.PVRTexLibGetTextureDataPtr(texture, 0, 0, 1, 0));
            Assert.Equal(IntPtr.Zero, PVRTexLib.PVRTexLibGetTextureDataConstPtr(texture, 0, 0, 0, 1));
            PVRTexLib.PVRTexLibDestroyTexture(texture);
        }

        [Fact]
        public void LoadsPvrFilesFromDiskAndFromMemory()
        {
            IntPtr texture = Texture(RGBA8, 2, 2, Pixels);
            // The bump map setting is stored as metadata, and the reloaded headers are expected to
            // report 20 bytes of it.
            PVRTexLib.PVRTexLibSetTextureBumpMap(PVRTexLib.PVRTexLibGetTextureHeaderW(texture), 1.5f, "xyzh");
            string path = TempFile(".pvr"), legacy = TempFile(".pvr");
            Assert.True(PVRTexLib.PVRTexLibSaveTextureToFile(texture, path));
            Assert.True(PVRTexLib.PVRTexLibSaveTextureToLegacyPVRFile(texture, legacy, PVRTexLibLegacyApi.PVRTLLAPI_OGLES2));

            byte[] file = File.ReadAllBytes(path);
            IntPtr fromMemory;
            // The array is pinned only for the call that parses it.
            fixed (byte* bytes = file)
                fromMemory = PVRTexLib.PVRTexLibCreateTextureFromData((IntPtr)bytes);
            // The same checks run on the texture read from the file and on the one parsed from its
            // bytes.
            foreach (IntPtr loaded in new[] { PVRTexLib.PVRTexLibCreateTextureFromFile(path), fromMemory })
            {
                IntPtr header = HeaderOf(loaded);
                Assert.Equal((RGBA8, 2u, 2u), (PVRTexLib.PVRTexLibGetTexturePixelFormat(header), PVRTexLib.PVRTexLibGetTextureWidth(header),
                    PVRTexLib.PVRTexLibGetTextureHeight(header)));
                Assert.Equal((1.5f, 20u), (PVRTexLib.PVRTexLibGetTextureBumpMapScale(header), PVRTexLib.PVRTexLibGetTextureMetaDataSize(header)));
                Assert.Equal(Pixels, Bytes(loaded));
                PVRTexLib.PVRTexLibDestroyTexture(loaded);
            }

            IntPtr fromLegacy = PVRTexLib.PVRTexLibCreateTextureFromFile(legacy);
            Assert.Equal((RGBA8, 2u), (PVRTexLib.PVRTexLibGetTexturePixelFormat(HeaderOf(fromLegacy)), PVRTexLib.PVRTexLibGetTextureHeight(HeaderOf(fromLegacy))));
            Assert.Equal(Pixels, Bytes(fromLegacy));
            // Besides round-tripping, the legacy file is checked for the 32-bit value 0x8012 at
            // byte 16.
            Assert.Equal(0x8012, BitConverter.ToInt32(File.ReadAllBytes(legacy), 16));
            PVRTexLib.PVRTexLibDestroyTexture(fromLegacy);
            PVRTexLib.PVRTexLibDestroyTexture(texture);
            File.Delete(path);
            File.Delete(legacy);
        }

        [Fact]
        public void SavesAndReadsImageFiles()
        {
            IntPtr texture = Texture(RGBA8, 2, 2, Pixels);
            Assert.False(PVRTexLib.PVRTexLibIsTextureMultiPart(texture));
            // These three formats must return the 2x2 RGBA pixels exactly.
            foreach (string extension in new[] { ".png", ".bmp", ".tga" })
            {
                string path = TempFile(extension);
                Assert.True(PVRTexLib.PVRTexLibSaveSurfaceToImageFile(texture, path, 0, 0, 0, 0));
                IntPtr image = PVRTexLib.PVRTexLibCreateTextureFromFile(path);
                Assert.Equal((RGBA8, 2u), (PVRTexLib.PVRTexLibGetTexturePixelFormat(HeaderOf(image)), PVRTexLib.PVRTexLibGetTextureWidth(HeaderOf(image))));
                Assert.Equal(Pixels, Bytes(image));
                PVRTexLib.PVRTexLibDestroyTexture(image);
                File.Delete(path);
            }
            // JPEG is lossy, so only the height is compared.
            string jpg = TempFile(".jpg");
            Assert.True(PVRTexLib.PVRTexLibSaveSurfaceToImageFile(texture, jpg, 0, 0, 0, 0));
            IntPtr fromJpg = PVRTexLib.PVRTexLibCreateTextureFromFile(jpg);
            Assert.Equal(2u, PVRTexLib.PVRTexLibGetTextureHeight(HeaderOf(fromJpg)));
            PVRTexLib.PVRTexLibDestroyTexture(fromJpg);
            File.Delete(jpg);
            PVRTexLib.PVRTexLibDestroyTexture(texture);
        }

        [Fact]
        public void RefusesWhatItCannotSaveOrRead()
        {
            // A six-face cube with no pixel data counts as multi-part.
            IntPtr cube = Texture(RGBA8, 1, 1, null, faces: 6);
            string pvr = TempFile(".pvr"), text = TempFile(".txt");
            Assert.True(PVRTexLib.PVRTexLibIsTextureMultiPart(cube));
            // Saving fails and leaves no file behind.
            Assert.False(PVRTexLib.PVRTexLibSaveTextureToFile(cube, pvr));
            Assert.False(File.Exists(pvr));
            // A .gif target, face index 6 (one past the six faces) and a legacy DX9 save of the
            // cube are all refused.
            Assert.False(PVRTexLib.PVRTexLibSaveSurfaceToImageFile(cube, TempFile(".gif"), 0, 0, 0, 0));
            Assert.False(PVRTexLib.PVRTexLibSaveSurfaceToImageFile(cube, TempFile(".png"), 0, 0, 6, 0));
            Assert.False(PVRTexLib.PVRTexLibSaveTextureToLegacyPVRFile(cube, pvr, PVRTexLibLegacyApi.PVRTLLAPI_DX9));
            PVRTexLib.PVRTexLibDestroyTexture(cube);

            File.WriteAllText(text, "neither a PVR file nor an image");
            // A file in neither format and a name that was never created both load as a null
            // handle.
            Assert.Equal(IntPtr.Zero, PVRTexLib.PVRTexLibCreateTextureFromFile(text));
            Assert.Equal(IntPtr.Zero, PVRTexLib.PVRTexLibCreateTextureFromFile(TempFile(".pvr")));
            File.Delete(text);
        }
    }
}
