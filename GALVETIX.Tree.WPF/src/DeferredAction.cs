/*
 * Runs an action once on the WPF UI thread after a delay, using a threading timer; calling Defer
 * again before it fires restarts the countdown.
 */
using System;
using System.Threading;
using System.Windows;
using Application = System.Windows.Application;

namespace GALVETIX.Tree.WPF
{
    internal class DeferredAction : IDisposable
    {
        private Timer m_timer;

        public static DeferredAction Create(Action action)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            return new DeferredAction(action);
        }

        private DeferredAction(Action action)
        {
            this.m_timer = new Timer(delegate (object _)
            {
                // Invoke blocks the timer thread until the action finishes on the dispatcher, and
                // Application.Current must exist at that time.
                Application.Current.Dispatcher.Invoke(action);
            });
        }

        public void Defer(TimeSpan delay)
        {
            // A period of -1 ms turns off repeating.
            this.m_timer.Change(delay, TimeSpan.FromMilliseconds(-1.0));
        }

        public void Dispose()
        {
            if (this.m_timer != null)
            {
                this.m_timer.Dispose();
                this.m_timer = null;
            }
        }
    }
}
