/*
 * Turns a label and three name-to-size dictionaries from a multi-binding into a list of anonymous
 * row objects, one per key found in all three dictionaries. Each row holds the total, audit and
 * overall sizes, a business size derived from them, and the label with tabs removed. Input of any
 * other shape yields UnsetValue.
 */
namespace GALVETIX.Watch.UI.WPF.Converters {
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Markup;
    using GALVETIX.Common.WPF.Controls.Converters;

    /// <summary>
    /// ProvideValue returns the instance itself, so the converter can be written inline in XAML
    /// markup.
    /// </summary>
    public class DatabaseSizeConverter : MarkupExtension, IMultiValueConverter {
        public override Object ProvideValue(IServiceProvider serviceProvider) => this;

        public Object Convert(Object[] values, Type targetType, Object parameter, CultureInfo culture) {

            List<Object> list = new List<Object>();
            // Expected order: label, total sizes, audit sizes, overall sizes. Anything else yields
            // UnsetValue, so the binding falls back to its fallback value.
            if (values != null && values.Length == 4 && values[0] is string) {
                String lbl = (string)values[0];

                if (values[1] is Dictionary<String, Double>) {
                    Dictionary<String, Double> total = (Dictionary<String, Double>)values[1];

                    if (values[2] is Dictionary<String, Double>) {
                        Dictionary<String, Double> audit = (Dictionary<String, Double>)values[2];

                        if (values[3] is Dictionary<String, Double>) {
                            // BusinessSize below is total minus audit, so a key with total 10.5
                            // and audit 2.5 gets BusinessSize 8.
                            Dictionary<String, Double> overall = (Dictionary<String, Double>)values[3];

                            // Only keys present in all three dictionaries produce a row; a key
                            // missing from any of them is silently dropped.
                            foreach (var key in (total.Keys.Intersect(audit.Keys)).Intersect(overall.Keys))
                                list.Add(new {
                                    Name = key,
                                    BusinessSize = total[key] - audit[key],
                                    AuditSize = audit[key],
                                    TotalSize = total[key],
                                    OverallSize = overall[key],
                                    Label = lbl.Replace("\t", "")
                                });

                            // When no key is shared by all three dictionaries, for example because
                            // one is empty, an empty list is returned rather than UnsetValue.
                            return list;
                        }
                    }
                }
            }
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// Rows cannot be converted back, so only one-way bindings work with this converter.
        /// </summary>
        public Object[] ConvertBack(Object value, Type[] targetTypes, Object parameter, CultureInfo culture) => throw new NotImplementedException();
    }
}
