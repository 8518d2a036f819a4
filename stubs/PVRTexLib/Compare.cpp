// Stand-in for "PVRTexLib.dll": error metrics and difference images of two textures, read
// through the decode helpers.
#include "PVRTexLib.h"
#include <algorithm>
#include <cmath>
#include <cstring>
#include <limits>

using namespace pvr;

PVR_API const uint8_t* PVRTexLib_GetTextureDataConstPtr(Texture* t, uint32_t mip, uint32_t member, uint32_t face, uint32_t slice);

namespace
{
struct ErrorMetrics
{
    struct
    {
        uint32_t name;
        double value;
    } channels[4];
    double allChannels, rgbChannels;
};
static_assert(sizeof(ErrorMetrics) == 80, "PVRTexLib_ErrorMetrics is 80 bytes");

enum Metric { MaxDifference, MeanError, MeanSquaredError, RootMeanSquaredError, StandardDeviation, PeakSignalToNoiseRatio };

struct Pair
{
    uint32_t w, h, d;
    std::vector<float> lhs, rhs;
};

// Decodes one slice (or with wholeSurface all of them) of the same surface of both textures;
// false unless both are there, readable and of one size.
bool decodePair(Texture* l, Texture* r, uint32_t mip, uint32_t member, uint32_t face, uint32_t slice, bool wholeSurface, Pair& pair)
{
    const HeaderV3 &a = l->header.v3, &b = r->header.v3;
    const uint8_t* pl = PVRTexLib_GetTextureDataConstPtr(l, mip, member, face, slice);
    const uint8_t* pr = PVRTexLib_GetTextureDataConstPtr(r, mip, member, face, slice);
    pair.w = levelSize(a.width, mip);
    pair.h = levelSize(a.height, mip);
    pair.d = wholeSurface ? levelSize(a.depth, mip) : 1;
    if (!pl || !pr || pair.w != levelSize(b.width, mip) || pair.h != levelSize(b.height, mip) || pair.d != (wholeSurface ? levelSize(b.depth, mip) : 1)
        || !canRead(a.pixelFormat, a.channelType) || !canRead(b.pixelFormat, b.channelType))
        return false;
    size_t count = size_t(pair.w) * pair.h * pair.d;
    pair.lhs.resize(count * 4);
    pair.rhs.resize(count * 4);
    decode(pl, a.pixelFormat, a.channelType, count, pair.lhs.data());
    decode(pr, b.pixelFormat, b.channelType, count, pair.rhs.data());
    return true;
}

double statistic(const std::vector<double>& diffs, Metric metric, double peak)
{
    if (diffs.empty())
        return 0;
    double max = 0, sum = 0, sumAbs = 0, sumSq = 0;
    for (double d : diffs)
        max = std::max(max, std::fabs(d)), sum += d, sumAbs += std::fabs(d), sumSq += d * d;
    double n = double(diffs.size()), mse = sumSq / n, mean = sum / n;
    switch (metric)
    {
    case MaxDifference: return max;
    case MeanError: return sumAbs / n;
    case MeanSquaredError: return mse;
    case RootMeanSquaredError: return std::sqrt(mse);
    case StandardDeviation: return std::sqrt(std::max(0.0, mse - mean * mean));
    default: return mse > 0 ? 10 * std::log10(peak * peak / mse) : std::numeric_limits<double>::infinity();
    }
}

// Per channel of the left texture's format (named), over all of them and over those that hold R, G or B,
// on raw channel values.
bool measure(Texture* l, Texture* r, uint32_t mip, uint32_t member, uint32_t face, uint32_t slice, ErrorMetrics* metrics, Metric metric)
{
    Pair pair;
    if (!metrics || !decodePair(l, r, mip, member, face, slice, false, pair))
        return false;
    const HeaderV3& h = l->header.v3;
    std::vector<double> all, rgb;
    double allPeak = 0, rgbPeak = 0;
    *metrics = ErrorMetrics{};
    for (int i = 0; i < 4; i++)
    {
        char name = channelName(h.pixelFormat, i);
        int c = component(name);
        if (c < 0)
            continue;
        double scale = rawScale(h.pixelFormat, h.channelType, i), peak = channelPeak(h.pixelFormat, h.channelType, i);
        std::vector<double> diffs;
        for (size_t t = 0; t < pair.lhs.size(); t += 4)
            diffs.push_back((double(pair.lhs[t + c]) - pair.rhs[t + c]) * scale);
        metrics->channels[i].name = uint32_t(strchr("rgbali", name) - "rgbali" + 1);
        metrics->channels[i].value = statistic(diffs, metric, peak);
        all.insert(all.end(), diffs.begin(), diffs.end());
        allPeak = std::max(allPeak, peak);
        if (c < 3)
            rgb.insert(rgb.end(), diffs.begin(), diffs.end()), rgbPeak = std::max(rgbPeak, peak);
    }
    metrics->allChannels = statistic(all, metric, allPeak);
    metrics->rgbChannels = statistic(rgb, metric, rgbPeak);
    return true;
}

// A new r8g8b8a8 texture of the top surface's size, each texel made by combine(lhs, rhs, out).
template <typename F> bool difference(Texture* l, Texture* r, Texture** result, F combine)
{
    Pair pair;
    if (!result || !decodePair(l, r, 0, 0, 0, 0, true, pair))
        return false;
    std::vector<float> out(pair.lhs.size());
    for (size_t t = 0; t < out.size(); t += 4)
        combine(&pair.lhs[t], &pair.rhs[t], &out[t]);
    Texture* texture = new Texture{{newHeaderV3(RGBA8, pair.w, pair.h, pair.d), {}}, std::vector<uint8_t>(out.size())};
    encode(out.data(), RGBA8, UnsignedByteNorm, out.size() / 4, texture->data.data());
    *result = texture;
    return true;
}
}

#define METRIC(name)                                                                                                       \
    PVR_API bool PVRTexLib_##name(Texture* l, Texture* r, uint32_t mip, uint32_t member, uint32_t face, uint32_t slice,    \
        ErrorMetrics* metrics) { return measure(l, r, mip, member, face, slice, metrics, name); }
METRIC(MaxDifference)
METRIC(MeanError)
METRIC(MeanSquaredError)
METRIC(RootMeanSquaredError)
METRIC(StandardDeviation)
METRIC(PeakSignalToNoiseRatio)

PVR_API bool PVRTexLib_ColourDiff(Texture* l, Texture* r, Texture** result, float multiplier, uint32_t mode)
{
    return difference(l, r, result, [&](const float* a, const float* b, float* out) {
        for (int k = 0; k < 3; k++)
            out[k] = mode == 0 ? std::fabs(a[k] - b[k]) * multiplier : 0.5f + (a[k] - b[k]) * multiplier / 2;
        out[3] = 1;
    });
}

PVR_API bool PVRTexLib_ToleranceDiff(Texture* l, Texture* r, Texture** result, float tolerance)
{
    const HeaderV3& h = l->header.v3;
    return difference(l, r, result, [&](const float* a, const float* b, float* out) {
        bool differs = false;
        for (int i = 0; i < 4; i++)
        {
            int c = component(channelName(h.pixelFormat, i));
            differs |= c >= 0 && std::fabs(a[c] - b[c]) * rawScale(h.pixelFormat, h.channelType, i) > tolerance;
        }
        std::fill(out, out + 3, differs ? 1.0f : 0.0f);
        out[3] = 1;
    });
}

PVR_API bool PVRTexLib_BlendDiff(Texture* l, Texture* r, Texture** result, float blendFactor)
{
    return difference(l, r, result, [&](const float* a, const float* b, float* out) {
        for (int k = 0; k < 3; k++)
            out[k] = a[k] * (1 - blendFactor) + std::fabs(a[k] - b[k]) * blendFactor;
        out[3] = 1;
    });
}
