/*
 * Runs the library's in-place processing calls (flip, rotate, canvas and border changes, resizing,
 * alpha work, MIP and normal map generation, transcoding) on tiny textures whose output bytes can
 * be worked out by hand. Each test builds a texture through Native and calls an operation. It
 * checks the returned flag, reads the header and bytes back, and then destroys the texture. The
 * last test checks that failed calls leave the format and data untouched.
 */
using System;
using System.Linq;
using Xunit;
using static ABStudio.FileFormats.PVR.Tests.Native;

namespace ABStudio.FileFormats.PVR.Tests
{
    public unsafe class ProcessTests
    {
        private static uint Width(IntPtr texture, uint mip = 0) => PVRTexLib.PVRTexLibGetTextureWidth(HeaderOf(texture), mip);
        private static uint Height(IntPtr texture) => PVRTexLib.PVRTexLibGetTextureHeight(HeaderOf(texture));
        private static ulong PixelFormat(IntPtr texture) => PVRTexLib.PVRTexLibGetTexturePixelFormat(HeaderOf(texture));

        /// <summary>
        /// Zeroes the whole struct first so that every field not set here is zero, then writes the
        /// struct size, the target format and a maxRange of 1. The caller disposes the returned
        /// object.
        /// </summary>
        private static PVRTexLibTranscoderOptions Options(ulong format)
        {
            var options = new PVRTexLibTranscoderOptions();
            var layout = typeof(PVRTexLibTranscoderOptions.__Internal);
            *(PVRTexLibTranscoderOptions.__Internal*)options.__Instance = default;
            Set(options.__Instance, layout, "sizeofStruct", 48u);
            Set(options.__Instance, layout, "pixelFormat", format);
            Set(options.__Instance, layout, "maxRange", 1f);
            return options;
        }

        [Fact]
        public void Reshapes()
        {
            IntPtr texture = Texture(R8, 2, 2, new byte[] { 1, 2, 3, 4 });
            // Flipping on Y swaps the two rows of the 2x2 grid [1,2 / 3,4], and the X flip that
            // follows then swaps its columns.
            Assert.True(PVRTexLib.PVRTexLibFlipTexture(texture, PVRTexLibAxis.PVRTLA_Y));
            Assert.Equal(new byte[] { 3, 4, 1, 2 }, Bytes(texture));
            Assert.True(PVRTexLib.PVRTexLibFlipTexture(texture, PVRTexLibAxis.PVRTLA_X));
            Assert.Equal(new byte[] { 4, 3, 2, 1 }, Bytes(texture));
            PVRTexLib.PVRTexLibDestroyTexture(texture);

            texture = Texture(R8, 4, 2, new byte[] { 0, 1, 2, 3, 4, 5, 6, 7 });
            // Rows [0,1,2,3] and [4,5,6,7] become a grid 2 wide and 4 high whose rows are (4,0),
            // (5,1), (6,2) and (7,3). Rotating with false afterwards restores the original bytes.
            Assert.True(PVRTexLib.PVRTexLibRotateTexture(texture, PVRTexLibAxis.PVRTLA_Z, true));
            Assert.Equal((2u, 4u), (Width(texture), Height(texture)));
            Assert.Equal(new byte[] { 4, 0, 5, 1, 6, 2, 7, 3 }, Bytes(texture));
            Assert.True(PVRTexLib.PVRTexLibRotateTexture(texture, PVRTexLibAxis.PVRTLA_Z, false));
            Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 5, 6, 7 }, Bytes(texture));
            PVRTexLib.PVRTexLibDestroyTexture(texture);

            texture = Texture(R8, 2, 1, new byte[] { 10, 20 });
            // Growing 2x1 to 3x2 puts the old row at column 1 of row 1, so the new cells before it
            // and above it are zero.
            Assert.True(PVRTexLib.PVRTexLibResizeTextureCanvas(texture, 3, 2, 1, 1, 1, 0));
            Assert.Equal(new byte[] { 0, 0, 0, 0, 10, 20 }, Bytes(texture));
            PVRTexLib.PVRTexLibDestroyTexture(texture);

            texture = Texture(R8, 1, 1, new byte[] { 7 });
            // A border of 1 on each side turns 1x1 into 3x3 and repeats the edge value 7 into all
            // nine cells instead of zero.
            Assert.True(PVRTexLib.PVRTexLibBorderTexture(texture, 1, 1, 0));
            Assert.Equal((3u, 3u), (Width(texture), Height(texture)));
            Assert.Equal(Enumerable.Repeat((byte)7, 9), Bytes(texture));
            PVRTexLib.PVRTexLibDestroyTexture(texture);
        }

        [Theory]
        [InlineData(PVRTexLibResizeMode.PVRTLRM_Nearest, new byte[] { 0, 0, 255, 255 })]
        [InlineData(PVRTexLibResizeMode.PVRTLRM_Linear, new byte[] { 0, 64, 191, 255 })]
        [InlineData(PVRTexLibResizeMode.PVRTLRM_Cubic, new byte[] { 0, 52, 203, 255 })]
        public void ResizesWithEachFilter(PVRTexLibResizeMode mode, byte[] expected)
        {
            IntPtr texture = Texture(R8, 2, 1, new byte[] { 0, 255 });
            // Stretching 0,255 to four samples: Nearest repeats each source value, and Linear
            // gives 64 and 191, which is 255 times a quarter and three quarters, rounded. Cubic
            // pushes the middle samples further apart, to 52 and 203.
            Assert.True(PVRTexLib.PVRTexLibResizeTexture(texture, 4, 1, 1, mode));
            Assert.Equal(expected, Bytes(texture));
            PVRTexLib.PVRTexLibDestroyTexture(texture);
        }

        [Fact]
        public void PremultipliesAndBleedsAlpha()
        {
            IntPtr texture = Texture(RGBA8, 1, 1, new byte[] { 200, 100, 50, 128 });
            // Each colour channel is scaled by 128/255, so 200 becomes 100, 100 becomes 50 and 50
            // becomes 25. Alpha stays 128 and the header is marked premultiplied.
            Assert.True(PVRTexLib.PVRTexLibPreMultiplyAlpha(texture));
            Assert.Equal(new byte[] { 100, 50, 25, 128 }, Bytes(texture));
            Assert.True(PVRTexLib.PVRTexLibGetTextureIsPreMultiplied(HeaderOf(texture)));
            PVRTexLib.PVRTexLibDestroyTexture(texture);

            texture = Texture(RGBA8, 3, 1, new byte[] { 255, 0, 0, 255, 0, 0, 0, 0, 0, 0, 0, 0 });
            // The two fully transparent pixels take the colour of the opaque red pixel next to
            // them but keep alpha 0.
            Assert.True(PVRTexLib.PVRTexLibBleed(texture));
            Assert.Equal(new byte[] { 255, 0, 0, 255, 255, 0, 0, 0, 255, 0, 0, 0 }, Bytes(texture));
            PVRTexLib.PVRTexLibDestroyTexture(texture);
        }

        [Fact]
        public void DerivesMapsAndMipLevels()
        {
            IntPtr texture = Texture(R8, 4, 4, Enumerable.Range(0, 16).Select(i => (byte)(i * 10)).ToArray());
            // From 4x4 this gives levels 4, 2 and 1 pixels wide. Each level-1 pixel is the mean of
            // a 2x2 block, e.g. 0,10,40,50 averages to 25, and level 2 is the mean of those four
            // results, 75.
            Assert.True(PVRTexLib.PVRTexLibGenerateMIPMaps(texture, PVRTexLibResizeMode.PVRTLRM_Linear));
            Assert.Equal(3u, PVRTexLib.PVRTexLibGetTextureNumMipMapLevels(HeaderOf(texture)));
            Assert.Equal((2u, 1u), (Width(texture, 1), Width(texture, 2)));
            Assert.Equal(new byte[] { 25, 45, 105, 125 }, Bytes(texture, 1));
            Assert.Equal(new byte[] { 75 }, Bytes(texture, 2));
            // Colouring changes level 1 but leaves level 0 as it was, so its first byte is still
            // 0.
            Assert.True(PVRTexLib.PVRTexLibColourMIPMaps(texture));
            Assert.Equal(0, Bytes(texture)[0]);
            Assert.Equal(new byte[] { 140, 150, 180, 190 }, Bytes(texture, 1));
            // A limit of 2 regenerates the chain and cuts it from three levels to two.
            Assert.True(PVRTexLib.PVRTexLibGenerateMIPMaps(texture, PVRTexLibResizeMode.PVRTLRM_Nearest, 2));
            Assert.Equal(2u, PVRTexLib.PVRTexLibGetTextureNumMipMapLevels(HeaderOf(texture)));
            PVRTexLib.PVRTexLibDestroyTexture(texture);

            texture = Texture(R8, 2, 2, new byte[] { 50, 50, 50, 50 });
            // A flat height field has a normal pointing straight out, stored as 128,128,255, and
            // the h channel carries the height 50. The R8 input comes back as RGBA8.
            Assert.True(PVRTexLib.PVRTexLibGenerateNormalMap(texture, 1, "xyzh"));
            Assert.Equal(RGBA8, PixelFormat(texture));
            Assert.Equal(new byte[] { 128, 128, 255, 50 }, Bytes(texture).Take(4));
            PVRTexLib.PVRTexLibDestroyTexture(texture);
        }

        [Fact]
        public void TranscodesAndDecompresses()
        {
            ulong rgba4 = Format("rgba", 4, 4, 4, 4);
            IntPtr texture = Texture(RGBA8, 1, 1, new byte[] { 255, 128, 0, 255 });
            // With four bits per channel, 255 maps to 15 and 128 to 8. Read as a little-endian
            // 16-bit word the result is 0xF80F, with r in the top nibble down to a in the bottom
            // nibble.
            using (var options = Options(rgba4))
                Assert.True(PVRTexLib.PVRTexLibTranscodeTexture(texture, options));
            Assert.Equal(rgba4, PixelFormat(texture));
            Assert.Equal(new byte[] { 0x0F, 0xF8 }, Bytes(texture));
            // Expanding back multiplies each 4-bit value by 17, so 8 becomes 136 instead of the
            // original 128.
            Assert.True(PVRTexLib.PVRTexLibDecompress(texture));
            Assert.Equal(RGBA8, PixelFormat(texture));
            Assert.Equal(new byte[] { 255, 136, 0, 255 }, Bytes(texture));
            // Decompressing a texture that is already RGBA8 still succeeds and leaves the format
            // as it is.
            Assert.True(PVRTexLib.PVRTexLibDecompress(texture));
            Assert.Equal(RGBA8, PixelFormat(texture));
            PVRTexLib.PVRTexLibDestroyTexture(texture);

            // Every row runs 0, 60, 120, 180 in red and green, with blue 128 and alpha 255.
            byte[] gradient = Enumerable.Range(0, 16).SelectMany(i => new byte[] { (byte)(i % 4 * 60), (byte)(i % 4 * 60), 128, 255 }).ToArray();
            texture = Texture(RGBA8, 4, 4, gradient);
            using (var options = Options(7))
                Assert.True(PVRTexLib.PVRTexLibTranscodeTexture(texture, options));
            // Sixteen pixels packed into 8 bytes is half a byte per pixel. The round trip loses
            // detail, so each byte only has to land within 8 of its source.
            Assert.Equal((7ul, 8), (PixelFormat(texture), Bytes(texture).Length));
            Assert.True(PVRTexLib.PVRTexLibDecompress(texture));
            Assert.Equal(RGBA8, PixelFormat(texture));
            Assert.All(Bytes(texture).Zip(gradient, (a, b) => Math.Abs(a - b)), error => Assert.InRange(error, 0, 8));
            PVRTexLib.PVRTexLibDestroyTexture(texture);
        }

        [Fact]
        public void RefusesWhatItCannotProcess()
        {
            // Format 3 at 8x8 with 32 bytes of data, which is half a byte per pixel.
            IntPtr texture = Texture(3, 8, 8, Enumerable.Range(0, 32).Select(i => (byte)i).ToArray());
            // The wrapper throws on null options instead of returning false.
            Assert.Throws<ArgumentNullException>(() => PVRTexLib.PVRTexLibTranscodeTexture(texture, null));
            using (var options = Options(RGBA8))
                Assert.False(PVRTexLib.PVRTexLibTranscodeTexture(texture, options));
            // None of these calls succeeds on this format, and the two assertions after them show
            // that the format and bytes are unchanged.
            Assert.False(PVRTexLib.PVRTexLibDecompress(texture));
            Assert.False(PVRTexLib.PVRTexLibFlipTexture(texture, PVRTexLibAxis.PVRTLA_Y));
            Assert.Equal(3ul, PixelFormat(texture));
            Assert.Equal(Enumerable.Range(0, 32).Select(i => (byte)i), Bytes(texture));
            PVRTexLib.PVRTexLibDestroyTexture(texture);

            texture = Texture(R8, 2, 1, new byte[] { 1, 2 });
            // A zero width is refused and the texture keeps its two bytes.
            Assert.False(PVRTexLib.PVRTexLibResizeTexture(texture, 0, 1, 1, PVRTexLibResizeMode.PVRTLRM_Linear));
            Assert.Equal(new byte[] { 1, 2 }, Bytes(texture));
            PVRTexLib.PVRTexLibDestroyTexture(texture);
        }
    }
}
