// Stand-in for "PVRTexLib.dll": processing. Every call reads and writes texels through the decode
// and encode helpers, hands DXT1, DXT3 and DXT5 to Debian's libsquish, and returns false, leaving
// the texture as it was, where it cannot do its work.
#include "PVRTexLib.h"
#include <algorithm>
#include <cmath>
#include <cstring>
#include <functional>
#include <squish.h>

using namespace pvr;

namespace
{
const float Pi = 3.14159265358979f;
enum { Nearest = 0, Linear = 1, Cubic = 2 };

#pragma pack(push, 4)
struct TranscoderOptions
{
    uint32_t sizeofStruct;
    uint64_t pixelFormat;
    uint32_t channelType[4];
    uint32_t colourspace, quality;
    bool doDither;
    float maxRange;
    uint32_t maxThreads;
};
#pragma pack(pop)
static_assert(sizeof(TranscoderOptions) == 48, "PVRTexLib_TranscoderOptions is 48 bytes");

size_t indexOf(const HeaderV3& h, uint32_t mip, uint32_t member, uint32_t face)
{
    return (size_t(mip) * h.numSurfaces + member) * h.numFaces + face;
}

int squishFlag(uint64_t pixelFormat)
{
    return pixelFormat == PF_DXT1 ? squish::kDxt1 : pixelFormat == PF_DXT3 ? squish::kDxt3 : pixelFormat == PF_DXT5 ? squish::kDxt5 : 0;
}

// Runs dxt(rgba8 slice, blocks, width, height) over every slice of every surface of h.
void eachDxtSlice(const HeaderV3& h, uint8_t* blocks, std::vector<Image>& images,
    const std::function<void(std::vector<uint8_t>&, uint8_t*, int, int)>& dxt, bool toImages)
{
    for (uint32_t mip = 0; mip < h.mipMapCount; mip++)
        for (uint32_t member = 0; member < h.numSurfaces; member++)
            for (uint32_t face = 0; face < h.numFaces; face++)
            {
                Image& image = images[indexOf(h, mip, member, face)];
                size_t texels = size_t(image.w) * image.h, sliceBytes = levelBytes(h, mip) / image.d;
                for (uint32_t z = 0; z < image.d; z++)
                {
                    std::vector<uint8_t> rgba(texels * 4);
                    uint8_t* slice = blocks + surfaceOffset(h, mip, member, face) + z * sliceBytes;
                    if (!toImages)
                        encode(image.at(0, 0, z), RGBA8, UnsignedByteNorm, texels, rgba.data());
                    dxt(rgba, slice, int(image.w), int(image.h));
                    if (toImages)
                        decode(rgba.data(), RGBA8, UnsignedByteNorm, texels, image.at(0, 0, z));
                }
            }
}

// readAll, and DXT through libsquish.
bool readAny(const Texture& t, std::vector<Image>& images)
{
    const HeaderV3& h = t.header.v3;
    int flag = squishFlag(h.pixelFormat);
    if (readAll(t, images))
        return true;
    if (!flag || t.data.size() < dataSize(h))
        return false;
    images.clear();
    for (uint32_t mip = 0; mip < h.mipMapCount; mip++)
        for (uint32_t i = 0; i < h.numSurfaces * h.numFaces; i++)
            images.emplace_back(levelSize(h.width, mip), levelSize(h.height, mip), levelSize(h.depth, mip));
    eachDxtSlice(h, const_cast<uint8_t*>(t.data.data()), images,
        [flag](std::vector<uint8_t>& rgba, uint8_t* blocks, int w, int ht) { squish::DecompressImage(rgba.data(), w, ht, blocks, flag); }, true);
    return true;
}

// writeAll, and DXT through libsquish.
void writeAny(Texture& t, const HeaderV3& h, std::vector<Image>& images)
{
    int flag = squishFlag(h.pixelFormat);
    if (!flag)
        return writeAll(t, h, images);
    std::vector<uint8_t> data(dataSize(h));
    eachDxtSlice(h, data.data(), images,
        [flag](std::vector<uint8_t>& rgba, uint8_t* blocks, int w, int ht) { squish::CompressImage(rgba.data(), w, ht, blocks, flag); }, false);
    t.header.v3 = h;
    updateMetaDataSize(t.header);
    t.data.swap(data);
}

// Replaces every surface by make(surface): of every MIP level, or of the top one only, leaving one
// level. The new header takes the first new surface's size and, where given, a new format.
bool rebuild(Texture* t, bool allLevels, const std::function<Image(Image&)>& make, uint64_t pixelFormat = 0, uint32_t channelType = 0)
{
    std::vector<Image> in, out;
    if (!readAll(*t, in))
        return false;
    HeaderV3 h = t->header.v3;
    h.mipMapCount = allLevels ? h.mipMapCount : 1;
    for (size_t i = 0; i < size_t(h.mipMapCount) * h.numSurfaces * h.numFaces; i++)
        out.push_back(make(in[i]));
    if (pixelFormat)
    {
        h.pixelFormat = pixelFormat;
        h.channelType = channelType;
    }
    h.width = out[0].w;
    h.height = out[0].h;
    h.depth = out[0].d;
    writeAll(*t, h, out);
    return true;
}

// A new image whose texel at c (x, y, z) comes from the source texel that source(c) moves c to;
// where source returns false the texel stays zero.
Image remap(const Image& src, uint32_t w, uint32_t h, uint32_t d, const std::function<bool(int*)>& source)
{
    Image out(w, h, d);
    for (uint32_t z = 0; z < d; z++)
        for (uint32_t y = 0; y < h; y++)
            for (uint32_t x = 0; x < w; x++)
            {
                int c[3] = {int(x), int(y), int(z)};
                if (source(c))
                    memcpy(out.at(x, y, z), src.at(c[0], c[1], c[2]), 4 * sizeof(float));
            }
    return out;
}

// Resamples along one axis to n texels.
Image resampleAxis(const Image& src, int axis, uint32_t n, int mode)
{
    uint32_t dims[3] = {src.w, src.h, src.d}, srcN = dims[axis];
    dims[axis] = n;
    Image out(dims[0], dims[1], dims[2]);
    std::vector<std::vector<std::pair<int, double>>> taps(n);
    for (uint32_t i = 0; i < n; i++)
    {
        double s = (i + 0.5) * srcN / n - 0.5, f = s - std::floor(s);
        int base = int(std::floor(s));
        if (mode == Nearest)
            taps[i] = {{int((i + 0.5) * srcN / n), 1.0}};
        else if (mode == Linear)
            taps[i] = {{base, 1 - f}, {base + 1, f}};
        else
            taps[i] = {{base - 1, (-f * f * f + 2 * f * f - f) / 2}, {base, (3 * f * f * f - 5 * f * f + 2) / 2},
                {base + 1, (-3 * f * f * f + 4 * f * f + f) / 2}, {base + 2, (f * f * f - f * f) / 2}};
    }
    for (uint32_t z = 0; z < out.d; z++)
        for (uint32_t y = 0; y < out.h; y++)
            for (uint32_t x = 0; x < out.w; x++)
            {
                uint32_t c[3] = {x, y, z}, i = c[axis];
                float* dst = out.at(x, y, z);
                for (auto& tap : taps[i])
                {
                    c[axis] = uint32_t(std::min(std::max(tap.first, 0), int(srcN) - 1));
                    const float* from = src.at(c[0], c[1], c[2]);
                    for (int k = 0; k < 4; k++)
                        dst[k] += float(from[k] * tap.second);
                }
            }
    return out;
}

Image resample(const Image& src, uint32_t w, uint32_t h, uint32_t d, int mode)
{
    return resampleAxis(resampleAxis(resampleAxis(src, 0, w, mode), 1, h, mode), 2, d, mode);
}

// Bilinear (or nearest) sample of slice 0 at texel coordinates x, y; x wraps where asked.
void sample2D(Image& image, float x, float y, bool wrapX, bool nearest, float* out)
{
    if (nearest)
    {
        x = std::floor(x + 0.5f);
        y = std::floor(y + 0.5f);
    }
    int x0 = int(std::floor(x)), y0 = int(std::floor(y));
    float fx = x - x0, fy = y - y0;
    std::fill(out, out + 4, 0.0f);
    for (int j = 0; j < 2; j++)
        for (int i = 0; i < 2; i++)
        {
            int xi = x0 + i, yi = std::min(std::max(y0 + j, 0), int(image.h) - 1);
            xi = wrapX ? ((xi % int(image.w)) + int(image.w)) % int(image.w) : std::min(std::max(xi, 0), int(image.w) - 1);
            float weight = (i ? fx : 1 - fx) * (j ? fy : 1 - fy);
            for (int k = 0; k < 4; k++)
                out[k] += image.at(xi, yi)[k] * weight;
        }
}

// The direction through texel coordinates sc, tc (each in [-1, 1]) of a cube face, order +X -X +Y -Y +Z -Z.
void faceDirection(int face, float sc, float tc, float* dir)
{
    const float dirs[6][3] = {{1, -tc, -sc}, {-1, -tc, sc}, {sc, 1, tc}, {sc, -1, -tc}, {sc, -tc, 1}, {-sc, -tc, -1}};
    float length = std::sqrt(sc * sc + tc * tc + 1);
    for (int k = 0; k < 3; k++)
        dir[k] = dirs[face][k] / length;
}

void sampleCube(Image* faces, const float* dir, float* out)
{
    float ax = std::fabs(dir[0]), ay = std::fabs(dir[1]), az = std::fabs(dir[2]);
    int face;
    float sc, tc;
    if (ax >= ay && ax >= az)
        face = dir[0] > 0 ? 0 : 1, sc = (dir[0] > 0 ? -dir[2] : dir[2]) / ax, tc = -dir[1] / ax;
    else if (ay >= az)
        face = dir[1] > 0 ? 2 : 3, sc = dir[0] / ay, tc = (dir[1] > 0 ? dir[2] : -dir[2]) / ay;
    else
        face = dir[2] > 0 ? 4 : 5, sc = (dir[2] > 0 ? dir[0] : -dir[0]) / az, tc = -dir[1] / az;
    Image& image = faces[face];
    sample2D(image, (sc + 1) / 2 * image.w - 0.5f, (tc + 1) / 2 * image.h - 0.5f, false, false, out);
}

float radicalInverse(uint32_t i)
{
    uint32_t bits = 0;
    for (int b = 0; b < 32; b++)
        bits |= ((i >> b) & 1u) << (31 - b);
    return float(bits * 2.3283064365386963e-10);
}

// The mean of the cube map over sampleCount directions about the normal n: cosine-weighted over the
// hemisphere when cosMax is negative, else uniform within the cone whose half-angle has cosine cosMax.
void integrate(Image* faces, const float* n, uint32_t sampleCount, float cosMax, float* out)
{
    float up[3] = {0, 1, 0};
    if (std::fabs(n[1]) > 0.999f)
        up[0] = 1, up[1] = 0;
    float t1[3] = {up[1] * n[2] - up[2] * n[1], up[2] * n[0] - up[0] * n[2], up[0] * n[1] - up[1] * n[0]};
    float length = std::sqrt(t1[0] * t1[0] + t1[1] * t1[1] + t1[2] * t1[2]);
    for (float& c : t1)
        c /= length;
    float t2[3] = {n[1] * t1[2] - n[2] * t1[1], n[2] * t1[0] - n[0] * t1[2], n[0] * t1[1] - n[1] * t1[0]};
    std::fill(out, out + 4, 0.0f);
    for (uint32_t i = 0; i < sampleCount; i++)
    {
        float u1 = (i + 0.5f) / sampleCount, phi = 2 * Pi * radicalInverse(i);
        float cosT = cosMax < 0 ? std::sqrt(1 - u1) : 1 - u1 * (1 - cosMax), sinT = std::sqrt(std::max(0.0f, 1 - cosT * cosT));
        float dir[3], texel[4];
        for (int k = 0; k < 3; k++)
            dir[k] = t1[k] * sinT * std::cos(phi) + t2[k] * sinT * std::sin(phi) + n[k] * cosT;
        sampleCube(faces, dir, texel);
        for (int k = 0; k < 4; k++)
            out[k] += texel[k] / sampleCount;
    }
}

// Builds a cube map of levels faces per array member, each level of size >> level, each texel
// given by fill(source faces of the member, level, its direction, the texel to write).
bool buildCube(Texture* t, std::vector<Image>& in, uint32_t size, uint32_t levels,
    const std::function<void(Image*, uint32_t, const float*, float*)>& fill)
{
    HeaderV3 h = t->header.v3;
    std::vector<Image> out;
    for (uint32_t level = 0; level < levels; level++)
        for (uint32_t member = 0; member < h.numSurfaces; member++)
            for (int face = 0; face < 6; face++)
            {
                uint32_t n = levelSize(size, level);
                Image image(n, n, 1);
                for (uint32_t y = 0; y < n; y++)
                    for (uint32_t x = 0; x < n; x++)
                    {
                        float dir[3];
                        faceDirection(face, (x + 0.5f) / n * 2 - 1, (y + 0.5f) / n * 2 - 1, dir);
                        fill(&in[indexOf(h, 0, member, 0)], level, dir, image.at(x, y));
                    }
                out.push_back(std::move(image));
            }
    h.width = h.height = size;
    h.depth = 1;
    h.numFaces = 6;
    h.mipMapCount = levels;
    writeAll(*t, h, out);
    return true;
}
}

PVR_API bool PVRTexLib_ResizeTexture(Texture* t, uint32_t w, uint32_t h, uint32_t d, uint32_t mode)
{
    if (!w || !h || !d || mode > Cubic)
        return false;
    return rebuild(t, false, [&](Image& image) { return resample(image, w, h, d, int(mode)); });
}

PVR_API bool PVRTexLib_ResizeTextureCanvas(Texture* t, uint32_t w, uint32_t h, uint32_t d, int32_t x, int32_t y, int32_t z)
{
    if (!w || !h || !d)
        return false;
    return rebuild(t, false, [&](Image& image) {
        return remap(image, w, h, d, [&](int* c) {
            c[0] -= x, c[1] -= y, c[2] -= z;
            return c[0] >= 0 && c[1] >= 0 && c[2] >= 0 && c[0] < int(image.w) && c[1] < int(image.h) && c[2] < int(image.d);
        });
    });
}

PVR_API bool PVRTexLib_RotateTexture(Texture* t, uint32_t axis, bool forward)
{
    int p = int(axis + 1) % 3, q = int(axis + 2) % 3;
    return axis <= 2 && rebuild(t, true, [&](Image& image) {
        int n[3] = {int(image.w), int(image.h), int(image.d)}, m[3] = {n[0], n[1], n[2]};
        std::swap(m[p], m[q]);
        return remap(image, m[0], m[1], m[2], [&](int* c) {
            int cp = c[p], cq = c[q];
            c[p] = forward ? cq : n[p] - 1 - cq;
            c[q] = forward ? n[q] - 1 - cp : cp;
            return true;
        });
    });
}

PVR_API bool PVRTexLib_FlipTexture(Texture* t, uint32_t axis)
{
    return axis <= 2 && rebuild(t, true, [&](Image& image) {
        int n[3] = {int(image.w), int(image.h), int(image.d)};
        return remap(image, n[0], n[1], n[2], [&](int* c) { c[axis] = n[axis] - 1 - c[axis]; return true; });
    });
}

PVR_API bool PVRTexLib_BorderTexture(Texture* t, uint32_t x, uint32_t y, uint32_t z)
{
    return rebuild(t, false, [&](Image& image) {
        int n[3] = {int(image.w), int(image.h), int(image.d)}, b[3] = {int(x), int(y), int(z)};
        return remap(image, n[0] + 2 * x, n[1] + 2 * y, n[2] + 2 * z, [&](int* c) {
            for (int k = 0; k < 3; k++)
                c[k] = std::min(std::max(c[k] - b[k], 0), n[k] - 1);
            return true;
        });
    });
}

PVR_API bool PVRTexLib_PreMultiplyAlpha(Texture* t)
{
    bool done = rebuild(t, true, [](Image& image) {
        for (size_t i = 0; i < image.px.size(); i += 4)
            for (int k = 0; k < 3; k++)
                image.px[i + k] *= image.px[i + 3];
        return image;
    });
    if (done)
        t->header.v3.flags |= FlagPreMultiplied;
    return done;
}

PVR_API bool PVRTexLib_Bleed(Texture* t)
{
    return rebuild(t, true, [](Image& image) {
        std::vector<bool> filled(image.px.size() / 4);
        for (size_t i = 0; i < filled.size(); i++)
            filled[i] = image.px[i * 4 + 3] > 0;
        for (bool changed = true; changed;)
        {
            changed = false;
            std::vector<bool> next = filled;
            for (uint32_t z = 0; z < image.d; z++)
                for (uint32_t y = 0; y < image.h; y++)
                    for (uint32_t x = 0; x < image.w; x++)
                    {
                        size_t i = (size_t(z) * image.h + y) * image.w + x;
                        float sum[3] = {0, 0, 0};
                        int count = 0;
                        for (int dy = -1; dy <= 1 && !filled[i]; dy++)
                            for (int dx = -1; dx <= 1; dx++)
                            {
                                int nx = int(x) + dx, ny = int(y) + dy;
                                size_t j = (size_t(z) * image.h + ny) * image.w + nx;
                                if (nx < 0 || ny < 0 || nx >= int(image.w) || ny >= int(image.h) || !filled[j])
                                    continue;
                                for (int k = 0; k < 3; k++)
                                    sum[k] += image.px[j * 4 + k];
                                count++;
                            }
                        for (int k = 0; count && k < 3; k++)
                            image.px[i * 4 + k] = sum[k] / count;
                        if (count)
                            next[i] = changed = true;
                    }
            filled = next;
        }
        return image;
    });
}

PVR_API bool PVRTexLib_GenerateNormalMap(Texture* t, float scale, const char* order)
{
    if (!order || strlen(order) > 4 || strspn(order, "xyzh") != strlen(order))
        return false;
    int height = std::max(0, component(channelName(t->header.v3.pixelFormat, 0)));
    return rebuild(t, false, [&](Image& image) {
        Image out(image.w, image.h, image.d);
        for (uint32_t z = 0; z < image.d; z++)
            for (uint32_t y = 0; y < image.h; y++)
                for (uint32_t x = 0; x < image.w; x++)
                {
                    auto at = [&](int px, int py) {
                        return image.at(std::min(std::max(px, 0), int(image.w) - 1), std::min(std::max(py, 0), int(image.h) - 1), z)[height];
                    };
                    float n[3] = {-(at(x + 1, y) - at(x - 1, y)) / 2 * scale, -(at(x, y + 1) - at(x, y - 1)) / 2 * scale, 1};
                    float length = std::sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
                    float parts[4] = {n[0] / length * 0.5f + 0.5f, n[1] / length * 0.5f + 0.5f, n[2] / length * 0.5f + 0.5f, at(x, y)};
                    float* texel = out.at(x, y, z);
                    texel[3] = 1;
                    for (size_t i = 0; order[i]; i++)
                        texel[i] = parts[strchr("xyzh", order[i]) - "xyzh"];
                }
        return out;
    }, RGBA8, UnsignedByteNorm);
}

PVR_API bool PVRTexLib_GenerateMIPMaps(Texture* t, uint32_t filter, int32_t mipMapsToDo)
{
    std::vector<Image> in, out;
    if (filter > Cubic || !readAll(*t, in))
        return false;
    HeaderV3 h = t->header.v3;
    uint32_t full = 1;
    while (std::max({h.width, h.height, h.depth}) >> full)
        full++;
    h.mipMapCount = mipMapsToDo > 0 ? std::min(uint32_t(mipMapsToDo), full) : full;
    for (uint32_t mip = 0; mip < h.mipMapCount; mip++)
        for (uint32_t i = 0; i < h.numSurfaces * h.numFaces; i++)
            out.push_back(mip == 0 ? in[i] : resample(out[out.size() - h.numSurfaces * h.numFaces],
                levelSize(h.width, mip), levelSize(h.height, mip), levelSize(h.depth, mip), int(filter)));
    writeAll(*t, h, out);
    return true;
}

PVR_API bool PVRTexLib_ColourMIPMaps(Texture* t)
{
    static const float colours[6][3] = {{1, 0, 0}, {0, 1, 0}, {0, 0, 1}, {1, 1, 0}, {1, 0, 1}, {0, 1, 1}};
    size_t perLevel = size_t(t->header.v3.numSurfaces) * t->header.v3.numFaces, index = 0;
    return rebuild(t, true, [&](Image& image) {
        size_t level = index++ / perLevel;
        for (size_t i = 0; level > 0 && i < image.px.size(); i += 4)
            for (int k = 0; k < 3; k++)
                image.px[i + k] = image.px[i + k] * 0.5f + colours[(level - 1) % 6][k] * 0.5f;
        return image;
    });
}

PVR_API bool PVRTexLib_TranscodeTexture(Texture* t, const TranscoderOptions* options)
{
    std::vector<Image> images;
    HeaderV3 h = t->header.v3;
    h.pixelFormat = options->pixelFormat;
    h.channelType = squishFlag(h.pixelFormat) ? uint32_t(UnsignedByteNorm) : options->channelType[0];
    h.colourSpace = options->colourspace;
    if ((!squishFlag(h.pixelFormat) && !canRead(h.pixelFormat, h.channelType)) || !readAny(*t, images))
        return false;
    writeAny(*t, h, images);
    return true;
}

PVR_API bool PVRTexLib_Decompress(Texture* t, uint32_t)
{
    HeaderV3 h = t->header.v3;
    std::vector<Image> images;
    if (canRead(h.pixelFormat, h.channelType) && !isPacked(h.pixelFormat))
        return true;
    if (!readAny(*t, images))
        return false;
    h.pixelFormat = (isPacked(h.pixelFormat) ? h.pixelFormat : RGBA8) & 0xFFFFFFFF;
    for (int i = 0; i < 4; i++)
        h.pixelFormat |= (h.pixelFormat >> (8 * i) & 0xFF) ? uint64_t(8) << (32 + 8 * i) : 0;
    h.channelType = UnsignedByteNorm;
    writeAll(*t, h, images);
    return true;
}

PVR_API bool PVRTexLib_EquiRectToCubeMap(Texture* t, uint32_t filter)
{
    std::vector<Image> in;
    const HeaderV3& h = t->header.v3;
    if (h.numFaces != 1 || h.width < 4 || !readAll(*t, in))
        return false;
    return buildCube(t, in, h.width / 4, 1, [&](Image* source, uint32_t, const float* dir, float* texel) {
        float u = std::atan2(dir[0], dir[2]) / (2 * Pi) + 0.5f, v = std::acos(std::max(-1.0f, std::min(1.0f, dir[1]))) / Pi;
        sample2D(*source, u * source->w - 0.5f, v * source->h - 0.5f, true, filter == Nearest, texel);
    });
}

PVR_API bool PVRTexLib_GenerateDiffuseIrradianceCubeMap(Texture* t, uint32_t sampleCount, uint32_t mapSize)
{
    std::vector<Image> in;
    if (t->header.v3.numFaces != 6 || !sampleCount || !mapSize || !readAll(*t, in))
        return false;
    return buildCube(t, in, mapSize, 1, [&](Image* faces, uint32_t, const float* dir, float* texel) {
        integrate(faces, dir, sampleCount, -1, texel);
    });
}

PVR_API bool PVRTexLib_GeneratePreFilteredSpecularCubeMap(Texture* t, uint32_t sampleCount, uint32_t mapSize, uint32_t discard, bool zeroRoughnessIsExternal)
{
    std::vector<Image> in;
    if (t->header.v3.numFaces != 6 || !sampleCount || !mapSize || !readAll(*t, in))
        return false;
    uint32_t full = 1;
    while (mapSize >> full)
        full++;
    uint32_t levels = full > discard ? full - discard : 1;
    return buildCube(t, in, mapSize, levels, [&](Image* faces, uint32_t level, const float* dir, float* texel) {
        float roughness = levels > 1 ? float(level) / (levels - 1) : 0;
        if (level == 0 && zeroRoughnessIsExternal)
            sampleCube(faces, dir, texel);
        else
            integrate(faces, dir, sampleCount, std::cos(roughness * Pi / 2), texel);
    });
}
