/*
 * xUnit tests of the native comparison, difference-image, environment-map and raw-memory calls,
 * run on tiny RGBA8 textures whose results can be worked out by hand. Textures come from the
 * Texture helper, pixels are read back with Bytes, and error metrics are read with Get against the
 * PVRTexLibErrorMetrics.__Internal layout. Each test destroys the textures it made, including the
 * result textures that native calls hand back through a pointer.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;
using static ABStudio.FileFormats.PVR.Tests.Native;

namespace ABStudio.FileFormats.PVR.Tests
{
    public unsafe class CompareTests
    {
        /// <summary>
        /// The six metric calls share this shape, so one loop can run them all on the same textures
        /// and metrics block.
        /// </summary>
        private delegate bool Metric(IntPtr lhs, IntPtr rhs, uint mip, uint member, uint face, uint slice, PVRTexLibErrorMetrics metrics);
        private static readonly Type Metrics = typeof(PVRTexLibErrorMetrics.__Internal);
        /// <summary>
        /// Two opaque black RGBA8 pixels, the data of a 2x1 texture.
        /// </summary>
        private static readonly byte[] Black = { 0, 0, 0, 255, 0, 0, 0, 255 };
        /// <summary>
        /// Kept in the same order as the rows of expected in MeasuresErrors.
        /// </summary>
        private static readonly Metric[] AllMetrics = { PVRTexLib.PVRTexLibMaxDifference, PVRTexLib.PVRTexLibMeanError, PVRTexLib.PVRTexLibMeanSquaredError,
            PVRTexLib.PVRTexLibRootMeanSquaredError, PVRTexLib.PVRTexLibStandardDeviation, PVRTexLib.PVRTexLibPeakSignalToNoiseRatio };

        /// <summary>
        /// Every byte of each face at the given MIP level must lie within 1 of texel. The byte is
        /// matched by i % 4 because each pixel takes four bytes, and the slack of 1 allows for
        /// rounding in filtering.
        /// </summary>
        private static void AssertUniform(IntPtr texture, uint faces, uint mip, byte[] texel)
        {
            for (uint face = 0; face < faces; face++)
                Assert.All(Bytes(texture, mip, face).Select((b, i) => Math.Abs(b - texel[i % 4])), error => Assert.InRange(error, 0, 1));
        }

        [Fact]
        public void BuildsEnvironmentMaps()
        {
            byte[] texel = { 10, 20, 30, 255 };
            IntPtr texture = Texture(RGBA8, 8, 4, Enumerable.Range(0, 32).SelectMany(i => texel).ToArray());
            // The flat texture gives false here; the same call succeeds once the texture is a cube
            // map.
            Assert.False(PVRTexLib.PVRTexLibGenerateDiffuseIrradianceCubeMap(texture, 16, 4));
            Assert.True(PVRTexLib.PVRTexLibEquiRectToCubeMap(texture, PVRTexLibResizeMode.PVRTLRM_Linear));
            IntPtr header = HeaderOf(texture);
            // The 8x4 source becomes six faces of 2x2, and a uniform source must give uniform
            // faces.
            Assert.Equal((6u, 2u, 2u), (PVRTexLib.PVRTexLibGetTextureNumFaces(header), PVRTexLib.PVRTexLibGetTextureWidth(header), PVRTexLib.PVRTexLibGetTextureHeight(header)));
            AssertUniform(texture, 6, 0, texel);

            // The copy keeps the 2x2 cube map for the specular call. The irradiance call rewrites
            // texture in place, as the header taken earlier then reads faces 4 wide.
            IntPtr specular = PVRTexLib.PVRTexLibCopyTexture(texture);
            Assert.True(PVRTexLib.PVRTexLibGenerateDiffuseIrradianceCubeMap(texture, 16, 4));
            Assert.Equal((6u, 4u), (PVRTexLib.PVRTexLibGetTextureNumFaces(header), PVRTexLib.PVRTexLibGetTextureWidth(header)));
            AssertUniform(texture, 6, 0, texel);

            Assert.True(PVRTexLib.PVRTexLibGeneratePreFilteredSpecularCubeMap(specular, 8, 8, 1, true));
            header = HeaderOf(specular);
            // Width 8 at MIP 0 halves to 4 and then 2, so three levels reach MIP 2 at width 2.
            Assert.Equal((3u, 8u, 2u), (PVRTexLib.PVRTexLibGetTextureNumMipMapLevels(header), PVRTexLib.PVRTexLibGetTextureWidth(header),
                PVRTexLib.PVRTexLibGetTextureWidth(header, 2)));
            AssertUniform(specular, 6, 2, texel);
            PVRTexLib.PVRTexLibDestroyTexture(texture);
            PVRTexLib.PVRTexLibDestroyTexture(specular);
        }

        [Fact]
        public void MeasuresErrors()
        {
            // lhs is all zero and rhs differs only in red, by 2 and 4, so the other six channel
            // values differ by 0. Rows follow AllMetrics; the columns are red, all eight values,
            // and the six RGB values. For example, MSE gives (4+16)/2 = 10, 20/8 = 2.5 and 20/6.
            // The deviation over all eight values has mean 0.75 and variance 2.5 − 0.5625 =
            // 1.9375, and PSNR is 10·log10(255²/MSE).
            IntPtr lhs = Texture(RGBA8, 2, 1, new byte[8]), rhs = Texture(RGBA8, 2, 1, new byte[] { 2, 0, 0, 0, 4, 0, 0, 0 });
            double[][] expected =
            {
                new[] { 4, 4, 4.0 },
                new[] { 3, 0.75, 1 },
                new[] { 10, 2.5, 10 / 3.0 },
                new[] { Math.Sqrt(10), Math.Sqrt(2.5), Math.Sqrt(10 / 3.0) },
                new[] { 1, Math.Sqrt(1.9375), Math.Sqrt(10 / 3.0 - 1) },
                new[] { 10 * Math.Log10(65025 / 10.0), 10 * Math.Log10(65025 / 2.5), 10 * Math.Log10(65025 * 3 / 10.0) },
            };
            using (var metrics = new PVRTexLibErrorMetrics())
                for (int m = 0; m < AllMetrics.Length; m++)
                {
                    Assert.True(AllMetrics[m](lhs, rhs, 0, 0, 0, 0, metrics));
                    // Entries are 16 bytes, so offset 0 names the first entry and offset 48 the
                    // fourth: red comes first and alpha last.
                    Assert.Equal((PVRTexLibChannelName.PVRTLCN_Red, PVRTexLibChannelName.PVRTLCN_Alpha),
                        (Get<PVRTexLibChannelName>(metrics.__Instance, Metrics, "channels"), Get<PVRTexLibChannelName>(metrics.__Instance, Metrics, "channels", 48)));
                    // Offset 8 is the value of the red entry; values are compared to four decimal
                    // places.
                    Assert.Equal(expected[m][0], Get<double>(metrics.__Instance, Metrics, "channels", 8), 4);
                    Assert.Equal(expected[m][1], Get<double>(metrics.__Instance, Metrics, "allChannels"), 4);
                    Assert.Equal(expected[m][2], Get<double>(metrics.__Instance, Metrics, "rgbChannels"), 4);
                }
            PVRTexLib.PVRTexLibDestroyTexture(lhs);
            PVRTexLib.PVRTexLibDestroyTexture(rhs);
        }

        [Fact]
        public void MakesDifferenceImages()
        {
            IntPtr lhs = Texture(RGBA8, 2, 1, Black), rhs = Texture(RGBA8, 2, 1, new byte[] { 0, 0, 0, 255, 50, 0, 0, 255 });
            IntPtr result;
            // Pixel 0 is equal and stays opaque black; pixel 1 differs by 50, over the tolerance
            // of 10, so it turns white.
            Assert.True(PVRTexLib.PVRTexLibToleranceDiff(lhs, rhs, &result, 10));
            Assert.Equal(new byte[] { 0, 0, 0, 255, 255, 255, 255, 255 }, Bytes(result));
            PVRTexLib.PVRTexLibDestroyTexture(result);
            Assert.True(PVRTexLib.PVRTexLibColourDiff(lhs, rhs, &result, 1, PVRTexLibColourDiffMode.PVRTLCDM_Abs));
            Assert.Equal(new byte[] { 0, 0, 0, 255, 50, 0, 0, 255 }, Bytes(result));
            PVRTexLib.PVRTexLibDestroyTexture(result);
            Assert.True(PVRTexLib.PVRTexLibColourDiff(lhs, rhs, &result, 1, PVRTexLibColourDiffMode.PVRTLCDM_Signed));
            // In signed mode a zero difference maps to mid-grey 128, so only the equal first pixel
            // is checked.
            Assert.Equal(new byte[] { 128, 128, 128, 255 }, Bytes(result).Take(4));
            PVRTexLib.PVRTexLibDestroyTexture(result);
            Assert.True(PVRTexLib.PVRTexLibBlendDiff(lhs, rhs, &result, 0.5f));
            // A factor of 0.5 blends the inputs halfway, giving red 25 from 0 and 50, and the
            // result keeps the RGBA8 format.
            Assert.Equal(new byte[] { 0, 0, 0, 255, 25, 0, 0, 255 }, Bytes(result));
            Assert.Equal(RGBA8, PVRTexLib.PVRTexLibGetTexturePixelFormat(HeaderOf(result)));
            PVRTexLib.PVRTexLibDestroyTexture(result);
            PVRTexLib.PVRTexLibDestroyTexture(lhs);
            PVRTexLib.PVRTexLibDestroyTexture(rhs);
        }

        [Fact]
        public void TexturesOfDifferentSizesDoNotCompare()
        {
            // A 2x1 texture is compared against a 1x1 one: every call returns false and result
            // stays zero.
            IntPtr lhs = Texture(RGBA8, 2, 1, Black), rhs = Texture(RGBA8, 1, 1, Black), result = IntPtr.Zero;
            using (var metrics = new PVRTexLibErrorMetrics())
                Assert.All(AllMetrics, metric => Assert.False(metric(lhs, rhs, 0, 0, 0, 0, metrics)));
            Assert.False(PVRTexLib.PVRTexLibColourDiff(lhs, rhs, &result, 1, PVRTexLibColourDiffMode.PVRTLCDM_Abs));
            Assert.False(PVRTexLib.PVRTexLibToleranceDiff(lhs, rhs, &result, 0));
            Assert.False(PVRTexLib.PVRTexLibBlendDiff(lhs, rhs, &result, 0.5f));
            Assert.Equal(IntPtr.Zero, result);
            PVRTexLib.PVRTexLibDestroyTexture(lhs);
            PVRTexLib.PVRTexLibDestroyTexture(rhs);
        }

        [Fact]
        public void WorksOnRawMemory()
        {
            IntPtr given = IntPtr.Zero;
            ulong asked = 0;
            // Records the requested size and the block handed out, so both can be checked against
            // the returned header.
            Delegates.Func___IntPtr_ulong alloc = size => given = Marshal.AllocHGlobal((int)(asked = size));
            PVRTextureHeaderV3 header = PVRTexLib.PVRTexLibTextureCreateRaw(4, 4, 1, 4, 4, 1, 4, true, alloc);
            var layout = typeof(PVRTextureHeaderV3.__Internal);
            // The header sits at the start of the allocated block, whose size is the 52-byte
            // header plus 24 more bytes. A 4x4 texture gets three MIP levels: 4, 2 and 1.
            Assert.Equal((given, 52ul + 24), (header.__Instance, asked));
            Assert.Equal((PVR3, 4u, 4u, 3u), (Get<uint>(given, layout, "u32Version"), Get<uint>(given, layout, "u32Width"),
                Get<uint>(given, layout, "u32Height"), Get<uint>(given, layout, "u32MIPMapCount")));
            header.Dispose();
            Marshal.FreeHGlobal(given);
            // Without an allocator no header is made, and null comes back.
            Assert.Null(PVRTexLib.PVRTexLibTextureCreateRaw(4, 4, 1, 1, 1, 1, 32, false, null));

            byte[] source = Enumerable.Range(0, 16).Select(i => (byte)i).ToArray(), twiddled = new byte[16], linear = new byte[16];
            fixed (byte* src = source, dst = twiddled, flat = linear)
            {
                PVRTexLib.PVRTexLibTextureLoadTiled(dst, 4, 4, src, 4, 4, 1, true);
                PVRTexLib.PVRTexLibTextureLoadTiled(flat, 8, 2, src, 2, 2, 1, false);
            }
            // Bytes 0 to 15 form a 4x4 image in rows. The twiddled output takes coordinate bits
            // alternately, y first: index 1 reads row 1 column 0 (4), index 2 reads row 0 column 1
            // (1), and index 4 reads row 2 column 0 (8).
            Assert.Equal(new byte[] { 0, 4, 1, 5, 8, 12, 9, 13, 2, 6, 3, 7, 10, 14, 11, 15 }, twiddled);
            // The untwiddled call copies the 2x2 source into the top-left of an 8x2 target: row 0
            // starts at byte 0 and row 1 at byte 8, and the rest stays zero.
            Assert.Equal(new byte[] { 0, 1, 0, 0, 0, 0, 0, 0, 2, 3, 0, 0, 0, 0, 0, 0 }, linear);
        }
    }
}
