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
                    throw;
                }
                // One retry after a second covers a clipboard that is briefly held open by another
                // process.
                try {
                    Thread.Sleep(1000);
                    Work();
                } catch {
                    // If the retry also fails, the first failure is rethrown, and being unhandled
                    // on this thread ends the process.
                    throw ex;
                }
            } finally {
                _complete.Set();
            }
        }
    }
}
