using System.Threading.Tasks;

using GALVETIX.Time;

namespace GALVETIX.Map.Wpf.GpsMonitoring.MapWidget.Map2D
{
    /// <summary>
    /// Класс элемента плановой задачи MapScheduler
    /// </summary>
    public class MapSchedulerTask : Task
    {
        #region : Fields :
        #region : Time :
        private System.TimeSpan m_duration;
        #endregion

        #region : Task :
        private DateTimeEx m_executeTime;
        #endregion
        #endregion

        #region : Конструкторы :
        /// <summary>
        /// Конструктор класса элемента плановой задачи MapScheduler
        /// </summary>
        /// <param name="action">Плановая задача</param>
        /// <param name="duration">Период через который происходит выполнение плановой задачи</param>
        public MapSchedulerTask(System.Action action, System.TimeSpan duration) : base(action)
        {
            // ExecuteTime is fixed once, at construction, as now plus duration: created at
            // 12:00:00 with 5 minutes, it is 12:05:00. The Task constructor does not start the
            // action.
            m_executeTime = DateTimeEx.Now + duration;
            // Duration is kept apart from ExecuteTime, and this class never recomputes ExecuteTime
            // from it.
            m_duration = duration;
        }
        #endregion

        #region : Свойства :
        /// <summary>
        /// Получить время выполнения задачи
        /// </summary>
        public DateTimeEx ExecuteTime
        {
            get
            {
                return m_executeTime;
            }
        }

        /// <summary>
        /// Получить период через который происходит выполнение плановой задачи
        /// </summary>
        public System.TimeSpan Duration
        {
            get
            {
                return m_duration;
            }
        }
        #endregion
    }
}
