/*
 * Opens a texture from a PVR or image file through the native library, prints its size, format and
 * data size, flips it along Y, and saves it as a PVR file and as a PNG of its first surface. Exit
 * code 2 means wrong arguments, 1 means an unreadable input or a failed write, and 0 means
 * success.
 */
using System;
using System.IO;
using ABStudio.FileFormats.PVR;

// Loads a .pvr or an image file, prints its header, flips it vertically, and writes out.pvr and
// out.png of its top surface into the output folder.
if (args.Length != 2)
{
    Console.Error.WriteLine("usage: PVRTexLibExample <input .pvr or image> <output folder>");
    return 2;
}

IntPtr texture = PVRTexLib.PVRTexLibCreateTextureFromFile(args[0]);
if (texture == IntPtr.Zero)
{
    Console.Error.WriteLine($"Cannot read {args[0]}: it is neither a PVR file nor an image this library reads.");
    return 1;
}

IntPtr header = PVRTexLib.PVRTexLibGetTextureHeader(texture);
Console.WriteLine($"width:         {PVRTexLib.PVRTexLibGetTextureWidth(header)}");
Console.WriteLine($"height:        {PVRTexLib.PVRTexLibGetTextureHeight(header)}");
// The pixel format is a 64-bit value, shown as 16 hex digits.
Console.WriteLine($"pixel format:  0x{PVRTexLib.PVRTexLibGetTexturePixelFormat(header):X16}");
Console.WriteLine($"channel type:  {PVRTexLib.PVRTexLibGetTextureChannelType(header)}");
Console.WriteLine($"MIP levels:    {PVRTexLib.PVRTexLibGetTextureNumMipMapLevels(header)}");
Console.WriteLine($"data size:     {PVRTexLib.PVRTexLibGetTextureDataSize(header)} bytes");

int status = 0;
Directory.CreateDirectory(args[1]);
string pvr = Path.Combine(args[1], "out.pvr"), png = Path.Combine(args[1], "out.png");
if (!PVRTexLib.PVRTexLibFlipTexture(texture, PVRTexLibAxis.PVRTLA_Y))
    Console.Error.WriteLine("Cannot flip this texture's pixel format; writing it as it is.");
if (PVRTexLib.PVRTexLibSaveTextureToFile(texture, pvr))
    Console.WriteLine($"wrote {pvr}");
else
{
    Console.Error.WriteLine($"Cannot write {pvr}.");
    // A failed PVR write only sets status, so the PNG is still tried.
    status = 1;
}
if (PVRTexLib.PVRTexLibSaveSurfaceToImageFile(texture, png, 0, 0, 0, 0))
    Console.WriteLine($"wrote {png}");
else
{
    Console.Error.WriteLine($"Cannot write {png}.");
    status = 1;
}
// The texture is destroyed once the input has loaded, whatever the saves returned.
PVRTexLib.PVRTexLibDestroyTexture(texture);
return status;
