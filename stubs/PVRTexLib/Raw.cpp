// Stand-in for "PVRTexLib.dll": raw texture memory and tiled loads.
#include "PVRTexLib.h"
#include <cstring>

using namespace pvr;

namespace
{
uint64_t roundUp(uint64_t value, uint32_t multiple)
{
    return multiple ? (value + multiple - 1) / multiple * multiple : value;
}
}

PVR_API HeaderV3* PVRTexLib_TextureCreateRaw(uint32_t width, uint32_t height, uint32_t depth, uint32_t wMin, uint32_t hMin, uint32_t dMin,
    uint32_t nBPP, bool bMIPMap, void* (*alloc)(uint64_t))
{
    if (!alloc)
        return nullptr;
    uint32_t levels = 1;
    while (bMIPMap && ((width | height | depth) >> levels))
        levels++;
    uint64_t bytes = 0;
    for (uint32_t mip = 0; mip < levels; mip++)
        bytes += roundUp(levelSize(width, mip), wMin) * roundUp(levelSize(height, mip), hMin) * roundUp(levelSize(depth, mip), dMin) * nBPP / 8;
    HeaderV3* header = static_cast<HeaderV3*>(alloc(sizeof(HeaderV3) + bytes));
    if (!header)
        return nullptr;
    *header = newHeaderV3(0, width, height, depth);
    header->mipMapCount = levels;
    memset(header + 1, 0, bytes);
    return header;
}

PVR_API void PVRTexLib_TextureLoadTiled(uint8_t* dst, uint32_t widthDst, uint32_t heightDst, const uint8_t* src, uint32_t widthSrc,
    uint32_t heightSrc, uint32_t elementSize, bool twiddled)
{
    for (uint32_t y = 0; y < heightSrc; y++)
        for (uint32_t x = 0; x < widthSrc; x++)
        {
            uint64_t index = 0;
            for (int bit = 0; twiddled && bit < 32; bit++)
                index |= uint64_t((y >> bit) & 1) << (2 * bit) | uint64_t((x >> bit) & 1) << (2 * bit + 1);
            if (!twiddled)
                index = x < widthDst ? uint64_t(y) * widthDst + x : ~uint64_t(0);
            if (index < uint64_t(widthDst) * heightDst)
                memcpy(dst + index * elementSize, src + (uint64_t(y) * widthSrc + x) * elementSize, elementSize);
        }
}
