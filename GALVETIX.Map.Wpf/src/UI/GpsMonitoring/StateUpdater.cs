/*
 * Queues deferred updates of objects and runs them in batches on the UI dispatcher once per
 * second. ScheduleUpdate adds to a shared list under a lock. A thread-pool timer takes all pending
 * entries at once, runs each one on the dispatcher thread and then calls the refresh action set by
 * SetRefresh. The timer is paused while a batch is taken and handed on, and restarted with the
 * full interval afterwards.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Threading;
using GALVETIX.Common.Helpers.UIHelpers;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
    /// <summary>
    /// Вспомогательный класс для обновления структуры, когда данные о движении объекта не пришли, 
    /// но время возвращения этих данных уже наступило.
    /// </summary>
    internal static class StateUpdater
    {
        /// <summary>
        /// Interval in milliseconds, used both as the first delay and as the period.
        /// </summary>
        const int UPDATE_INTERVAL = 1000;
        static Timer s_timer;
        static List<IUpdater> s_schedule;
        static Action m_refresh;

        static StateUpdater()
        {
            s_schedule = new List<IUpdater>();
            // Starts with the static constructor, on first use of the class, and keeps firing for
            // the life of the process.
            s_timer = new Timer(TimerCallback, null, UPDATE_INTERVAL, UPDATE_INTERVAL);
        }

        /// <summary>
        /// Устанавливает метод для обновления и перерисовки
        /// </summary>
        /// <param name="refresh"></param>
        public static void SetRefresh(Action refresh)
        {
            // The same action runs after every batch, so it must be set before updates are
            // scheduled.
            m_refresh = refresh;
        }

        /// <summary>
        /// Планирует обновление
        /// </summary>
        public static void ScheduleUpdate<T>(T obj, Action<T> update)
        {
            // Scheduling the same object twice adds two entries, and both run in the next batch.
            lock (s_schedule)
                s_schedule.Add(new Updater<T>(obj, update));
        }

        static void TimerCallback(object state)
        {
            // Ticks with nothing queued return at once without touching the timer.
            if (s_schedule.Count > 0)
            {
                s_timer.Change(Timeout.Infinite, Timeout.Infinite);
                IUpdater[] arr;
                // Copies and clears the list under one lock, so an entry added meanwhile either
                // joins this batch or waits for the next; none is lost or run twice.
                lock (s_schedule)
                {
                    arr = new IUpdater[s_schedule.Count];
                    s_schedule.CopyTo(arr);
                    s_schedule.Clear();
                }
                // Updates run in the order they were scheduled, at Send priority, followed by one
                // refresh for the whole batch.
                SyncContextExtensions.InvokeInDispatcherThread(() =>
                {
                    foreach (IUpdater u in arr)
                        u.Update();
                    m_refresh();
                }, DispatcherPriority.Send);
                s_timer.Change(UPDATE_INTERVAL, UPDATE_INTERVAL);
            }
        }

        /// <summary>
        /// Stores an object with its update so entries of different types can share one list.
        /// </summary>
        class Updater<T> : IUpdater
        {
            T m_obj;
            Action<T> m_update;

            public Updater(T obj, Action<T> update)
            {
                m_obj = obj;
                m_update = update;
            }

            public void Update()
            {
                try
                {
                    m_update(m_obj);
                }
                catch (Exception e)
                {
                    // A failing update is logged and does not stop the others in its batch.
                    GALVETIX.Logger.Settings.Logger.WriteLog(e);
                }
            }
        }

        interface IUpdater
        {
            void Update();
        }
    }
}
