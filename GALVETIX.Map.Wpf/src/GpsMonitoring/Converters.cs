/*
 * WPF value converters that are also markup extensions, so XAML can use them inline without
 * declaring a resource. Each ProvideValue returns the instance itself. All of them are one-way,
 * and ConvertBack throws. They filter menu items by hierarchy type, split special map objects into
 * region or custom, and turn an int, a height or a null check into a boolean.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;
using Type = System.Type;

namespace GALVETIX.Map.Wpf.GpsMonitoring
{
    public class BookmarkConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object values, Type targetType, object parameter,
        CultureInfo culture)
        {
            // values must be an IEnumerable<IMenuItemViewModel>; otherwise mi is null and the
            // foreach throws. A new collection is built on every call, so the binding gets a fresh
            // list, not a live view of the source.
            var mi = values as IEnumerable<IMenuItemViewModel>;
            var lst = new ObservableCollection<IMenuItemViewModel>();
            foreach (var item in mi)
            {
                if (item == null) continue;
                // Matching is done on text: the enum value's name is compared with
                // parameter.ToString(), so a XAML string parameter naming the member works. A null
                // parameter throws.
                if (item.HierarchyType.ToString() == parameter.ToString())
                    lst.Add(item);
            }
            return lst;
        }

        public object ConvertBack(object value, Type targetTypes,
        object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    public class IntToBoolConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter,
        CultureInfo culture)
        {
            // This is an unboxing cast, so value must be a boxed int. Any non-zero value,
            // including a negative one, gives true.
            return (int)value != 0;
        }

        public object ConvertBack(object value, System.Type targetType,
        object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    public class SpecialMapObjectsConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter,
        CultureInfo culture)
        {
            var lc = (IEnumerable<GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget.SpecialMapObject>) value;

            // Only region selects regions; every other parameter value returns custom objects. The
            // result is a lazy Where, evaluated when the binding target enumerates it.
            if ((SpecialObjectTypeEnum) parameter == SpecialObjectTypeEnum.region)
            {
                return lc.Where(t => t.SpecialObjectTypeEnum == SpecialObjectTypeEnum.region);
            }
            return lc.Where(t => t.SpecialObjectTypeEnum == SpecialObjectTypeEnum.custom);
        }

        public object ConvertBack(object value, System.Type targetType,
        object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    public class RangeToBooleanConverterByHeight : MarkupExtension, IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter,
        CultureInfo culture)
        {
            // True only for heights strictly below 490: 489.9 gives true and 490 gives false.
            // value must be a boxed double.
            return (double)value < 490;
        }

        public object ConvertBack(object value, System.Type targetType,
        object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    public class IsNullConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter,
            CultureInfo culture)
        {
            return value == null;
        }

        public object ConvertBack(object value, System.Type targetType,
            object parameter, CultureInfo culture)
        {
            throw new InvalidOperationException("IsNullConverter can only be used OneWay.");
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
