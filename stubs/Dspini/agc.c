/* Stand-in for the vocoder device's native gain control library (agc): the exports GALVETIX.Audio.Dspini declares. */
#include "dspini_dsp.h"

void DSPINI_AGC_Init(void *state, int16_t mode, int16_t smooth)
{
    dspini_agc_init((dspini_agc_state *)state, mode, smooth);
}

/* Processes one frame of 160 samples in place. */
int16_t DSPINI_AGC(void *state, int16_t *speechframe)
{
    return dspini_agc_process((dspini_agc_state *)state, speechframe, 160);
}
