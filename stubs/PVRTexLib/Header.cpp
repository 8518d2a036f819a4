// Stand-in for "PVRTexLib.dll": texture headers, their metadata and the format tables.
#include "PVRTexLib.h"
#include <algorithm>
#include <cstdlib>
#include <cstring>

using namespace pvr;

namespace
{
struct Block
{
    uint32_t width, height, bits; // block size in texels and bits per block
};

// Compressed formats with a fixed block; PVRTC's block is its minimum size.
Block blockOf(uint64_t pixelFormat)
{
    static const Block astc[] = { {4, 4, 128}, {5, 4, 128}, {5, 5, 128}, {6, 5, 128}, {6, 6, 128}, {8, 5, 128}, {8, 6, 128},
        {8, 8, 128}, {10, 5, 128}, {10, 6, 128}, {10, 8, 128}, {10, 10, 128}, {12, 10, 128}, {12, 12, 128} };
    switch (pixelFormat)
    {
    case 0: case 1: return {16, 8, 256};
    case 2: case 3: return {8, 8, 256};
    case 4: return {8, 4, 64};
    case 5: case 6: case 7: case 12: case 22: case 24: case 25: return {4, 4, 64};
    case 8: case 9: case 10: case 11: case 13: case 23: case 26: return {4, 4, 128};
    }
    if (pixelFormat >= 27 && pixelFormat <= 40)
        return astc[pixelFormat - 27];
    return {1, 1, 0};
}

struct ApiRow
{
    uint64_t pixelFormat;
    uint32_t channelType, gl[3], vulkan, vulkanSRGB, d3d, dxgi, dxgiSRGB;
};

const ApiRow apiTable[] = {
    {RGBA8, UnsignedByteNorm, {0x8058, 0x1908, 0x1401}, 37, 43, 32, 28, 29},
    {format('b', 'g', 'r', 'a', 8, 8, 8, 8), UnsignedByteNorm, {0x8058, 0x80E1, 0x1401}, 44, 0, 21, 87, 0},
    {format('r', 'g', 'b', 0, 8, 8, 8, 0), UnsignedByteNorm, {0x8051, 0x1907, 0x1401}, 23, 0, 20, 0, 0},
    {format('r', 'g', 'b', 'a', 4, 4, 4, 4), UnsignedByteNorm, {0x8056, 0x1908, 0x8033}, 2, 0, 0, 0, 0},
    {format('r', 'g', 'b', 0, 5, 6, 5, 0), UnsignedByteNorm, {0x8D62, 0x1907, 0x8363}, 4, 0, 23, 85, 0},
    {format('l', 0, 0, 0, 8, 0, 0, 0), UnsignedByteNorm, {0x8040, 0x1909, 0x1401}, 0, 0, 50, 0, 0},
    {format('a', 0, 0, 0, 8, 0, 0, 0), UnsignedByteNorm, {0x803C, 0x1906, 0x1401}, 0, 0, 28, 65, 0},
    {format('r', 'g', 'b', 'a', 32, 32, 32, 32), SignedFloat, {0x8814, 0x1908, 0x1406}, 109, 0, 116, 2, 0},
};

const ApiRow* rowOf(const Header* h)
{
    for (const ApiRow& row : apiTable)
        if (row.pixelFormat == h->v3.pixelFormat && row.channelType == h->v3.channelType)
            return &row;
    return nullptr;
}

bool isSRGB(const Header* h)
{
    return h->v3.colourSpace == 1;
}

// Finds code in one column of the table (with its sRGB column, if any) and applies that row.
bool setFromTable(Header* h, uint32_t code, uint32_t ApiRow::*column, uint32_t ApiRow::*srgbColumn)
{
    if (code == 0)
        return false;
    for (const ApiRow& row : apiTable)
    {
        bool srgb = srgbColumn && row.*srgbColumn == code;
        if (row.*column == code || srgb)
        {
            h->v3.pixelFormat = row.pixelFormat;
            h->v3.channelType = row.channelType;
            if (srgb)
                h->v3.colourSpace = 1;
            return true;
        }
    }
    return false;
}

void getOpenGL(Header* h, uint32_t* result)
{
    if (!result)
        return;
    const ApiRow* row = rowOf(h);
    for (int i = 0; i < 3; i++)
        result[i] = row ? row->gl[i] : 0;
}

bool setOpenGL(Header* h, const uint32_t* gl)
{
    if (!gl)
        return false;
    for (const ApiRow& row : apiTable)
        if (std::equal(gl, gl + 3, row.gl))
        {
            h->v3.pixelFormat = row.pixelFormat;
            h->v3.channelType = row.channelType;
            return true;
        }
    return false;
}

void setFlag(Header* h, uint32_t flag, bool on)
{
    h->v3.flags = on ? h->v3.flags | flag : h->v3.flags & ~flag;
}

uint64_t total(const HeaderV3& h, int mip, bool allSurfaces, bool allFaces, bool bytes)
{
    uint64_t sum = 0;
    for (uint32_t level = 0; level < h.mipMapCount; level++)
        if (mip < 0 || uint32_t(mip) == level)
            sum += bytes ? levelBytes(h, level)
                         : uint64_t(levelSize(h.width, level)) * levelSize(h.height, level) * levelSize(h.depth, level);
    return sum * (allSurfaces ? h.numSurfaces : 1) * (allFaces ? h.numFaces : 1);
}

void defaults(CreateParams* p)
{
    *p = CreateParams{RGBA8, 1, 1, 1, 1, 1, 1, 0, UnsignedByteNorm, false};
}
}

namespace pvr
{
HeaderV3 newHeaderV3(uint64_t pixelFormat, uint32_t width, uint32_t height, uint32_t depth)
{
    return HeaderV3{PVR3, 0, pixelFormat, 0, UnsignedByteNorm, height, width, depth, 1, 1, 1, 0};
}

const Meta* findMeta(const Header& h, uint32_t key, uint32_t fourcc)
{
    for (const Meta& m : h.meta)
        if (m.fourcc == fourcc && m.key == key)
            return &m;
    return nullptr;
}

void updateMetaDataSize(Header& h)
{
    h.v3.metaDataSize = 0;
    for (const Meta& m : h.meta)
        h.v3.metaDataSize += 12 + uint32_t(m.data.size());
}

void setMeta(Header& h, uint32_t fourcc, uint32_t key, const void* data, uint32_t size)
{
    const uint8_t* bytes = static_cast<const uint8_t*>(data);
    Meta block{fourcc, key, std::vector<uint8_t>(bytes, bytes + (bytes ? size : 0))};
    block.data.resize(size);
    Meta* existing = const_cast<Meta*>(findMeta(h, key, fourcc));
    if (existing)
        *existing = block;
    else
        h.meta.push_back(block);
    updateMetaDataSize(h);
}

bool isCompressed(uint64_t pixelFormat)
{
    return (pixelFormat >> 32) == 0;
}

char channelName(uint64_t pixelFormat, int i)
{
    return isCompressed(pixelFormat) ? 0 : char(pixelFormat >> (8 * i));
}

uint32_t channelBits(uint64_t pixelFormat, int i)
{
    return channelName(pixelFormat, i) ? uint32_t(pixelFormat >> (32 + 8 * i)) & 0xFF : 0;
}

uint32_t formatBits(uint64_t pixelFormat)
{
    uint32_t bits = 0;
    for (int i = 0; i < 4; i++)
        bits += channelBits(pixelFormat, i);
    return bits;
}

uint32_t levelSize(uint32_t size, uint32_t mip)
{
    return mip < 32 ? std::max(1u, size >> mip) : 1;
}

uint64_t levelBytes(const HeaderV3& h, uint32_t mip)
{
    uint64_t w = levelSize(h.width, mip), ht = levelSize(h.height, mip), d = levelSize(h.depth, mip);
    if (!isCompressed(h.pixelFormat))
        return w * ht * d * formatBits(h.pixelFormat) / 8;
    Block b = blockOf(h.pixelFormat);
    return (w + b.width - 1) / b.width * ((ht + b.height - 1) / b.height) * d * b.bits / 8;
}

uint64_t dataSize(const HeaderV3& h)
{
    return total(h, -1, true, true, true);
}

uint64_t surfaceOffset(const HeaderV3& h, uint32_t mip, uint32_t member, uint32_t face)
{
    uint64_t offset = 0;
    for (uint32_t level = 0; level < mip; level++)
        offset += levelBytes(h, level) * h.numSurfaces * h.numFaces;
    return offset + (uint64_t(member) * h.numFaces + face) * levelBytes(h, mip);
}
}

PVR_API void PVRTexLib_SetDefaultTextureHeaderParams(CreateParams* result)
{
    if (result)
        defaults(result);
}

PVR_API Header* PVRTexLib_CreateTextureHeader(const CreateParams* attribs)
{
    CreateParams p;
    if (attribs)
        p = *attribs;
    else
        defaults(&p);
    Header* h = new Header{newHeaderV3(p.pixelFormat, p.width, p.height, p.depth), {}};
    h->v3.colourSpace = p.colourSpace;
    h->v3.channelType = p.channelType;
    h->v3.numSurfaces = p.numArrayMembers;
    h->v3.numFaces = p.numFaces;
    h->v3.mipMapCount = p.numMipMaps;
    setFlag(h, FlagPreMultiplied, p.preMultiplied);
    return h;
}

PVR_API Header* PVRTexLib_CreateTextureHeaderFromHeader(const HeaderV3* header, uint32_t metaDataCount, const MetaDataBlock* metaData)
{
    if (!header)
        return nullptr;
    Header* h = new Header{*header, {}};
    for (uint32_t i = 0; metaData && i < metaDataCount; i++)
        setMeta(*h, metaData[i].DevFOURCC, metaData[i].u32Key, metaData[i].Data, metaData[i].u32DataSize);
    updateMetaDataSize(*h);
    return h;
}

PVR_API Header* PVRTexLib_CopyTextureHeader(const Header* header) { return new Header(*header); }
PVR_API void PVRTexLib_DestroyTextureHeader(Header* header) { delete header; }

PVR_API uint32_t PVRTexLib_GetTextureBitsPerPixel(const Header* h) { return formatBits(h->v3.pixelFormat); }
PVR_API uint32_t PVRTexLib_GetFormatBitsPerPixel(uint64_t pixelFormat) { return formatBits(pixelFormat); }

PVR_API uint32_t PVRTexLib_GetTextureChannelCount(const Header* h)
{
    uint32_t count = 0;
    while (count < 4 && channelName(h->v3.pixelFormat, count))
        count++;
    return count;
}

PVR_API uint32_t PVRTexLib_GetTextureChannelType(const Header* h) { return h->v3.channelType; }
PVR_API uint32_t PVRTexLib_GetTextureColourSpace(const Header* h) { return h->v3.colourSpace; }

PVR_API uint32_t PVRTexLib_GetTextureWidth(const Header* h, uint32_t mip) { return mip < h->v3.mipMapCount ? levelSize(h->v3.width, mip) : 0; }
PVR_API uint32_t PVRTexLib_GetTextureHeight(const Header* h, uint32_t mip) { return mip < h->v3.mipMapCount ? levelSize(h->v3.height, mip) : 0; }
PVR_API uint32_t PVRTexLib_GetTextureDepth(const Header* h, uint32_t mip) { return mip < h->v3.mipMapCount ? levelSize(h->v3.depth, mip) : 0; }

PVR_API uint32_t PVRTexLib_GetTextureSize(const Header* h, int32_t mip, bool allSurfaces, bool allFaces)
{
    return uint32_t(total(h->v3, mip, allSurfaces, allFaces, false));
}

PVR_API uint64_t PVRTexLib_GetTextureDataSize(const Header* h, int32_t mip, bool allSurfaces, bool allFaces)
{
    return total(h->v3, mip, allSurfaces, allFaces, true);
}

PVR_API void PVRTexLib_GetTextureOrientation(const Header* h, uint32_t* result)
{
    const Meta* m = findMeta(*h, KeyOrientation);
    for (int i = 0; result && i < 3; i++)
        result[i] = m && m->data.size() > size_t(i) ? m->data[i] : 0;
}

PVR_API void PVRTexLib_SetTextureOrientation(Header* h, const uint32_t* orientation)
{
    if (!orientation)
        return;
    uint8_t xyz[3] = {uint8_t(orientation[0]), uint8_t(orientation[1]), uint8_t(orientation[2])};
    setMeta(*h, PVR3, KeyOrientation, xyz, 3);
}

PVR_API void PVRTexLib_GetTextureOpenGLFormat(Header* h, uint32_t* result) { getOpenGL(h, result); }
PVR_API void PVRTexLib_GetTextureOpenGLESFormat(Header* h, uint32_t* result) { getOpenGL(h, result); }
PVR_API bool PVRTexLib_SetTextureOGLFormat(Header* h, const uint32_t* gl) { return setOpenGL(h, gl); }
PVR_API bool PVRTexLib_SetTextureOGLESFormat(Header* h, const uint32_t* gl) { return setOpenGL(h, gl); }

PVR_API uint32_t PVRTexLib_GetTextureVulkanFormat(Header* h)
{
    const ApiRow* row = rowOf(h);
    return !row ? 0 : isSRGB(h) && row->vulkanSRGB ? row->vulkanSRGB : row->vulkan;
}

PVR_API uint32_t PVRTexLib_GetTextureD3DFormat(Header* h)
{
    const ApiRow* row = rowOf(h);
    return row ? row->d3d : 0;
}

PVR_API uint32_t PVRTexLib_GetTextureDXGIFormat(Header* h)
{
    const ApiRow* row = rowOf(h);
    return !row ? 0 : isSRGB(h) && row->dxgiSRGB ? row->dxgiSRGB : row->dxgi;
}

PVR_API bool PVRTexLib_SetTextureVulkanFormat(Header* h, uint32_t code) { return setFromTable(h, code, &ApiRow::vulkan, &ApiRow::vulkanSRGB); }
PVR_API bool PVRTexLib_SetTextureD3DFormat(Header* h, uint32_t code) { return setFromTable(h, code, &ApiRow::d3d, nullptr); }
PVR_API bool PVRTexLib_SetTextureDXGIFormat(Header* h, uint32_t code) { return setFromTable(h, code, &ApiRow::dxgi, &ApiRow::dxgiSRGB); }

PVR_API void PVRTexLib_GetPixelFormatMinDims(uint64_t pixelFormat, uint32_t* x, uint32_t* y, uint32_t* z)
{
    Block b = isCompressed(pixelFormat) ? blockOf(pixelFormat) : Block{1, 1, 0};
    *x = b.width;
    *y = b.height;
    *z = 1;
}

PVR_API void PVRTexLib_GetTextureFormatMinDims(const Header* h, uint32_t* x, uint32_t* y, uint32_t* z)
{
    PVRTexLib_GetPixelFormatMinDims(h->v3.pixelFormat, x, y, z);
}

PVR_API uint32_t PVRTexLib_GetTextureMetaDataSize(const Header* h) { return h->v3.metaDataSize; }
PVR_API bool PVRTexLib_GetTextureIsPreMultiplied(const Header* h) { return h->v3.flags & FlagPreMultiplied; }
PVR_API bool PVRTexLib_GetTextureIsFileCompressed(const Header* h) { return h->v3.flags & FlagFileCompressed; }
PVR_API bool PVRTexLib_GetTextureIsBumpMap(const Header* h) { return findMeta(*h, KeyBump) != nullptr; }

PVR_API float PVRTexLib_GetTextureBumpMapScale(const Header* h)
{
    const Meta* m = findMeta(*h, KeyBump);
    float scale = 0;
    if (m && m->data.size() >= 4)
        memcpy(&scale, m->data.data(), 4);
    return scale;
}

PVR_API uint32_t PVRTexLib_GetNumTextureAtlasMembers(const Header* h)
{
    const Meta* m = findMeta(*h, KeyAtlas);
    return m ? uint32_t(m->data.size() / sizeof(float)) : 0;
}

PVR_API uint32_t PVRTexLib_GetTextureNumMipMapLevels(const Header* h) { return h->v3.mipMapCount; }
PVR_API uint32_t PVRTexLib_GetTextureNumFaces(const Header* h) { return h->v3.numFaces; }
PVR_API uint32_t PVRTexLib_GetTextureNumArrayMembers(const Header* h) { return h->v3.numSurfaces; }

PVR_API void PVRTexLib_GetTextureCubeMapOrder(const Header* h, char* order)
{
    const Meta* m = findMeta(*h, KeyCubeOrder);
    memset(order, 0, 7);
    if (m)
        memcpy(order, m->data.data(), std::min<size_t>(6, m->data.size()));
    else
        memcpy(order, "XxYyZz", std::min(6u, h->v3.numFaces));
}

PVR_API void PVRTexLib_GetTextureBumpMapOrder(const Header* h, char* order)
{
    const Meta* m = findMeta(*h, KeyBump);
    memset(order, 0, 5);
    if (m && m->data.size() >= 8)
        memcpy(order, m->data.data() + 4, 4);
}

PVR_API uint64_t PVRTexLib_GetTexturePixelFormat(const Header* h) { return h->v3.pixelFormat; }

PVR_API bool PVRTexLib_TextureHasPackedChannelData(const Header* h)
{
    for (int i = 0; i < 4; i++)
        if (channelBits(h->v3.pixelFormat, i) % 8)
            return true;
    return false;
}

PVR_API void PVRTexLib_SetTextureChannelType(Header* h, uint32_t type) { h->v3.channelType = type; }
PVR_API void PVRTexLib_SetTextureColourSpace(Header* h, uint32_t colourSpace) { h->v3.colourSpace = colourSpace; }
PVR_API void PVRTexLib_SetTexturePixelFormat(Header* h, uint64_t pixelFormat) { h->v3.pixelFormat = pixelFormat; }
PVR_API void PVRTexLib_SetTextureWidth(Header* h, uint32_t width) { h->v3.width = width; }
PVR_API void PVRTexLib_SetTextureHeight(Header* h, uint32_t height) { h->v3.height = height; }
PVR_API void PVRTexLib_SetTextureDepth(Header* h, uint32_t depth) { h->v3.depth = depth; }
PVR_API void PVRTexLib_SetTextureNumArrayMembers(Header* h, uint32_t n) { h->v3.numSurfaces = n; }
PVR_API void PVRTexLib_SetTextureNumMIPLevels(Header* h, uint32_t n) { h->v3.mipMapCount = n; }
PVR_API void PVRTexLib_SetTextureNumFaces(Header* h, uint32_t n) { h->v3.numFaces = n; }
PVR_API void PVRTexLib_SetTextureIsFileCompressed(Header* h, bool on) { setFlag(h, FlagFileCompressed, on); }
PVR_API void PVRTexLib_SetTextureIsPreMultiplied(Header* h, bool on) { setFlag(h, FlagPreMultiplied, on); }

PVR_API bool PVRTexLib_GetMetaDataBlock(const Header* h, uint32_t fourcc, uint32_t key, MetaDataBlock* block, void* (*alloc)(uint32_t))
{
    const Meta* m = findMeta(*h, key, fourcc);
    if (!m || !block)
        return m != nullptr;
    block->DevFOURCC = fourcc;
    block->u32Key = key;
    block->u32DataSize = uint32_t(m->data.size());
    block->Data = static_cast<uint8_t*>(alloc ? alloc(block->u32DataSize) : malloc(block->u32DataSize));
    if (block->Data)
        memcpy(block->Data, m->data.data(), m->data.size());
    return true;
}

PVR_API bool PVRTexLib_TextureHasMetaData(const Header* h, uint32_t fourcc, uint32_t key) { return findMeta(*h, key, fourcc) != nullptr; }

PVR_API void PVRTexLib_SetTextureBumpMap(Header* h, float scale, const char* order)
{
    uint8_t data[8] = {};
    memcpy(data, &scale, 4);
    if (order)
        strncpy(reinterpret_cast<char*>(data) + 4, order, 4);
    setMeta(*h, PVR3, KeyBump, data, 8);
}

PVR_API void PVRTexLib_SetTextureCubeMapOrder(Header* h, const char* order)
{
    char data[6] = {};
    if (order)
        strncpy(data, order, 6);
    setMeta(*h, PVR3, KeyCubeOrder, data, 6);
}

PVR_API void PVRTexLib_SetTextureBorder(Header* h, uint32_t width, uint32_t height, uint32_t depth)
{
    uint32_t border[3] = {width, height, depth};
    setMeta(*h, PVR3, KeyBorder, border, sizeof(border));
}

PVR_API void PVRTexLib_AddMetaData(Header* h, const MetaDataBlock* block)
{
    if (block)
        setMeta(*h, block->DevFOURCC, block->u32Key, block->Data, block->u32DataSize);
}

PVR_API void PVRTexLib_RemoveMetaData(Header* h, uint32_t fourcc, uint32_t key)
{
    h->meta.erase(std::remove_if(h->meta.begin(), h->meta.end(),
        [&](const Meta& m) { return m.fourcc == fourcc && m.key == key; }), h->meta.end());
    updateMetaDataSize(*h);
}
