/*
 * Supplies the console settings screen. A converter turns a CultureInfo into a display caption
 * with its first letter in upper case. GeneralOptionsControl exposes a language selection that
 * binds two-way by default. OptionsControl builds the settings menu from two entries, General and
 * Maps. Each entry pairs a caption binding, the control type to show and an icon geometry taken
 * from application resources. The control also exposes the selected menu entry and its own two-way
 * SelectedLanguage.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Controls.DevExpress.CustomControls.HamburgerMenuControl;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Console
{
    /// <summary>
    /// Returning itself from ProvideValue lets XAML use the converter inline as a markup extension,
    /// without declaring it as a resource.
    /// </summary>
    public class CultureInfoToCaptionConverter : MarkupExtension, IValueConverter
    {
        #region IValueConverter implementation

        /// <summary>
        /// Upper-cases only the first character of NativeName with the current culture and keeps
        /// the rest, so "español" becomes "Español". Any value that is not a CultureInfo, including
        /// null, passes through unchanged.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CultureInfo ci)
            {
                var s = ci.NativeName;
                return s.First().ToString().ToUpper() + s.Substring(1);
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion

        #region MarkupExtension override

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion
    }
    public class GeneralOptionsControl : Control
    {
        /// <summary>
        /// Points the default style key at this type, so WPF looks up the control's template by
        /// type in the theme resources.
        /// </summary>
        static GeneralOptionsControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(GeneralOptionsControl), new FrameworkPropertyMetadata(typeof(GeneralOptionsControl)));
        }
        
        public CultureInfo SelectedLanguage
        {
            get => (CultureInfo)GetValue(SelectedLanguageProperty);
            set => SetValue(SelectedLanguageProperty, value);
        }

        /// <summary>
        /// Defaults to InvariantCulture. BindsTwoWayByDefault makes a plain binding write the
        /// selection back to its source without Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty SelectedLanguageProperty =
            DependencyProperty.Register(
                "SelectedLanguage",
                typeof(CultureInfo),
                typeof(GeneralOptionsControl),
                new FrameworkPropertyMetadata(CultureInfo.InvariantCulture, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
       
    }

    public class OptionsControl : Control
    {
        private static OptionsControl s_instance;

        /// <summary>
        /// Creates a shared instance on first access. The public constructor still lets other code
        /// create separate instances.
        /// </summary>
        public static OptionsControl Instance => s_instance ?? (s_instance = new OptionsControl());

        /// <summary>
        /// Registered without default metadata, so the value is null until the constructor assigns
        /// it.
        /// </summary>
        public static DependencyProperty ItemsCollectionProperty = DependencyProperty.Register("ItemsCollection", typeof(ObservableCollection<SettingMenuSelectorItem>), typeof(OptionsControl));

        public ObservableCollection<SettingMenuSelectorItem> ItemsCollection
        {
            get => (ObservableCollection<SettingMenuSelectorItem>)GetValue(ItemsCollectionProperty);
            set => SetValue(ItemsCollectionProperty, value);
        }

        /// <summary>
        /// Starts as null; no entry is selected until a binding or caller sets one.
        /// </summary>
        public static DependencyProperty SelectedMenuItemProperty = DependencyProperty.Register("SelectedMenuItem", typeof(SettingMenuSelectorItem), typeof(OptionsControl));

        public SettingMenuSelectorItem SelectedMenuItem
        {
            get => (SettingMenuSelectorItem)GetValue(SelectedMenuItemProperty);
            set => SetValue(SelectedMenuItemProperty, value);
        }


        /// <summary>
        /// Registered separately on OptionsControl with the same default and two-way behaviour as
        /// GeneralOptionsControl's property.
        /// </summary>
        public static readonly DependencyProperty SelectedLanguageProperty =
            DependencyProperty.Register(
                "SelectedLanguage",
                typeof(CultureInfo),
                typeof(OptionsControl),
                new FrameworkPropertyMetadata(CultureInfo.InvariantCulture, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public CultureInfo SelectedLanguage
        {
            get => (CultureInfo)GetValue(SelectedLanguageProperty);
            set => SetValue(SelectedLanguageProperty, value);
        }


        /// <summary>
        /// Needs a running Application whose resources hold Geometry values under both icon keys
        /// for the casts. The menu order, General first and Maps second, comes from the order of
        /// the collection initializer.
        /// </summary>
        public OptionsControl()
        {
            ItemsCollection = new ObservableCollection<SettingMenuSelectorItem> {
                new SettingMenuSelectorItem(new txt_General().ProvideBinding(), typeof(GeneralOptionsControl), (System.Windows.Media.Geometry)Application.Current.Resources["Icon_SettingsGeneral"]),
                new SettingMenuSelectorItem(new txt_Maps().ProvideBinding(), typeof(MapListControl), (System.Windows.Media.Geometry)Application.Current.Resources["Icon_SettingsMapViews"])
            };

        }
    }
}
