/*
 * A multi-value converter that filters the widget palette by name. values[0] is the displayed
 * group list and values[1] the filter text. An empty filter returns the list unchanged. Otherwise
 * new groups are built from AppManager.ToolTypes that hold copies of the rules whose names contain
 * the text. As a MarkupExtension it can be placed straight in XAML.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Windows.Data;
using System.Collections.ObjectModel;
using System.Windows;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;
using System.Windows.Markup;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    public class FilterRuleConverter : MarkupExtension, IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var listOfItems = values[0] as ObservableCollection<WidgetsSelectorGroup>;
            var strToFilter = values[1] as string;

            // Empty or null filter text returns the incoming list as is, so the full palette shows
            // when the box is cleared.
            if (string.IsNullOrEmpty(strToFilter)) return listOfItems;

            // Both sides are lowercased, so matching ignores case, e.g. "gau" matches a rule named
            // "Gauge".
            strToFilter = strToFilter.ToLower();

            // A null incoming list returns null; otherwise the result is built from
            // AppManager.ToolTypes, not from values[0].
            if(listOfItems!=null)
            {
                ObservableCollection<WidgetsSelectorGroup> filtredItems = new ObservableCollection<WidgetsSelectorGroup>();
                foreach (var wsg in AppManager.ToolTypes)
                {
                    WidgetsSelectorGroup newItem = null;
                    foreach (var rule in wsg.WidgetsCollection)
                    {
                        if (rule.RuleName.ToLower().Contains(strToFilter))
                        {
                            // A group is created only on its first match, so groups without
                            // matches do not appear in the result.
                            if (newItem == null)
                            {
                                newItem = new WidgetsSelectorGroup(wsg.GroupType, wsg.Caption);
                                filtredItems.Add(newItem);
                            }

                            newItem.IsExpanded = true;
                            // Copies are added, so the rules held in AppManager.ToolTypes stay in
                            // their own groups.
                            newItem.WidgetsCollection.Add(rule.GetCopy());
                            // Caps each group at 20 matches, e.g. a group with 30 matching rules
                            // shows only its first 20.
                            if (newItem.WidgetsCollection.Count >= 20) break;
                        }
                    }
                }                
                return filtredItems;
                
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
