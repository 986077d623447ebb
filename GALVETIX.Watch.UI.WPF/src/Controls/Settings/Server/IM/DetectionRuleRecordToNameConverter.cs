/*
 * Turns a DetectionRuleRecord, bound as the first value of a multi-binding, into display text. A
 * record with a DefaultType gets a localized name from the resources. Any other record shows its
 * own Name. As a markup extension it hands out one shared static instance, so XAML can use it
 * inline without declaring a resource.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Globalization;
using System.Windows.Controls;
using System.Text;

using GALVETIX.Watch.Objects.IM.Detection;
using GALVETIX.Watch.UI.WPF.Properties;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM
{
    public class DetectionRuleRecordToNameConverter : MarkupExtension, IMultiValueConverter
    {
        private static DetectionRuleRecordToNameConverter converter = new DetectionRuleRecordToNameConverter();

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return converter;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Binding.DoNothing leaves the target's current value in place when there is nothing
            // to convert.
            if (values == null || values.Length < 1)
                return Binding.DoNothing;

            // 1 - rule record
            var recordObj = values[0] as DetectionRuleRecord;
            if (recordObj == null)
                return Binding.DoNothing;

            object result;
            var defaultName = recordObj.DefaultType;
            if (defaultName != null)
            {
                try
                {
                    // The resource key is built from the enum value's name: a value named Foo
                    // gives "Enum_DefaultDetectionRuleType_Foo". If the cast or the lookup throws,
                    // the target keeps its value.
                    var type = (DefaultDetectionRuleType)recordObj.DefaultType;
                    result = Resources.ResourceManager.GetString(string.Format("Enum_DefaultDetectionRuleType_{0}", type));    
                }
                catch
                {
                    result = Binding.DoNothing;
                }
            }
            else
            {
                result = recordObj.Name;
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Wraps the value unchanged in a one-element array.
            return new object[] { value };
        }
    }
}
