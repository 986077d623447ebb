/*
 * Audio codec choices stored as ushort: PCM_8k_16 is 0 and PCM_8k_8 is 1.
 */
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent
{
    public enum AudioCodecValues : ushort
    {
        PCM_8k_16 = 0,
        PCM_8k_8 = 1,
    }
}
