/*
 * Converts a bound DeviceType into an icon from the current theme and can be used inline in XAML
 * as a markup extension. The theme is looked up on every conversion, so the icon comes from
 * whichever theme is current at that moment. Conversion works one way only.
 */
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.Commands.Dashboard;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.TreeMap;

class DeviceTypeToIconConverter : MarkupExtension, IValueConverter
{
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Anything that is not a DeviceType, null included, returns Binding.DoNothing, so the
        // target keeps its current value.
        if (value is DeviceType type)
        {
            switch (type)
            {
                case DeviceType.WaveDevice:
                    return GlobalThemeHelper.Instance.CurrentTheme[@"Icon_Watch_waveDevice_withBorder"];
                case DeviceType.DataGw:
                    return GlobalThemeHelper.Instance.CurrentTheme[@"Icon_Watch_Tree_Data_gateway"];
                case DeviceType.Application:
                    return GlobalThemeHelper.Instance.CurrentTheme[@"Icon_Watch_Tree_Monitor"];
                // Radio, CmbProxyRadio and VirtualId share the bordered radio icon. Any enum value
                // not listed here gets the unknown-radio icon below.
                case DeviceType.Radio:
                case DeviceType.CmbProxyRadio:
                case DeviceType.VirtualId:
                    return GlobalThemeHelper.Instance.CurrentTheme[@"Icon_Watch_Radio_withBorder"];
                default:
                    return GlobalThemeHelper.Instance.CurrentTheme[@"Icon_Watch_radio_unknown_withBorder"];
            }
        }
        return Binding.DoNothing;
    }
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotImplementedException();
}
