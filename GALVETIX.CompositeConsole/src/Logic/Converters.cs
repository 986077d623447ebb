/*
 * XAML helpers for the console shell. Two multi-value converters can be used inline as markup
 * extensions because ProvideValue returns the converter itself: one turns mute flags into a state
 * string, the other turns two widths into a negative left margin. A template selector picks a
 * named resource template for options groups. DesktopContentItem turns a DesktopInitializationInfo
 * into a menu entry whose function creates and initializes a new desktop of the described type.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using GALVETIX.CompositeConsole.FrameworkPart;
using GALVETIX.CompositeConsole.Properties;

namespace GALVETIX.CompositeConsole.Logic
{
    public class MuteAllButtonConverter : MarkupExtension, IMultiValueConverter
   {
      #region Implementation of IMultiValueConverter

      /// <summary>
      /// Both values must be boxed bools or the casts throw. Full mute wins over microphone mute:
      /// (true, any) gives "IsMutedChecked", (false, true) gives "IsChecked", and (false, false)
      /// gives an empty string.
      /// </summary>
      public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
      {
          bool bMute = (bool)values[0];
          bool bMicMute = (bool)values[1];

          if (bMute)
              return "IsMutedChecked";
          else if (bMicMute)
              return "IsChecked";
          else
              return string.Empty;
      }

      /// <summary>
      /// Bindings that use this converter must be one-way, since converting back throws.
      /// </summary>
      public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
      {
         throw new NotImplementedException();
      }

      public override object ProvideValue(IServiceProvider serviceProvider)
      {
         return this;
      }

      #endregion
   }

    public class ThicknessMenuPaneConverter : MarkupExtension, IMultiValueConverter
    {

        /// <summary>
        /// Takes the larger of the two widths and negates it as the left margin, which pulls the
        /// target left by that amount. Example: 120 and 80 give Thickness(-120, 0, 0, 0). Both
        /// values must be boxed doubles.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double width1 = (double)values[0];
            double width2 = (double)values[1];
            return new Thickness(-Math.Max(width1, width2), 0, 0, 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
           throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }

    public class OptionGroupDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Only OptionsGroup items get the resource, which is searched for from the container
        /// upward, and FindResource throws if the key is not found. Any other item, or a container
        /// that is not a FrameworkElement, gets null.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
           FrameworkElement element = container as FrameworkElement;
           if (element != null && item != null && item is OptionsGroup)
            {
                return element.FindResource("SubItemOptionGroupDataTemplate") as DataTemplate;
            }
            return null;
        }
    }

    public class DesktopContentItem :DependencyObject
   {
      private DesktopInitializationInfo m_initializationInfo;

      public static DependencyProperty MenuItemNameProperty = DependencyProperty.Register("MenuItemName",
                                                                                          typeof (string),
                                                                                          typeof (DesktopContentItem));

      public static DependencyProperty VectorIconProperty = DependencyProperty.Register("VectorIcon",
                                                                                          typeof(Geometry),
                                                                                          typeof(DesktopContentItem));
      #region Properties

      public string MenuItemName
      {
         get { return (string) GetValue(MenuItemNameProperty); }
         set
         {
            SetValue(MenuItemNameProperty, value);
         }
      }

      public Geometry VectorIcon
      {
         get { return (Geometry)GetValue(VectorIconProperty); }
         set
         {
            SetValue(VectorIconProperty, value);
         }
      }

      public string IconDataTemplateName { get; }


      public Func<object> InitializeDesktopFunction { get;}
      #endregion

      /// <summary>
      /// Leaves IconDataTemplateName and InitializeDesktopFunction unset.
      /// </summary>
      public DesktopContentItem()
      {

      }

      public DesktopContentItem(DesktopInitializationInfo initializationInfo)
      {
         // Checked up front so the cast in CreateAndInitDesktop cannot fail later; a type outside
         // that hierarchy throws here.
         if (!typeof(CompositeDesktopBase).IsAssignableFrom(initializationInfo.DesktopType))
            throw new InvalidOperationException("Type " + initializationInfo.DesktopType.Name + " is not inherited from CompositeDesktopBase");

         m_initializationInfo = initializationInfo;
         BindingOperations.SetBinding(this,MenuItemNameProperty,initializationInfo.HeaderBinding);
         VectorIcon = initializationInfo.Icon;
         IconDataTemplateName = initializationInfo.IconDataTemplateName;
         // Each call of the function creates a new desktop; nothing is cached.
         InitializeDesktopFunction = () => CreateAndInitDesktop(initializationInfo.DesktopType);

      }

      #region Auxilliary methods

      private static CompositeDesktopBase CreateAndInitDesktop(Type desktopType)
      {
         // The desktop type needs a public parameterless constructor. WidgetsStateManager's
         // temporary lock is held only while Initialize runs, and the desktop is registered with
         // WidgetsStateManager after the lock is released.
         var desktop = (CompositeDesktopBase)Activator.CreateInstance(desktopType);
         AppFramework.UICore.Helpers.WidgetsStateManager.IsTemporaryLocked = true;
         desktop.Initialize();
         AppFramework.UICore.Helpers.WidgetsStateManager.IsTemporaryLocked = false;
         AppFramework.UICore.Helpers.WidgetsStateManager.AddNewDesktopReference(desktop);

         return desktop;
      }

      #endregion
   }
}
