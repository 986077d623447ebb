/*
 * Checks LockManager's timed locking against another thread, and its reentrant, dispose-once
 * release on one thread. Monitor.IsEntered shows that the lock is the object's own monitor.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Lock;
using Xunit;

namespace GALVETIX.Tests.Base
{
    public class LockManagerTests
    {
        [Fact]
        public void LockHeldElsewhere_TimesOut_AndIsFreeAfterDispose()
        {
            var sync = new object();
            var taken = new ManualResetEventSlim();
            var release = new ManualResetEventSlim();
            // Two events order the threads: taken makes sure the lock is held before the timed
            // attempt, and release lets the holder exit only after that attempt has failed.
            var holder = Task.Run(() =>
            {
                using (LockManager.Lock(sync))
                {
                    taken.Set();
                    release.Wait();
                }
            });
            taken.Wait();

            // Against a held lock, a 50 ms wait throws TimeoutException, and its message carries
            // the name passed in.
            var e = Assert.Throws<TimeoutException>(() => LockManager.Lock(sync, TimeSpan.FromMilliseconds(50), "test lock"));
            Assert.Contains("test lock", e.Message);

            release.Set();
            // The holder is waited for so that the lock is really free before it is taken again.
            holder.Wait();
            using (LockManager.Lock(sync, TimeSpan.FromSeconds(5), "test lock"))
            {
                Assert.True(Monitor.IsEntered(sync));
            }
            Assert.False(Monitor.IsEntered(sync));
        }

        [Fact]
        public void DisposeTwice_FreesOnce()
        {
            var sync = new object();
            // The same thread takes the lock twice, and the monitor counts both holds.
            LockManager.LockItem outer = LockManager.Lock(sync);
            LockManager.LockItem inner = LockManager.Lock(sync);

            inner.Dispose();
            // The second Dispose of the same item must not exit again; otherwise the outer hold
            // would be lost and the next assert would fail.
            inner.Dispose();

            Assert.True(Monitor.IsEntered(sync));
            outer.Dispose();
            Assert.False(Monitor.IsEntered(sync));
        }
    }
}
