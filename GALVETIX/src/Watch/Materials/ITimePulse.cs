/*
 * Declares a pulse with beginning and ending fronts, an ended flag, change notifications and an
 * amplitude query over a level range.
 */
using System.ComponentModel;

namespace GALVETIX.Watch.Materials
{
    public interface ITimePulse : INotifyPropertyChanged
    {
        Front Begin { get; }
        Front End { get; }
        bool IsEnded { get; }
        double GetAmplitude(double minLevel, double maxLevel);
    }
}
