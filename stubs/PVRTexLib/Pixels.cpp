// Stand-in for "PVRTexLib.dll": the one pair of helpers that decode texels to float RGBA and
// encode them back, for the uncompressed formats whose channels are 8, 16 or 32 bits on byte
// boundaries and for packed unsigned-norm formats of 8, 16 or 32 bits in all.
#include "PVRTexLib.h"
#include <cmath>
#include <cstring>

using namespace pvr;

namespace
{
enum Kind { UNorm, SNorm, UInt, SInt, Float, Invalid };

Kind kindOf(uint32_t channelType)
{
    if (channelType < 12)
        return Kind(channelType % 4);
    return channelType < 14 ? Float : Invalid;
}

uint64_t readLE(const uint8_t* p, uint32_t bytes)
{
    uint64_t v = 0;
    for (uint32_t i = 0; i < bytes; i++)
        v |= uint64_t(p[i]) << (8 * i);
    return v;
}

void writeLE(uint8_t* p, uint32_t bytes, uint64_t v)
{
    for (uint32_t i = 0; i < bytes; i++)
        p[i] = uint8_t(v >> (8 * i));
}

double maxOf(uint32_t bits) { return std::ldexp(1.0, int(bits)) - 1; }

float toFloat(uint64_t raw, uint32_t bits, Kind kind)
{
    int64_t signedRaw = bits < 64 && (raw >> (bits - 1)) & 1 ? int64_t(raw) - (int64_t(1) << bits) : int64_t(raw);
    switch (kind)
    {
    case UNorm: return float(raw / maxOf(bits));
    case SNorm: return float(std::fmax(-1.0, signedRaw / maxOf(bits - 1)));
    case UInt: return float(raw);
    case SInt: return float(signedRaw);
    default:
        float f;
        uint32_t u = uint32_t(raw);
        memcpy(&f, &u, 4);
        return f;
    }
}

uint64_t fromFloat(float v, uint32_t bits, Kind kind)
{
    uint64_t mask = bits < 64 ? (uint64_t(1) << bits) - 1 : ~uint64_t(0);
    double half = maxOf(bits - 1);
    switch (kind)
    {
    case UNorm: return uint64_t(std::lround(std::fmin(std::fmax(v, 0.0), 1.0) * maxOf(bits)));
    case SNorm: return uint64_t(std::lround(std::fmin(std::fmax(v, -1.0), 1.0) * half)) & mask;
    case UInt: return uint64_t(std::lround(std::fmin(std::fmax(v, 0.0), maxOf(bits))));
    case SInt: return uint64_t(std::lround(std::fmin(std::fmax(v, -half - 1), half))) & mask;
    default:
        uint32_t u;
        memcpy(&u, &v, 4);
        return u;
    }
}
}

namespace pvr
{
bool isPacked(uint64_t pixelFormat)
{
    for (int i = 0; i < 4; i++)
    {
        uint32_t bits = channelBits(pixelFormat, i);
        if (bits && bits != 8 && bits != 16 && bits != 32)
            return true;
    }
    return false;
}

// Where channel i lies: a byte offset in the texel, or for packed formats a bit shift in one
// little-endian word whose most significant bits hold the first channel.
uint32_t channelStart(uint64_t pixelFormat, int i)
{
    uint32_t before = 0;
    for (int j = 0; j < i; j++)
        before += channelBits(pixelFormat, j);
    if (isPacked(pixelFormat))
        return formatBits(pixelFormat) - before - channelBits(pixelFormat, i);
    return before / 8;
}

int component(char name)
{
    switch (name)
    {
    case 'r': case 'l': case 'i': return 0;
    case 'g': return 1;
    case 'b': return 2;
    case 'a': return 3;
    }
    return -1;
}

bool canRead(uint64_t pixelFormat, uint32_t channelType)
{
    Kind kind = kindOf(channelType);
    uint32_t bits = formatBits(pixelFormat);
    if (isCompressed(pixelFormat) || kind == Invalid || !channelName(pixelFormat, 0))
        return false;
    if (isPacked(pixelFormat))
        return kind == UNorm && (bits == 8 || bits == 16 || bits == 32);
    for (int i = 0; kind == Float && i < 4; i++)
        if (channelBits(pixelFormat, i) && channelBits(pixelFormat, i) != 32)
            return false;
    return true;
}

void decode(const uint8_t* src, uint64_t pixelFormat, uint32_t channelType, size_t count, float* rgba)
{
    Kind kind = kindOf(channelType);
    bool packed = isPacked(pixelFormat);
    uint32_t texelBytes = formatBits(pixelFormat) / 8;
    for (size_t t = 0; t < count; t++, src += texelBytes, rgba += 4)
    {
        rgba[0] = rgba[1] = rgba[2] = 0;
        rgba[3] = 1;
        for (int i = 0; i < 4 && channelName(pixelFormat, i); i++)
        {
            uint32_t bits = channelBits(pixelFormat, i), start = channelStart(pixelFormat, i);
            uint64_t raw = packed ? readLE(src, texelBytes) >> start & ((uint64_t(1) << bits) - 1) : readLE(src + start, bits / 8);
            float v = toFloat(raw, bits, kind);
            char name = channelName(pixelFormat, i);
            if (name == 'l' || name == 'i')
                rgba[0] = rgba[1] = rgba[2] = v;
            if (name == 'i')
                rgba[3] = v;
            else if (component(name) >= 0 && name != 'l')
                rgba[component(name)] = v;
        }
    }
}

void encode(const float* rgba, uint64_t pixelFormat, uint32_t channelType, size_t count, uint8_t* dst)
{
    Kind kind = kindOf(channelType);
    bool packed = isPacked(pixelFormat);
    uint32_t texelBytes = formatBits(pixelFormat) / 8;
    for (size_t t = 0; t < count; t++, dst += texelBytes, rgba += 4)
    {
        uint64_t word = 0;
        for (int i = 0; i < 4 && channelName(pixelFormat, i); i++)
        {
            char name = channelName(pixelFormat, i);
            uint32_t bits = channelBits(pixelFormat, i), start = channelStart(pixelFormat, i);
            float v = name == 'l' || name == 'i' ? (rgba[0] + rgba[1] + rgba[2]) / 3 : component(name) >= 0 ? rgba[component(name)] : 0;
            uint64_t raw = fromFloat(v, bits, kind);
            if (packed)
                word |= raw << start;
            else
                writeLE(dst + start, bits / 8, raw);
        }
        if (packed)
            writeLE(dst, texelBytes, word);
    }
}

double channelPeak(uint64_t pixelFormat, uint32_t channelType, int i)
{
    Kind kind = kindOf(channelType);
    uint32_t bits = channelBits(pixelFormat, i);
    return kind == Float ? 1 : kind == SNorm || kind == SInt ? maxOf(bits - 1) : maxOf(bits);
}

double rawScale(uint64_t pixelFormat, uint32_t channelType, int i)
{
    Kind kind = kindOf(channelType);
    return kind == UNorm || kind == SNorm ? channelPeak(pixelFormat, channelType, i) : 1;
}

bool readAll(const Texture& t, std::vector<Image>& images)
{
    const HeaderV3& h = t.header.v3;
    if (!canRead(h.pixelFormat, h.channelType) || t.data.size() < dataSize(h))
        return false;
    images.clear();
    for (uint32_t mip = 0; mip < h.mipMapCount; mip++)
        for (uint32_t member = 0; member < h.numSurfaces; member++)
            for (uint32_t face = 0; face < h.numFaces; face++)
            {
                Image image(levelSize(h.width, mip), levelSize(h.height, mip), levelSize(h.depth, mip));
                decode(t.data.data() + surfaceOffset(h, mip, member, face), h.pixelFormat, h.channelType,
                    image.px.size() / 4, image.px.data());
                images.push_back(std::move(image));
            }
    return true;
}

void writeAll(Texture& t, const HeaderV3& h, const std::vector<Image>& images)
{
    std::vector<uint8_t> data(dataSize(h));
    size_t index = 0;
    for (uint32_t mip = 0; mip < h.mipMapCount; mip++)
        for (uint32_t member = 0; member < h.numSurfaces; member++)
            for (uint32_t face = 0; face < h.numFaces; face++, index++)
                encode(images[index].px.data(), h.pixelFormat, h.channelType, images[index].px.size() / 4,
                    data.data() + surfaceOffset(h, mip, member, face));
    t.header.v3 = h;
    updateMetaDataSize(t.header);
    t.data.swap(data);
}
}
