using System.Collections.Generic;

namespace GALVETIX.Watch.UI.WPF.Controls.RssiCoverage
{
    /// <summary>
    /// Класс обеспечивается инкапсуляцию работы с порогами RSSI для покрытия.
    /// </summary>
    public class RssiThresholdManager
    {
        /// <summary>
        /// Created lazily with no lock, so two threads calling GetInstance at the same time could
        /// each build an instance.
        /// </summary>
        private static RssiThresholdManager instance;

        /// <summary>
        /// Минимальное значение RSSI.
        /// </summary>
        public static decimal MinValue = decimal.MinValue;

        /// <summary>
        /// Список порогов RSSI.
        /// </summary>
        private readonly List<RssiThreshold> m_rssiThresholds;

        /// <summary>
        /// Закрытый конструктор.
        /// </summary>
        private RssiThresholdManager()
        {
            // The list is built once, when the single instance is constructed, and every caller of
            // RssiThresholds shares this same list object.
            m_rssiThresholds = GetDefaultRssiThresholds();
        }

        /// <summary>
        /// Получить указатель на экземпляр класса.
        /// </summary>
        public static RssiThresholdManager GetInstance()
        {
            if (instance == null)
            {
                instance = new RssiThresholdManager();
            }

            return instance;
        }


        /// <summary>
        /// Отсортированный по убыванию список.
        /// </summary>
        public List<RssiThreshold> RssiThresholds
        {
            get
            {
                // Sorts the shared list in place on every read, strongest first: -68, -90, -102,
                // -110, then MinValue. Callers get the live list, not a copy.
                m_rssiThresholds.Sort((p1, p2) => p2.DecimalValue.CompareTo(p1.DecimalValue));
                return m_rssiThresholds;
            }
        }

        /// <summary>
        /// Получить список по умолчанию на порогов RSSI.
        /// </summary>
        public List<RssiThreshold> GetDefaultRssiThresholds()
        {
            // Each entry is the lowest dBm for its level; Bad uses decimal.MinValue so that any
            // reading falls into some level.
            var list = new List<RssiThreshold>
                {
                    new RssiThreshold(RssiThresholdEnum.VeryGood, -68),
                    new RssiThreshold(RssiThresholdEnum.Good, -90),
                    new RssiThreshold(RssiThresholdEnum.Satisfactory, -102),
                    new RssiThreshold(RssiThresholdEnum.Poor, -110),
                    new RssiThreshold(RssiThresholdEnum.Bad, MinValue)
                };

            // Sorts by enum value in descending order, Bad first, which is the reverse of the dBm
            // order the RssiThresholds getter later applies.
            list.Sort((p1, p2) => p2.Value.CompareTo(p1.Value));

            return list;
        }
    }
}
