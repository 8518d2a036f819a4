/*
 * Helpers shared by the test classes: they write and read fields of the generated wrapper structs
 * by raw offset from the instance pointer, build texture headers and textures from a pixel format
 * and sizes, copy a surface's bytes back out and make temporary file names. Texture frees the
 * header it builds, and the texture it returns is left for the caller to destroy.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace ABStudio.FileFormats.PVR.Tests
{
    /// <summary>
    /// Reaches the fields of the wrappers through __Instance and Marshal.OffsetOf, and builds the
    /// small headers and textures that the tests start from.
    /// </summary>
    internal static unsafe class Native
    {
        public const uint PVR3 = 0x03525650;
        public static readonly ulong RGBA8 = Format("rgba", 8, 8, 8, 8);
        public static readonly ulong R8 = Format("r", 8);

        /// <summary>
        /// Packs one channel name per byte into the low 32 bits and that channel's bit count into
        /// the matching byte of the high 32 bits. For R8, 'r' (0x72) lands in byte 0 and 8 lands in
        /// byte 4, giving 0x0000000800000072. bits needs at least as many entries as names has
        /// characters, and the two halves stay apart only for up to four channels.
        /// </summary>
        public static ulong Format(string names, params int[] bits)
        {
            ulong format = 0;
            for (int i = 0; i < names.Length; i++)
                format |= (ulong)names[i] << (8 * i) | (ulong)bits[i] << (32 + 8 * i);
            return format;
        }

        /// <summary>
        /// Writes value at the offset of the named field in layout. Nothing checks that the field
        /// has the size of T, so T has to match the field's declared type.
        /// </summary>
        public static void Set<T>(IntPtr instance, Type layout, string field, T value) where T : unmanaged
        {
            *(T*)(instance + (int)Marshal.OffsetOf(layout, field)) = value;
        }

        /// <summary>
        /// Reads the same way Set writes, and offset adds bytes past the field's start.
        /// </summary>
        public static T Get<T>(IntPtr instance, Type layout, string field, int offset = 0) where T : unmanaged
        {
            return *(T*)(instance + (int)Marshal.OffsetOf(layout, field) + offset);
        }

        public static IntPtr Header(ulong format, uint width, uint height, uint depth = 1, uint mips = 1, uint members = 1, uint faces = 1)
        {
            // The params object is disposed when the block ends, after the library has built the
            // header from it.
            using (var attribs = new PVRHeaderCreateParams())
            {
                var layout = typeof(PVRHeaderCreateParams.__Internal);
                // Defaults go in first so that the fields not set below keep the library's
                // defaults.
                PVRTexLib.PVRTexLibSetDefaultTextureHeaderParams(attribs);
                Set(attribs.__Instance, layout, "pixelFormat", format);
                Set(attribs.__Instance, layout, "width", width);
                Set(attribs.__Instance, layout, "height", height);
                Set(attribs.__Instance, layout, "depth", depth);
                Set(attribs.__Instance, layout, "numMipMaps", mips);
                Set(attribs.__Instance, layout, "numArrayMembers", members);
                Set(attribs.__Instance, layout, "numFaces", faces);
                return PVRTexLib.PVRTexLibCreateTextureHeader(attribs);
            }
        }

        public static IntPtr Texture(ulong format, uint width, uint height, byte[] data = null, uint faces = 1)
        {
            IntPtr header = Header(format, width, height, faces: faces);
            // A null data array pins to a null pointer, and the texture tests show that this
            // yields zero-filled pixels.
            fixed (byte* pixels = data)
            {
                IntPtr texture = PVRTexLib.PVRTexLibCreateTexture(header, (IntPtr)pixels);
                // The header can be freed straight after creation because the tests then read
                // header values through the texture itself, using HeaderOf.
                PVRTexLib.PVRTexLibDestroyTextureHeader(header);
                return texture;
            }
        }

        public static IntPtr HeaderOf(IntPtr texture) => PVRTexLib.PVRTexLibGetTextureHeader(texture);

        public static byte[] Bytes(IntPtr texture, uint mip = 0, uint face = 0)
        {
            // Sizes the buffer to one mip level, then copies from that level of the chosen face
            // with the other two indices at zero.
            var bytes = new byte[PVRTexLib.PVRTexLibGetTextureDataSize(HeaderOf(texture), (int)mip, false, false)];
            Marshal.Copy(PVRTexLib.PVRTexLibGetTextureDataPtr(texture, mip, 0, face, 0), bytes, 0, bytes.Length);
            return bytes;
        }

        /// <summary>
        /// Stops at the first zero, or takes every element when there is none.
        /// </summary>
        public static string Text(sbyte[] chars) => new string(chars.TakeWhile(c => c != 0).Select(c => (char)c).ToArray());

        /// <summary>
        /// Only builds a unique name in the temp directory and creates no file.
        /// </summary>
        public static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + extension);
    }
}
