/*
 * Central factory for background work and timers, plus a process-wide clock, with an optional
 * registry of which managed threads are running which named job. CreateTask, StartTask,
 * QueueUserWorkItem and CreateTimer all wrap the caller's delegate the same way. When TraceMode is
 * on they capture the creating stack and register the executing thread under its managed id before
 * the delegate runs. Any exception the delegate throws is swallowed, and the entry is removed in
 * finally. The registry, m_threads, is guarded by m_syncRoot and emptied whenever TraceMode
 * changes, so a switch mid-run drops entries for work already in flight.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Text;

namespace GALVETIX.Shared.Common
{
    /// <summary>
    /// 线程管理
    /// </summary>
    public static class ThreadManager
    {
        static ThreadManager()
        {
            // Field initialisers run before this body, so the stopwatch exists here, and SyncTime
            // counts from the first use of ThreadManager.
            m_syncTimer.Start();
        }

        #region 线程跟踪

        private static bool s_traceMode = false;

        /// <summary>
        /// 获取或者设置线程追踪模式
        /// </summary>
        public static bool TraceMode
        {
            get { return s_traceMode; }
            set
            {
                // Only a real change clears the registry; setting the same value again leaves
                // existing entries alone.
                if (s_traceMode != value)
                {
                    s_traceMode = value;
                    lock (m_syncRoot)
                        m_threads.Clear();
                }
            }
        }

        #endregion
        #region 线程用程序睡眠线程

        static ManualResetEvent m_sleepEvent = new ManualResetEvent(false);

        /// <summary>
        /// 线程睡眠线程
        /// </summary>
        /// <param name="milliseconds"></param>
        public static void Sleep(int milliseconds)
        {
            // m_sleepEvent is private and never set anywhere in this class, so WaitOne always runs
            // to its timeout and works as a sleep; zero or negative returns at once instead of
            // yielding the way Thread.Sleep(0) does.
            if (milliseconds > 0)
                m_sleepEvent.WaitOne(milliseconds);
        }

        /// <summary>
        /// 线程用程序睡眠线程
        /// </summary>
        /// <param name="timeout"></param>
        public static void Sleep(TimeSpan timeout)
        {
            // Same event wait as the millisecond overload; TimeSpan.Zero or a negative span
            // returns immediately.
            if (timeout > TimeSpan.Zero)
                m_sleepEvent.WaitOne(timeout);
        }

        #endregion
        #region 获取当前程序的同步时间

        private static Stopwatch m_syncTimer = new Stopwatch();
        /// <summary>
        /// 获取当前程序的同步时间
        /// </summary>
        /// <remarks>应用于日志记录，作为相对时间记录事件。</remarks>
        public static TimeSpan SyncTime
        {
            get { return m_syncTimer.Elapsed; }
        }



        #endregion
        #region Task 管理

        /// <summary>
        /// 创建一个线程（必须手工Start）
        /// </summary>
        /// <param name="name"></param>
        /// <param name="method"></param>
        public static System.Threading.Tasks.Task CreateTask(string name, Action method)
        {
            System.Diagnostics.StackTrace createTrace = null;
            // The stack is captured on the calling thread at creation time, so it records who
            // created the job rather than the frames of the thread that later runs it.
            if (s_traceMode)
            {
                try { createTrace = new StackTrace(); }
                catch { }
            }

            // Created but not started; LongRunning asks the scheduler for a dedicated thread, and
            // because exceptions are caught inside, the task finishes as completed rather than
            // faulted even when method throws.
            var task = new System.Threading.Tasks.Task(() =>
            {
                traceThreadStart(ThreadType.Thread, name, createTrace);
                try
                {
                    method();
                }
                catch { }
                finally
                {
                    traceThreadStop();
                }
            }, System.Threading.Tasks.TaskCreationOptions.LongRunning);

            return task;
        }

        /// <summary>
        /// 创建并启动一个线程
        /// </summary>
        /// <param name="name"></param>
        /// <param name="method"></param>
        public static System.Threading.Tasks.Task StartTask(string name, Action method)
        {
            // Starts the task built by CreateTask, so it carries the same tracing and exception
            // handling.
            var task = CreateTask(name, method);
            task.Start();
            return task;
        }

        /// <summary>
        /// 通过ThreadPool启动一个线程处理事件（性能不够时，调用这个）
        /// </summary>
        /// <param name="name"></param>
        /// <param name="method"></param>
        public static void QueueUserWorkItem(string name, Action method)
        {
            System.Diagnostics.StackTrace createTrace = null;
            if (s_traceMode)
            {
                try { createTrace = new StackTrace(); }
                catch { }
            }

            // Uses the default task options instead of LongRunning and is started with Task.Start
            // on the current scheduler; the task is not returned, so callers cannot wait on it or
            // see its outcome.
            var task = new System.Threading.Tasks.Task(new Action(() =>
            {
                traceThreadStart(ThreadType.ThreadPool, name, createTrace);
                try
                {
                    method();
                }
                catch
                {
                }
                finally
                {
                    traceThreadStop();
                }
            }));
            task.Start();
        }
        #endregion

        #region CreateTimer / Queue

        /// <summary>
        /// 创建一个计时器
        /// </summary>
        public static Timer CreateTimer(string name, Action method)
        {
            System.Diagnostics.StackTrace createTrace = null;
            if (s_traceMode)
            {
                try { createTrace = new StackTrace(); }
                catch { }
            }

            // Returns a stopped timer: the caller sets Interval, default 100 ms, and AutoReset,
            // then calls Start; the state argument is ignored.
            return new Timer(state =>
            {
                // The mode is read at each tick, so a timer created with tracing off registers its
                // ticks once TraceMode is turned on, with a null creation stack.
                if (s_traceMode)
                    traceThreadStart(ThreadType.Timer, name, createTrace);
                try
                {
                    method();
                }
                catch
                {
                }
                finally
                {
                    if (s_traceMode)
                        traceThreadStop();
                }
            });
        }

        /// <summary>
        /// 扩展OS的Timer，更多的功能
        /// </summary>
        public class Timer : IDisposable
        {
            System.Threading.Timer m_timer;
            bool m_autoReset = true;
            int m_interval = 100;

            /// <summary>
            /// 构造函数
            /// </summary>
            /// <param name="callback"></param>
            public Timer(TimerCallback callback)
            {
                // Infinite due time and period keep the callback from firing until Start is
                // called.
                m_timer = new System.Threading.Timer(callback, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }

            /// <summary>
            /// 是否重复计时
            /// </summary>
            public bool AutoReset
            {
                get { return m_autoReset; }
                set { m_autoReset = value; }
            }

            /// <summary>
            /// 获取或设置计时器的间隔毫秒数
            /// </summary>
            public int Interval
            {
                get { return m_interval; }
                set { m_interval = value; }
            }

            /// <summary>
            /// 开始计时
            /// </summary>
            public void Start()
            {
                // The due time and the period both come from Interval; with Interval 500 and
                // AutoReset false the callback fires once after 500 ms, and changing Interval
                // later has no effect until Start is called again.
                m_timer.Change(m_interval, m_autoReset ? m_interval : Timeout.Infinite);
            }

            /// <summary>
            /// 停止计时
            /// </summary>
            public void Stop()
            {
                // Both values set to Infinite halt further callbacks while keeping the timer
                // reusable by a later Start.
                m_timer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }

            public void Dispose()
            {
                // Releases the underlying timer, after which Start and Stop can no longer be used.
                m_timer.Dispose();
            }
        }



        /// <summary>
        /// Fixed record of one traced job: its kind, the name given at creation, the thread running
        /// it and the stack captured when it was created.
        /// </summary>
        class ThreadTrace
        {
            public ThreadTrace(ThreadType type, string name, Thread thread, StackTrace createStack)
            {
                m_type = type;
                m_name = name;
                m_thread = thread;
                m_createStack = createStack;
            }

            ThreadType m_type;
            public ThreadType Type { get { return m_type; } }
            /// <summary>
            /// The three known kinds map to fixed text; any other value falls back to the enum's
            /// ToString.
            /// </summary>
            public string TypeStr
            {
                get
                {
                    switch (m_type)
                    {
                        case ThreadType.Thread:
                            return "Thread";
                        case ThreadType.ThreadPool:
                            return "ThreadPool";
                        case ThreadType.Timer:
                            return "Timer";
                        default:
                            return m_type.ToString();
                    }
                }
            }


            string m_name;
            public string Name { get { return m_name; } }

            Thread m_thread;
            public Thread Thread
            {
                get { return m_thread; }
            }

            StackTrace m_createStack;
            public StackTrace CreateStack { get { return m_createStack; } }
        }

        enum ThreadType
        {
            Thread,
            ThreadPool,
            Timer,
        }

        /// <summary>
        /// Keyed by ManagedThreadId, so it holds at most one entry per running thread.
        /// </summary>
        static Dictionary<int, ThreadTrace> m_threads = new Dictionary<int, ThreadTrace>();

        static object m_syncRoot = new object();


        static void dumpStack(System.Text.StringBuilder sb, System.Diagnostics.StackTrace stackTrace)
        {
            if (stackTrace == null)
                return;

            for (int i = 0; i < stackTrace.FrameCount; i++)
            {
                var frame = stackTrace.GetFrame(i);
                if (frame == null)
                    continue;

                var method = frame.GetMethod();
                if (method == null)
                    continue;

                sb.AppendLine("\t" + method.ReflectedType.FullName + "." + method.Name);
            }
        }

        static void traceThreadStart(ThreadType type, string name, System.Diagnostics.StackTrace trace)
        {
            if (s_traceMode)
            {
                try
                {
                    // Add throws when this thread id is already registered; the catch swallows
                    // that, so the existing entry stays and the new job goes unrecorded.
                    lock (m_syncRoot)
                        m_threads.Add(Thread.CurrentThread.ManagedThreadId, new ThreadTrace(type, name, Thread.CurrentThread, trace));
                }
                catch { }
            }
        }

        static void traceThreadStop()
        {
            if (s_traceMode)
            {
                try
                {
                    // Removing by the current thread's id is a no-op when the entry was already
                    // dropped by a TraceMode change.
                    lock (m_syncRoot)
                        m_threads.Remove(Thread.CurrentThread.ManagedThreadId);

                }
                catch { }
            }
        }
        #endregion

    }
}
