/* Stand-in for the vocoder device's native libraries (res1033, agc, ncse): gain control and noise suppression shared by them. */
#ifndef DSPINI_DSP_H
#define DSPINI_DSP_H

#include <math.h>
#include <stdint.h>
#include <string.h>

/* Gain control state: fits the 8 bytes the caller reserves. */
typedef struct
{
    float gain;
    int16_t mode;   /* 0 disabled, 1..7: at most mode * 6 dB of gain */
    int16_t smooth; /* 1 fast, 2 medium, 3 slow */
} dspini_agc_state;

static inline void dspini_agc_init(dspini_agc_state *s, int16_t mode, int16_t smooth)
{
    s->gain = 1.0f;
    s->mode = mode < 0 ? 0 : (mode > 7 ? 7 : mode);
    s->smooth = smooth < 1 ? 1 : (smooth > 3 ? 3 : smooth);
}

static inline int16_t dspini_saturate(float v)
{
    if (v > 32767.0f)
        return 32767;
    if (v < -32768.0f)
        return -32768;
    return (int16_t)lrintf(v);
}

static inline float dspini_rms(const int16_t *frame, int n)
{
    double sum = 0;
    for (int i = 0; i < n; ++i)
        sum += (double)frame[i] * frame[i];
    return (float)sqrt(sum / n);
}

/* Brings the frame level towards -20 dBFS with at most mode * 6 dB of gain; returns the gain in
   hundredths. */
static inline int16_t dspini_agc_process(dspini_agc_state *s, int16_t *frame, int n)
{
    if (s->mode == 0)
        return 100;
    const float target = 3277.0f;
    float maxGain = powf(10.0f, s->mode * 6.0f / 20.0f);
    float rms = dspini_rms(frame, n);
    float wanted = rms > 1.0f ? target / rms : maxGain;
    if (wanted > maxGain)
        wanted = maxGain;
    if (wanted < 1.0f / maxGain)
        wanted = 1.0f / maxGain;
    static const float rates[] = { 0.5f, 0.5f, 0.2f, 0.05f };
    s->gain += (wanted - s->gain) * rates[s->smooth];
    for (int i = 0; i < n; ++i)
        frame[i] = dspini_saturate(frame[i] * s->gain);
    return (int16_t)lrintf(s->gain * 100.0f);
}

/* Noise suppression state: a noise floor that follows the quietest frames. */
typedef struct
{
    float noise;
    float gain;
    int32_t frames;
} dspini_ncse_state;

static inline void dspini_ncse_init(dspini_ncse_state *s)
{
    s->noise = 0.0f;
    s->gain = 1.0f;
    s->frames = 0;
}

/* Attenuates frames close to the noise floor (at most by 20 dB); returns the gain in hundredths. */
static inline int16_t dspini_ncse_process(dspini_ncse_state *s, const int16_t *in, int16_t *out, int n)
{
    float rms = dspini_rms(in, n);
    if (s->frames++ == 0 || rms < s->noise)
        s->noise = rms;
    else
        s->noise += (rms - s->noise) * 0.01f; /* the floor creeps up slowly with the level */

    float wanted = 1.0f;
    if (rms > 0.0f)
    {
        float snr = rms / (s->noise + 1.0f);
        wanted = snr < 1.5f ? 0.1f : (snr > 4.0f ? 1.0f : 0.1f + (snr - 1.5f) / 2.5f * 0.9f);
    }
    s->gain += (wanted - s->gain) * 0.3f;
    for (int i = 0; i < n; ++i)
        out[i] = dspini_saturate(in[i] * s->gain);
    return (int16_t)lrintf(s->gain * 100.0f);
}

#endif
