/*
 * Runs an action on the WPF application's dispatcher after a delay that can be restarted. The
 * timer is created stopped, and each Defer call schedules or reschedules it. Repeated calls within
 * the delay therefore push the run later, so only the last delay counts.
 */
using System;
using System.Threading;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Framework {

    public class DeferredAction : IDisposable {
        private Timer m_timer;

        public static DeferredAction Create(Action action) {
            if (action == null) {
                throw new ArgumentNullException("action");
            }

            return new DeferredAction(action);
        }

        private DeferredAction(Action action) {
            m_timer = new Timer(o => {
                Application.Current.Dispatcher.Invoke(action);
            });
        }

        public void Defer(TimeSpan delay) {
            // A period of -1 ms means the timer fires once. Calling Change again replaces any
            // pending due time.
            m_timer.Change(delay, TimeSpan.FromMilliseconds(-1));
        }

        public void Dispose() {
            if (m_timer != null) {
                m_timer.Dispose();
                m_timer = null;
            }
        }
    }
}
