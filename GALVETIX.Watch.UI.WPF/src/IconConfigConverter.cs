/*
 * Maps a configuration item's ConfigViewState to the theme's IconKeys value for display in WPF
 * bindings. XAML can use the class directly as a markup extension, or code can bind through the
 * shared Instance. Conversion only goes one way: ConvertBack hands the value back unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF
{
	using Controls.Configuration;
	using Common.WPF.Framework.Theming;

	public class IconConfigConverter : MarkupExtension, IValueConverter
	{
        /// <summary>
        /// Any state not listed here, including the enum's default or an undefined value, falls
        /// through to the plain TreeItem icon rather than throwing.
        /// </summary>
        public static IconKeys GetIcon( ConfigViewState icon ) =>
			icon switch
			{
				ConfigViewState.Added => IconKeys.ItemAdd,
				ConfigViewState.Removed => IconKeys.ItemRemove,
				ConfigViewState.Modified => IconKeys.ItemUpdate,
				ConfigViewState.DisabledInDraft => IconKeys.ItemHide,
				ConfigViewState.EnabledInDraft => IconKeys.ItemShow,
				ConfigViewState.Locked => IconKeys.Lock,
				_ => IconKeys.TreeItem
			};

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is ConfigViewState icon)
				return GetIcon(icon);
			// Values that are not a ConfigViewState, including null, pass through untouched, so a
			// mistyped binding shows its raw value instead of failing.
			return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) =>
			value;

		public override object ProvideValue(IServiceProvider serviceProvider) =>
			this;

		public static IconConfigConverter Instance { get; } = new IconConfigConverter();
	}
}
