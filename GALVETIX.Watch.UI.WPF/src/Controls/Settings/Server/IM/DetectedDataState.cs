/*
 * Holds one watch event type together with a checked flag; the constructor sets both, and either
 * can be changed afterward.
 */
using GALVETIX.Watch.Objects;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM
{
    public class DetectedDataState
    {
        public WatchEventType DetectionState { get; set; }
        public bool IsChecked { get; set; }

        public DetectedDataState(WatchEventType state, bool isChecked)
        {
            DetectionState = state;
            IsChecked = isChecked;
        }
    }
}
