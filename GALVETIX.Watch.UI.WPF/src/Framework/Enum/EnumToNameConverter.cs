/*
 * Converts an enum value into display text. It prefers the Description of a
 * LocalizableDescriptionAttribute on the value's field and falls back to the value's name. Default
 * offers one shared instance for code, while ProvideValue lets XAML create its own inline.
 */
using System;
using System.Windows.Data;
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using System.Windows.Markup;
using System.ComponentModel;

namespace GALVETIX.Watch.UI.WPF.Framework.Enum
{
    [ValueConversion(typeof(object), typeof(string))]
    public class EnumToNameConverter : MarkupExtension, IValueConverter
    {
        private static EnumToNameConverter s_instance;
        /// <summary>
        /// Статичный метод получения дефолтного экземпляра конвертера
        /// </summary>
        public static EnumToNameConverter Default
        {
            // The shared instance is created on first access, without locking.
            get
            {
                if (s_instance == null)
                    s_instance = new EnumToNameConverter();
                return s_instance;
            }
        }

        /// <summary>
        /// Метод конвертации значения перечисления в его описание
        /// </summary>
        /// <param name="value">Значение перечисления</param>
        /// <param name="targetType">string</param>
        /// <param name="culture">Региональные настройки</param>
        /// <returns>Описание или имя значения</returns>  
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                // The field is found by the value's ToString. A combined flags value such as
                // "Read, Write", or an undefined number, therefore matches no field and yields an
                // empty string, as null does.
                var field = value.GetType().GetField(value.ToString());
                if (field != null)
                {
                    var ats = (LocalizableDescriptionAttribute[])field.GetCustomAttributes(typeof(LocalizableDescriptionAttribute), false);
                    // Only the first attribute is read. An empty or null Description falls back to
                    // the member name.
                    if (ats.Length == 0 || string.IsNullOrEmpty(ats[0].Description))
                        return value.ToString();
                    else
                        return ats[0].Description;
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
