// Stand-in for the native texture library "PVRTexLib.dll", which no registry serves: a small
// shared library exporting the entry points that src/PVRTexLib.cs calls. It keeps headers,
// metadata and pixel data itself, reads and writes images through Debian's libstb and DXT
// through libsquish, and has no other codec. This file holds the model that its parts share.
#pragma once
#include <cstddef>
#include <cstdint>
#include <vector>

#define PVR_API extern "C" __attribute__((visibility("default")))

namespace pvr
{
const uint32_t PVR3 = 0x03525650; // the v3 version word, and the DevFOURCC of the library's own blocks
enum MetaKey { KeyAtlas = 0, KeyBump = 1, KeyCubeOrder = 2, KeyOrientation = 3, KeyBorder = 4, KeyPadding = 5 };
enum Flag { FlagFileCompressed = 1, FlagPreMultiplied = 2 };
enum { UnsignedByteNorm = 0, SignedFloat = 12 };
enum { PF_DXT1 = 7, PF_DXT3 = 9, PF_DXT5 = 11 };

#pragma pack(push, 4)
struct HeaderV3
{
    uint32_t version, flags;
    uint64_t pixelFormat;
    uint32_t colourSpace, channelType, height, width, depth, numSurfaces, numFaces, mipMapCount, metaDataSize;
};
#pragma pack(pop)
static_assert(sizeof(HeaderV3) == 52, "PVRTextureHeaderV3 is 52 bytes");

struct CreateParams
{
    uint64_t pixelFormat;
    uint32_t width, height, depth, numMipMaps, numArrayMembers, numFaces, colourSpace, channelType;
    bool preMultiplied;
};
static_assert(sizeof(CreateParams) == 48, "PVRHeader_CreateParams is 48 bytes");

struct MetaDataBlock
{
    uint32_t DevFOURCC, u32Key, u32DataSize;
    uint8_t* Data;
};

struct Meta
{
    uint32_t fourcc, key;
    std::vector<uint8_t> data;
};

struct Header
{
    HeaderV3 v3;
    std::vector<Meta> meta;
};

struct Texture
{
    Header header;
    std::vector<uint8_t> data; // PVR v3 order: MIP level, array member, face, slice, rows
};

// One surface decoded to float RGBA.
struct Image
{
    uint32_t w, h, d;
    std::vector<float> px;
    Image(uint32_t w = 0, uint32_t h = 0, uint32_t d = 0) : w(w), h(h), d(d), px(size_t(w) * h * d * 4) {}
    float* at(uint32_t x, uint32_t y, uint32_t z = 0) { return &px[((size_t(z) * h + y) * w + x) * 4]; }
    const float* at(uint32_t x, uint32_t y, uint32_t z = 0) const { return &px[((size_t(z) * h + y) * w + x) * 4]; }
};

constexpr uint64_t format(char c0, char c1, char c2, char c3, uint64_t w0, uint64_t w1, uint64_t w2, uint64_t w3)
{
    return uint64_t(uint8_t(c0)) | uint64_t(uint8_t(c1)) << 8 | uint64_t(uint8_t(c2)) << 16 | uint64_t(uint8_t(c3)) << 24
        | w0 << 32 | w1 << 40 | w2 << 48 | w3 << 56;
}
const uint64_t RGBA8 = format('r', 'g', 'b', 'a', 8, 8, 8, 8);

// Header.cpp
HeaderV3 newHeaderV3(uint64_t pixelFormat, uint32_t width, uint32_t height, uint32_t depth);
const Meta* findMeta(const Header& h, uint32_t key, uint32_t fourcc = PVR3);
void setMeta(Header& h, uint32_t fourcc, uint32_t key, const void* data, uint32_t size);
void updateMetaDataSize(Header& h);
bool isCompressed(uint64_t pixelFormat);
char channelName(uint64_t pixelFormat, int i);
uint32_t channelBits(uint64_t pixelFormat, int i);
uint32_t formatBits(uint64_t pixelFormat);
uint32_t levelSize(uint32_t size, uint32_t mip);
uint64_t levelBytes(const HeaderV3& h, uint32_t mip); // one face of one array member
uint64_t dataSize(const HeaderV3& h);
uint64_t surfaceOffset(const HeaderV3& h, uint32_t mip, uint32_t member, uint32_t face);

// Pixels.cpp: the one pair of helpers that every processing call reads and writes texels through.
bool isPacked(uint64_t pixelFormat);
uint32_t channelStart(uint64_t pixelFormat, int i);
bool canRead(uint64_t pixelFormat, uint32_t channelType);
void decode(const uint8_t* src, uint64_t pixelFormat, uint32_t channelType, size_t count, float* rgba);
void encode(const float* rgba, uint64_t pixelFormat, uint32_t channelType, size_t count, uint8_t* dst);
double channelPeak(uint64_t pixelFormat, uint32_t channelType, int i); // the largest raw value of channel i
double rawScale(uint64_t pixelFormat, uint32_t channelType, int i);    // turns its decoded value back to raw
int component(char name);
bool readAll(const Texture& t, std::vector<Image>& images); // order: MIP level, array member, face
void writeAll(Texture& t, const HeaderV3& h, const std::vector<Image>& images);
}
