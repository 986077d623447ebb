using System;
using System.Threading;

namespace GALVETIX.Watch.UI.WPF.Helpers {
    public abstract class StaHelper {
        private readonly ManualResetEvent _complete = new ManualResetEvent(false);
        public bool DontRetryWorkOnFailed { get; set; }

        protected abstract void Work();
        public void Go() {
            // A background thread does not keep the process alive; Go returns at once without
            // waiting.
            var t = new Thread(DoWork) { IsBackground = true };
            // The apartment state must be set before Start, or the call throws.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        private void DoWork() {
            try {
                _complete.Reset();
                Work();
            } catch (Exception ex) {
                if (DontRetryWorkOnFailed) {
                    Settings.Logger.WriteLog(ex);
                    return;
                }
                // One retry after a second covers a clipboard that is briefly held open by another
                // process.
                try {
                    Thread.Sleep(1000);
                    Work();
                } catch (Exception retryEx) {
                    // If the retry also fails, the failure is logged and dropped here, since an
                    // unhandled exception on this thread would end the process.
                    Settings.Logger.WriteLog(retryEx);
                }
            } finally {
                _complete.Set();
            }
        }
    }
}
