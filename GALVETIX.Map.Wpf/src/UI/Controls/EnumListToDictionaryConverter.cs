/*
 * Converts a collection of enum values into a dictionary that maps each value to its EnumWrapper
 * display text, for binding as ItemsSource. It works one way only, since ConvertBack throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Map.Wpf.UI.Controls
{
    /// <summary>
    /// конвертер для привязки списка перечислений к ItemsSource компонента, который не поддерживает dataTemplate
    /// пример: LocationListbox.ItemsSource="{Binding Source={x:Type c:ProtocolsEnum}, Converter={StaticResource ProtocolsEnumConvertor}}"
    /// </summary>

    [ValueConversion(typeof(Array), typeof(Dictionary<object, string>))]
    public class EnumListToDictionaryConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Dictionary<Enum, string> dic = new Dictionary<Enum, string>();
            IEnumerable list = value as IEnumerable;

            // A value that is not IEnumerable gives an empty dictionary rather than null.
            if (list == null)
                return dic;

            foreach (object item in list)
            {
                // Non-enum items are skipped; a value listed twice makes Dictionary.Add throw
                // ArgumentException, so the source list must hold distinct values.
                if (item is Enum)
                {
                    EnumWrapper wrapper = new EnumWrapper((Enum)item);
                    dic.Add(wrapper.Value, wrapper.ToString());
                }
            }
            
            return dic;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException(this.GetType().ToString() + " : The method 'ConvertBack' is not implemented.");
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
