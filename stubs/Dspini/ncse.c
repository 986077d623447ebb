/* Stand-in for the vocoder device's native noise suppression library (ncse): the exports GALVETIX.Audio.Dspini declares. */
#include "dspini_dsp.h"

void DSPINI_NCSE_Init(void *state)
{
    dspini_ncse_init((dspini_ncse_state *)state);
}

/* Processes one frame of 80 samples. */
int16_t DSPINI_NCSE_Process(void *state, const int16_t *speechframe_input, int16_t *speechframe_output)
{
    return dspini_ncse_process((dspini_ncse_state *)state, speechframe_input, speechframe_output, 80);
}
