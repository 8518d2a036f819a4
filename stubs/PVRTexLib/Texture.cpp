// Stand-in for "PVRTexLib.dll": textures in memory, PVR v3 and legacy PVR files, and image files
// through Debian's libstb (stb_image and stb_image_write).
#include "PVRTexLib.h"
#include <algorithm>
#include <cstdio>
#include <cstring>
#include <string>
#include <stb_image.h>
#include <stb_image_write.h>

using namespace pvr;

namespace
{
const uint32_t LegacyTag = 0x21525650; // 'PVR!'

struct LegacyType
{
    uint32_t type;
    uint64_t pixelFormat;
};

// The OpenGL-family pixel types of the legacy file; PVRTC's RGBA variant follows its RGB one.
const LegacyType legacyTypes[] = {
    {0x10, format('r', 'g', 'b', 'a', 4, 4, 4, 4)}, {0x11, format('r', 'g', 'b', 'a', 5, 5, 5, 1)},
    {0x12, RGBA8}, {0x13, format('r', 'g', 'b', 0, 5, 6, 5, 0)}, {0x14, format('x', 'r', 'g', 'b', 1, 5, 5, 5)},
    {0x15, format('r', 'g', 'b', 0, 8, 8, 8, 0)}, {0x16, format('i', 0, 0, 0, 8, 0, 0, 0)},
    {0x17, format('l', 'a', 0, 0, 8, 8, 0, 0)}, {0x18, 0}, {0x19, 2},
    {0x1A, format('b', 'g', 'r', 'a', 8, 8, 8, 8)}, {0x1B, format('a', 0, 0, 0, 8, 0, 0, 0)},
};

uint32_t read32(const uint8_t* p)
{
    uint32_t v;
    memcpy(&v, p, 4);
    return v;
}

Texture* parseV3(const uint8_t* p, size_t available)
{
    Texture* t = new Texture;
    memcpy(&t->header.v3, p, 52);
    size_t end = 52 + size_t(t->header.v3.metaDataSize);
    for (size_t at = 52; end <= available && at + 12 <= end;)
    {
        uint32_t size = read32(p + at + 8);
        if (at + 12 + size > end)
            break;
        setMeta(t->header, read32(p + at), read32(p + at + 4), p + at + 12, size);
        at += 12 + size;
    }
    uint64_t size = dataSize(t->header.v3);
    if (end > available || size > available - end)
    {
        delete t;
        return nullptr;
    }
    updateMetaDataSize(t->header);
    t->data.assign(p + end, p + end + size);
    return t;
}

Texture* parseLegacy(const uint8_t* p, size_t available)
{
    uint32_t flags = read32(p + 16), surfaces = read32(p + 48);
    const LegacyType* type = nullptr;
    for (const LegacyType& l : legacyTypes)
        if (l.type == (flags & 0xFF))
            type = &l;
    if (!type)
        return nullptr;
    bool pvrtc = type->pixelFormat < 4;
    Texture* t = new Texture;
    HeaderV3& h = t->header.v3;
    h = newHeaderV3(type->pixelFormat + (pvrtc && (flags & 0x8000) ? 1 : 0), read32(p + 8), read32(p + 4), 1);
    h.mipMapCount = read32(p + 12) + 1;
    h.numFaces = flags & 0x1000 ? 6 : 1;
    h.numSurfaces = std::max(1u, surfaces / h.numFaces);
    uint64_t size = dataSize(h);
    if (size > available - 52)
    {
        delete t;
        return nullptr;
    }
    t->data.assign(p + 52, p + 52 + size);
    return t;
}

Texture* parse(const uint8_t* p, size_t available)
{
    if (!p || available < 52)
        return nullptr;
    if (read32(p) == PVR3)
        return parseV3(p, available);
    if (read32(p) == 52 && read32(p + 44) == LegacyTag)
        return parseLegacy(p, available);
    return nullptr;
}

bool writeFile(const char* path, const std::vector<uint8_t>& bytes)
{
    FILE* f = path ? fopen(path, "wb") : nullptr;
    if (!f)
        return false;
    bool ok = fwrite(bytes.data(), 1, bytes.size(), f) == bytes.size();
    return fclose(f) == 0 && ok;
}

template <typename T> void append(std::vector<uint8_t>& bytes, const T& value)
{
    const uint8_t* p = reinterpret_cast<const uint8_t*>(&value);
    bytes.insert(bytes.end(), p, p + sizeof(T));
}

// The bits that channel name takes in a little-endian texel word, for formats of 32 bits or less.
uint32_t legacyMask(uint64_t pixelFormat, char name)
{
    for (int i = 0; i < 4 && formatBits(pixelFormat) <= 32; i++)
        if (channelName(pixelFormat, i) == name)
            return uint32_t(((uint64_t(1) << channelBits(pixelFormat, i)) - 1)
                << channelStart(pixelFormat, i) * (isPacked(pixelFormat) ? 1 : 8));
    return 0;
}
}

PVR_API Texture* PVRTexLib_CreateTexture(const Header* header, const void* data)
{
    if (!header)
        return nullptr;
    Texture* t = new Texture{*header, std::vector<uint8_t>(dataSize(header->v3))};
    if (data)
        memcpy(t->data.data(), data, t->data.size());
    return t;
}

PVR_API Texture* PVRTexLib_CopyTexture(const Texture* t) { return t ? new Texture(*t) : nullptr; }

PVR_API Texture* PVRTexLib_MoveTexture(Texture* t)
{
    if (!t)
        return nullptr;
    Texture* moved = new Texture(std::move(*t));
    delete t;
    return moved;
}

PVR_API void PVRTexLib_DestroyTexture(Texture* t) { delete t; }

PVR_API Texture* PVRTexLib_CreateTextureFromData(const uint8_t* data) { return parse(data, SIZE_MAX); }

PVR_API Texture* PVRTexLib_CreateTextureFromFile(const char* path)
{
    FILE* f = path ? fopen(path, "rb") : nullptr;
    if (!f)
        return nullptr;
    std::vector<uint8_t> bytes;
    uint8_t chunk[65536];
    for (size_t n; (n = fread(chunk, 1, sizeof(chunk), f)) > 0;)
        bytes.insert(bytes.end(), chunk, chunk + n);
    fclose(f);
    if (Texture* t = parse(bytes.data(), bytes.size()))
        return t;
    int w, h, comp;
    uint8_t* pixels = stbi_load_from_memory(bytes.data(), int(bytes.size()), &w, &h, &comp, 4);
    if (!pixels)
        return nullptr;
    Texture* t = new Texture{{newHeaderV3(RGBA8, uint32_t(w), uint32_t(h), 1), {}}, std::vector<uint8_t>(pixels, pixels + size_t(w) * h * 4)};
    stbi_image_free(pixels);
    return t;
}

PVR_API uint8_t* PVRTexLib_GetTextureDataPtr(Texture* t, uint32_t mip, uint32_t member, uint32_t face, uint32_t slice)
{
    const HeaderV3& h = t->header.v3;
    if (mip >= h.mipMapCount || member >= h.numSurfaces || face >= h.numFaces || slice >= levelSize(h.depth, mip))
        return nullptr;
    return t->data.data() + surfaceOffset(h, mip, member, face) + slice * (levelBytes(h, mip) / levelSize(h.depth, mip));
}

PVR_API const uint8_t* PVRTexLib_GetTextureDataConstPtr(Texture* t, uint32_t mip, uint32_t member, uint32_t face, uint32_t slice)
{
    return PVRTexLib_GetTextureDataPtr(t, mip, member, face, slice);
}

PVR_API Header* PVRTexLib_GetTextureHeader(Texture* t) { return &t->header; }
PVR_API Header* PVRTexLib_GetTextureHeaderW(Texture* t) { return &t->header; }

PVR_API void PVRTexLib_AddPaddingMetaData(Texture* t, uint32_t padding)
{
    if (padding < 2)
        return;
    Header& h = t->header;
    h.meta.erase(std::remove_if(h.meta.begin(), h.meta.end(),
        [](const Meta& m) { return m.fourcc == PVR3 && m.key == KeyPadding; }), h.meta.end());
    updateMetaDataSize(h);
    uint32_t size = (padding - (52 + h.v3.metaDataSize + 12) % padding) % padding;
    setMeta(h, PVR3, KeyPadding, nullptr, size);
}

PVR_API bool PVRTexLib_IsTextureMultiPart(const Texture* t)
{
    return t->header.v3.numSurfaces > 1 || t->header.v3.numFaces > 1 || findMeta(t->header, KeyAtlas);
}

PVR_API bool PVRTexLib_SaveTextureToFile(const Texture* t, const char* path)
{
    if (PVRTexLib_IsTextureMultiPart(t))
        return false;
    std::vector<uint8_t> bytes;
    append(bytes, t->header.v3);
    for (const Meta& m : t->header.meta)
    {
        append(bytes, m.fourcc);
        append(bytes, m.key);
        append(bytes, uint32_t(m.data.size()));
        bytes.insert(bytes.end(), m.data.begin(), m.data.end());
    }
    bytes.insert(bytes.end(), t->data.begin(), t->data.end());
    return writeFile(path, bytes);
}

PVR_API bool PVRTexLib_SaveTextureToLegacyPVRFile(const Texture* t, const char* path, uint32_t api)
{
    const HeaderV3& h = t->header.v3;
    bool pvrtc = h.pixelFormat < 4;
    const LegacyType* type = nullptr;
    for (const LegacyType& l : legacyTypes)
        if (l.pixelFormat == (pvrtc ? h.pixelFormat & ~1ull : h.pixelFormat))
            type = &l;
    if ((api != 1 && api != 2 && api != 4) || !type || (!pvrtc && h.channelType != UnsignedByteNorm))
        return false;
    bool alpha = pvrtc ? (h.pixelFormat & 1) : legacyMask(h.pixelFormat, 'a') != 0;
    uint32_t flags = type->type | (h.mipMapCount > 1 ? 0x100 : 0) | (h.numFaces == 6 ? 0x1000 : 0) | (alpha ? 0x8000 : 0);
    uint32_t fields[13] = {52, h.height, h.width, h.mipMapCount - 1, flags, uint32_t(t->data.size()),
        pvrtc ? (h.pixelFormat < 2 ? 2u : 4u) : formatBits(h.pixelFormat), legacyMask(h.pixelFormat, 'r'),
        legacyMask(h.pixelFormat, 'g'), legacyMask(h.pixelFormat, 'b'), legacyMask(h.pixelFormat, 'a'), LegacyTag,
        h.numSurfaces * h.numFaces};
    std::vector<uint8_t> bytes;
    append(bytes, fields);
    bytes.insert(bytes.end(), t->data.begin(), t->data.end());
    return writeFile(path, bytes);
}

PVR_API bool PVRTexLib_SaveSurfaceToImageFile(const Texture* t, const char* path, uint32_t mip, uint32_t member, uint32_t face, uint32_t slice)
{
    std::string file = path ? path : "", ext = file.substr(file.rfind('.') == std::string::npos ? file.size() : file.rfind('.') + 1);
    std::transform(ext.begin(), ext.end(), ext.begin(), ::tolower);
    const uint8_t* src = PVRTexLib_GetTextureDataConstPtr(const_cast<Texture*>(t), mip, member, face, slice);
    const HeaderV3& h = t->header.v3;
    if (!src || !canRead(h.pixelFormat, h.channelType))
        return false;
    int w = int(levelSize(h.width, mip)), ht = int(levelSize(h.height, mip));
    std::vector<float> rgba(size_t(w) * ht * 4);
    std::vector<uint8_t> pixels(rgba.size());
    decode(src, h.pixelFormat, h.channelType, size_t(w) * ht, rgba.data());
    encode(rgba.data(), RGBA8, UnsignedByteNorm, size_t(w) * ht, pixels.data());
    if (ext == "png")
        return stbi_write_png(path, w, ht, 4, pixels.data(), w * 4) != 0;
    if (ext == "bmp")
        return stbi_write_bmp(path, w, ht, 4, pixels.data()) != 0;
    if (ext == "tga")
        return stbi_write_tga(path, w, ht, 4, pixels.data()) != 0;
    if (ext == "jpg")
        return stbi_write_jpg(path, w, ht, 4, pixels.data(), 90) != 0;
    return false;
}
