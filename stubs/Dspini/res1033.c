/* Stand-in for the vocoder device's native DMR vocoder library (res1033): the exports GALVETIX.Audio.Dspini declares.
   A 49-bit LPC vocoder (gain, voicing, pitch, 7 reflection coefficients per 160-sample frame) and
   the 49 <-> 72 bit error correction layer (Golay(24,12), Golay(23,12), 25 plain bits). Bit
   frames hold one bit per byte (0 or 1). */
#include <math.h>
#include <stdint.h>
#include <string.h>

#include "dspini_dsp.h"

#define FRAME 160
#define ORDER 7
#define VOC_BITS 49
#define FEC_BITS 72
#define LAG_MIN 20
#define LAG_MAX 147
#define K_LEVELS 32
#define K_LIMIT 0.95

/* Encoder state: fits the 7924 bytes the caller reserves. */
typedef struct
{
    int16_t agc_mode;
    int16_t ncse_mode;
    dspini_agc_state agc;
    dspini_ncse_state ncse;
} enc_state;

/* Decoder state: fits the 3608 bytes the caller reserves. */
typedef struct
{
    int16_t soft_decision;
    int16_t pulse_phase;
    uint32_t seed;
    double history[ORDER];
} dec_state;

/* ---- bit fields ---------------------------------------------------------------------------- */

static void put_bits(uint8_t *bits, int *pos, unsigned value, int count)
{
    for (int i = count - 1; i >= 0; --i)
        bits[(*pos)++] = (uint8_t)((value >> i) & 1u);
}

static unsigned get_bits(const uint8_t *bits, int *pos, int count)
{
    unsigned value = 0;
    for (int i = 0; i < count; ++i)
        value = (value << 1) | (bits[(*pos)++] ? 1u : 0u);
    return value;
}

/* ---- analysis ------------------------------------------------------------------------------ */

/* Reflection coefficients of the prediction error filter A(z) = 1 + sum a[i] z^-i. */
static void lpc_analysis(const double *x, double *k)
{
    double r[ORDER + 1];
    for (int lag = 0; lag <= ORDER; ++lag)
    {
        double sum = 0;
        for (int n = lag; n < FRAME; ++n)
            sum += x[n] * x[n - lag];
        r[lag] = sum;
    }
    memset(k, 0, sizeof(double) * ORDER);
    if (r[0] <= 0)
        return;
    r[0] *= 1.0001; /* white noise correction */

    double a[ORDER + 1] = { 1.0 };
    double tmp[ORDER + 1];
    double error = r[0];
    for (int i = 1; i <= ORDER; ++i)
    {
        double acc = r[i];
        for (int j = 1; j < i; ++j)
            acc += a[j] * r[i - j];
        double ki = -acc / error;
        memcpy(tmp, a, sizeof(a));
        for (int j = 1; j < i; ++j)
            a[j] = tmp[j] + ki * tmp[i - j];
        a[i] = ki;
        k[i - 1] = ki;
        error *= (1.0 - ki * ki);
        if (error <= 0)
            break;
    }
}

/* Lag with the highest normalised correlation; its correlation goes to *score. */
static int pitch_analysis(const double *x, double *score)
{
    int best = 0;
    double bestScore = 0;
    for (int lag = LAG_MIN; lag <= 120; ++lag)
    {
        double xy = 0, xx = 0, yy = 0;
        for (int n = lag; n < FRAME; ++n)
        {
            xy += x[n] * x[n - lag];
            xx += x[n] * x[n];
            yy += x[n - lag] * x[n - lag];
        }
        if (xx <= 0 || yy <= 0)
            continue;
        double s = xy / sqrt(xx * yy);
        if (s > bestScore)
        {
            bestScore = s;
            best = lag;
        }
    }
    *score = bestScore;
    return best;
}

static unsigned quantize_k(double k)
{
    long idx = lrint((k + 1.0) * (K_LEVELS - 1) / 2.0);
    if (idx < 0)
        idx = 0;
    if (idx > K_LEVELS - 1)
        idx = K_LEVELS - 1;
    return (unsigned)idx;
}

static double dequantize_k(unsigned idx)
{
    double k = idx * 2.0 / (K_LEVELS - 1) - 1.0;
    if (k > K_LIMIT)
        k = K_LIMIT;
    if (k < -K_LIMIT)
        k = -K_LIMIT;
    return k;
}

static void golay_table(void);

/* ---- vocoder ------------------------------------------------------------------------------- */

void DSPINI_DMR_Encoder_Init(void *encstate, int16_t agc, int16_t ncse)
{
    enc_state *s = (enc_state *)encstate;
    memset(s, 0, sizeof(*s));
    s->agc_mode = agc;
    s->ncse_mode = ncse;
    /* The encoder's gain control steps are 6 dB apart from 20 dB (1) down to 6 dB (5). */
    static const int16_t agcModes[] = { 0, 3, 3, 2, 2, 1 };
    dspini_agc_init(&s->agc, agcModes[agc < 0 || agc > 5 ? 0 : agc], 2);
    dspini_ncse_init(&s->ncse);
}

int16_t DSPINI_DMR_Voc_Enc(void *encstate, const int16_t *speechframe_input, uint8_t *bitstreamframe_output)
{
    enc_state *s = (enc_state *)encstate;
    int16_t pcm[FRAME];
    memcpy(pcm, speechframe_input, sizeof(pcm));
    if (s->ncse_mode != 0)
    {
        dspini_ncse_process(&s->ncse, pcm, pcm, FRAME / 2);
        dspini_ncse_process(&s->ncse, pcm + FRAME / 2, pcm + FRAME / 2, FRAME / 2);
    }
    if (s->agc_mode != 0)
        dspini_agc_process(&s->agc, pcm, FRAME);

    double x[FRAME];
    double energy = 0;
    for (int n = 0; n < FRAME; ++n)
    {
        x[n] = pcm[n];
        energy += x[n] * x[n];
    }
    double rms = sqrt(energy / FRAME);

    unsigned gain = 0;
    if (rms >= 1.0)
    {
        long g = 1 + (long)floor(log2(rms) * 4.0);
        gain = (unsigned)(g > 63 ? 63 : g);
    }

    double score = 0;
    int lag = gain > 8 ? pitch_analysis(x, &score) : 0;
    unsigned voiced = (lag != 0 && score > 0.45) ? 1u : 0u;

    double k[ORDER];
    lpc_analysis(x, k);

    int pos = 0;
    put_bits(bitstreamframe_output, &pos, gain, 6);
    put_bits(bitstreamframe_output, &pos, voiced, 1);
    put_bits(bitstreamframe_output, &pos, voiced ? (unsigned)(lag - LAG_MIN) : 0u, 7);
    for (int i = 0; i < ORDER; ++i)
        put_bits(bitstreamframe_output, &pos, quantize_k(k[i]), 5);
    return 0;
}

void DSPINI_DMR_Decoder_Init(void *decstate, int16_t sd)
{
    dec_state *s = (dec_state *)decstate;
    memset(s, 0, sizeof(*s));
    s->soft_decision = sd;
    s->seed = 0x2545F491u;
    golay_table();
}

static double next_noise(dec_state *s)
{
    s->seed = s->seed * 1664525u + 1013904223u;
    /* uniform in [-sqrt(3), sqrt(3)): unit variance */
    return ((s->seed >> 8) / 16777216.0 * 2.0 - 1.0) * 1.7320508;
}

int16_t DSPINI_DMR_Voc_Dec(void *decstate, const uint8_t *bitstreamframe_input, int16_t *speechframe_output)
{
    dec_state *s = (dec_state *)decstate;
    int pos = 0;
    unsigned gain = get_bits(bitstreamframe_input, &pos, 6);
    unsigned voiced = get_bits(bitstreamframe_input, &pos, 1);
    int lag = (int)get_bits(bitstreamframe_input, &pos, 7) + LAG_MIN;

    /* step-up: reflection coefficients to the direct form of A(z) */
    double a[ORDER + 1] = { 1.0 };
    double tmp[ORDER + 1];
    for (int i = 1; i <= ORDER; ++i)
    {
        double ki = dequantize_k(get_bits(bitstreamframe_input, &pos, 5));
        memcpy(tmp, a, sizeof(a));
        for (int j = 1; j < i; ++j)
            a[j] = tmp[j] + ki * tmp[i - j];
        a[i] = ki;
    }

    /* gain 0 is silence: it plays as faint comfort noise */
    double rms = gain == 0 ? 2.0 : pow(2.0, (gain - 0.5) / 4.0);

    double y[FRAME];
    double energy = 0;
    for (int n = 0; n < FRAME; ++n)
    {
        double e;
        if (voiced && gain != 0)
        {
            e = s->pulse_phase == 0 ? sqrt((double)lag) : 0.0;
            if (++s->pulse_phase >= lag)
                s->pulse_phase = 0;
        }
        else
        {
            e = next_noise(s);
        }
        double v = e;
        for (int i = 1; i <= ORDER; ++i)
            v -= a[i] * s->history[i - 1];
        memmove(s->history + 1, s->history, sizeof(double) * (ORDER - 1));
        s->history[0] = v;
        y[n] = v;
        energy += v * v;
    }

    double scale = energy > 0 ? rms / sqrt(energy / FRAME) : 0.0;
    for (int n = 0; n < FRAME; ++n)
        speechframe_output[n] = dspini_saturate((float)(y[n] * scale));
    return 0;
}

/* ---- error correction ---------------------------------------------------------------------- */

#define GOLAY_POLY 0xC75u /* x^11 + x^10 + x^6 + x^5 + x^4 + x^2 + 1 */

static uint32_t golay_syndrome(uint32_t word23)
{
    for (int i = 22; i >= 11; --i)
    {
        if (word23 & (1u << i))
            word23 ^= GOLAY_POLY << (i - 11);
    }
    return word23 & 0x7FFu;
}

static uint32_t golay23_encode(uint32_t data12)
{
    uint32_t shifted = (data12 & 0xFFFu) << 11;
    return shifted | golay_syndrome(shifted);
}

static uint32_t s_errorPatterns[2048];
static int s_tableReady;

/* The code is perfect: every syndrome belongs to exactly one error of weight 3 or less. */
static void golay_table(void)
{
    if (s_tableReady)
        return;
    for (int a = -1; a < 23; ++a)
        for (int b = a; b < 23; ++b)
            for (int c = b; c < 23; ++c)
            {
                if ((a >= 0 && a == b) || (b >= 0 && b == c))
                    continue;
                if (a < 0 && b < 0 && c < 0)
                    continue;
                uint32_t e = (a >= 0 ? 1u << a : 0) | (b >= 0 ? 1u << b : 0) | (c >= 0 ? 1u << c : 0);
                s_errorPatterns[golay_syndrome(e)] = e;
            }
    s_errorPatterns[0] = 0;
    s_tableReady = 1;
}

static uint32_t golay23_decode(uint32_t word23)
{
    golay_table();
    uint32_t corrected = word23 ^ s_errorPatterns[golay_syndrome(word23)];
    return (corrected >> 11) & 0xFFFu;
}

static unsigned parity(uint32_t v)
{
    unsigned p = 0;
    while (v)
    {
        p ^= v & 1u;
        v >>= 1;
    }
    return p;
}

int16_t DSPINI_DMR_FEC_Enc(void *encstate, const uint8_t *bitstreamframe_input, uint8_t *bitstreamframe_output)
{
    (void)encstate;
    int in = 0, out = 0;
    uint32_t a = get_bits(bitstreamframe_input, &in, 12);
    uint32_t b = get_bits(bitstreamframe_input, &in, 12);
    uint32_t ca = golay23_encode(a);
    put_bits(bitstreamframe_output, &out, ca, 23);
    put_bits(bitstreamframe_output, &out, parity(ca), 1);
    put_bits(bitstreamframe_output, &out, golay23_encode(b), 23);
    for (int i = 0; i < 25; ++i)
        bitstreamframe_output[out++] = bitstreamframe_input[in++] ? 1 : 0;
    return 0;
}

/* Corrects up to three bit errors in each Golay word; returns the number of corrected bits. */
int16_t DSPINI_DMR_FEC_Dec(void *decstate, const uint8_t *bitstreamframe_input, uint8_t *bitstreamframe_output)
{
    (void)decstate;
    int in = 0, out = 0;
    uint32_t wa = get_bits(bitstreamframe_input, &in, 23);
    in++; /* parity bit of the extended word */
    uint32_t wb = get_bits(bitstreamframe_input, &in, 23);
    uint32_t a = golay23_decode(wa);
    uint32_t b = golay23_decode(wb);
    int16_t errors = (int16_t)(__builtin_popcount(wa ^ golay23_encode(a)) + __builtin_popcount(wb ^ golay23_encode(b)));
    put_bits(bitstreamframe_output, &out, a, 12);
    put_bits(bitstreamframe_output, &out, b, 12);
    for (int i = 0; i < 25; ++i)
        bitstreamframe_output[out++] = bitstreamframe_input[in++] ? 1 : 0;
    return errors;
}
