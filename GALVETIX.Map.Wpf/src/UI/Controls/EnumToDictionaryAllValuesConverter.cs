/*
 * Expands a single enum value into a dictionary of every entry from EnumWrapper.GetFullList, keyed
 * by enum value with its display text, so binding one member lists all the choices of its type. It
 * works one way only, since ConvertBack throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Map.Wpf.UI.Controls
{
    /// <summary>
    /// конвертер для привязки списка перечислений к ItemsSource компонента, который не поддерживает dataTemplate
    /// пример: LocationListbox.ItemsSource="{Binding Source={x:Type c:ProtocolsEnum.TCP}, Converter={StaticResource ProtocolsEnumConvertor}}"
    /// </summary>
    
    [ValueConversion(typeof(Enum), typeof(Dictionary<object, string>))]
    public class EnumToDictionaryAllValuesConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Dictionary<Enum, string> dic = new Dictionary<Enum, string>();
            
            if (value == null)
                return dic;
            
            // A non-null value that is not an Enum makes this cast throw InvalidCastException;
            // null gives the empty dictionary above.
            var item = (Enum)value;
            
            EnumWrapper wrapper = new EnumWrapper(item);

            foreach (var enumItemWrapper in wrapper.GetFullList())
                dic.Add(enumItemWrapper.Value, enumItemWrapper.ToString());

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
