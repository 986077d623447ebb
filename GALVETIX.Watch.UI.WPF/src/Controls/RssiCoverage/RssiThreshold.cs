using GALVETIX.Watch.UI.WPF.Properties;
using System.Windows.Data;
using Resources = GALVETIX.Watch.UI.WPF.Properties.Resources;

namespace GALVETIX.Watch.UI.WPF.Controls.RssiCoverage
{
    /// <summary>
    /// Раздичные пороги уровней RSSI для построения покрытия.
    /// Declared best to worst, giving underlying values 0 to 4.
    /// </summary>
    public enum RssiThresholdEnum
    {
        /// <summary> Отличный. </summary>
        VeryGood,
        /// <summary> Хороший. </summary>
        Good,
        /// <summary> Удовлетворительный. </summary>
        Satisfactory,
        /// <summary> Плохой. </summary>
        Poor,
        /// <summary> Очень плохой. </summary>
        Bad
    }

    /// <summary>
    /// Класс пороговых настроек RSSI. Для перевода в человеко-читаемый вид.
    /// </summary>
    public class RssiThreshold
    {
        /// <summary>
        /// Значение 'Уровень RSSI' в дБм.
        /// </summary>
        public decimal DecimalValue { get; set; }

        /// <summary>
        /// Порог RSSI.
        /// </summary>
        public RssiThresholdEnum Value { get; set; }

        /// <summary>
        /// Человеко-читаемый вид.
        /// </summary>
        public string Description
        {
            // Computed on every read, so a change to Value shows at once; an enum value outside
            // the five named ones gives null.
            get { return GetDescription(Value); }
        }

        /// <summary>
        /// Человеко-читаемый вид со связыванием с ресурсами.
        /// </summary>
        public Binding DescriptionBinding
        {
            // Each read builds a new Binding object, so the result is not cached and not shared
            // between targets.
            get { return GetDescriptionBinding(Value); }
        }

        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="value">Порог RSSI.</param>
        /// <param name="decimalValue">Значение пограничного RSSI.</param>
        public RssiThreshold(RssiThresholdEnum value, decimal decimalValue)
        {
            Value = value;
            DecimalValue = decimalValue;
        }

        /// <summary>
        /// Конструктор копирования.
        /// </summary>
        public RssiThreshold(RssiThreshold source)
        {
            // Copies both fields, so the copy can be changed without touching the source
            // threshold.
            DecimalValue = source.DecimalValue;
            Value = source.Value;
        }

        /// <summary>
        /// Перевод значения в человеко-читаемый вид.
        /// </summary>
        /// <param name="value">Значение порога RSSI.</param>
        /// <returns>Перевод.</returns>
        public static Binding GetDescriptionBinding(RssiThresholdEnum value)
        {
            // Unlike GetDescription, this returns a Binding to the resource rather than a fixed
            // string, so text bound through it can change when the resources change.
            switch (value)
            {
                case RssiThresholdEnum.VeryGood:           return new Properties.Bindings.RssiLevel_VeryGood().ProvideBinding();
                case RssiThresholdEnum.Good:               return new Properties.Bindings.RssiLevel_Good().ProvideBinding();
                case RssiThresholdEnum.Satisfactory:       return new Properties.Bindings.RssiLevel_Satisfactory().ProvideBinding();
                case RssiThresholdEnum.Poor:               return new Properties.Bindings.RssiLevel_Poor().ProvideBinding();
                case RssiThresholdEnum.Bad:                return new Properties.Bindings.RssiLevel_Bad().ProvideBinding();
                // An undefined enum value, for example a cast integer, falls through to null
                // rather than throwing.
                default:                                   return null;
            }
        }

        /// <summary>
        /// Перевод значения в человеко-читаемый вид.
        /// </summary>
        /// <param name="value">Значение порога RSSI.</param>
        /// <returns>Перевод.</returns>
        public static string GetDescription(RssiThresholdEnum value)
        {
            // Returns the resource string as it is at the moment of the call; later changes to the
            // resources do not reach a string already returned.
            switch (value)
            {
                case RssiThresholdEnum.VeryGood:         return Resources.Instance.RssiLevel_VeryGood;
                case RssiThresholdEnum.Good:             return Resources.Instance.RssiLevel_Good;
                case RssiThresholdEnum.Satisfactory:     return Resources.Instance.RssiLevel_Satisfactory;
                case RssiThresholdEnum.Poor:             return Resources.Instance.RssiLevel_Poor;
                case RssiThresholdEnum.Bad:              return Resources.Instance.RssiLevel_Bad;
                // An undefined enum value gives null, so callers that format the text must allow
                // for null.
                default:                                 return null;
            }
        }
    }
}
