/*
 * A properties panel tied to one Desktop through BindedDesktop. While loaded it listens to
 * IDroppingHelper.WgtInEditModeEvent. It shows the properties of the widget put into edit mode,
 * but only when that widget lies on the bound desktop. The SelectedWidget setter decides
 * visibility: IsDisplayed and Caption follow the widget's PropertiesTemplate and type caption.
 * Event subscriptions are added on Loaded and removed on Unloaded, and culture changes refresh the
 * caption.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Common;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;
using GALVETIX.CompositeConsole.Properties.Bindings;

namespace GALVETIX.CompositeConsole.FrameworkPart
{
    public class PropertiesDisplay : Control
    {
        public static DependencyProperty BindedDesktopProperty;
        public static DependencyProperty IsDisplayedProperty;
        public static DependencyProperty CaptionProperty;
        public static DependencyProperty SelectedWidgetProperty;
        public override void OnApplyTemplate()
        {           
            base.OnApplyTemplate();
        }

        static PropertiesDisplay()
        {
            // Registered in the static constructor rather than in field initializers;
            // BindedDesktop and SelectedWidget have no default metadata, so they start as null.
            BindedDesktopProperty = DependencyProperty.Register("BindedDesktop", typeof(Desktop), typeof(PropertiesDisplay));
            IsDisplayedProperty = DependencyProperty.Register("IsDisplayed", typeof(bool), typeof(PropertiesDisplay), new PropertyMetadata(false));
            CaptionProperty = DependencyProperty.Register("Caption",        typeof(string), typeof(PropertiesDisplay), new PropertyMetadata(null));
            SelectedWidgetProperty = DependencyProperty.Register("SelectedWidget", typeof(IDropping), typeof(PropertiesDisplay));

            InitializeCommands();
        }

        public PropertiesDisplay()
        {
            // Subscriptions to the static events are made on Loaded rather than here, so they pair
            // with the removals in PropertiesDisplay_Unloaded.
            Loaded += PropertiesDisplay_Loaded;
            Unloaded += PropertiesDisplay_Unloaded;
        }

        #region CLR Properties

        public Desktop BindedDesktop
        {
            get { return (Desktop)GetValue(BindedDesktopProperty); }
            set { SetValue(BindedDesktopProperty, value); }
        }
        
        public bool IsDisplayed
        {
            get { return (bool)GetValue(IsDisplayedProperty); }
            set { SetValue(IsDisplayedProperty, value); }
        }
        
        public string Caption
        {
            get { return (string)GetValue(CaptionProperty); }
            set { SetValue(CaptionProperty, value); }
        }

        public IDropping SelectedWidget
        {
            get { return (IDropping)GetValue(SelectedWidgetProperty); }
            set
            {
                // A null widget, or one without a PropertiesTemplate, only hides the panel; the
                // previously stored SelectedWidget value stays in the property.
                if (value?.PropertiesTemplate == null)
                {
                    IsDisplayed = false;
                    return;
                }

                    // Only assignments through this CLR setter update IsDisplayed and Caption;
                    // SetValue or a binding on SelectedWidgetProperty skips this logic.
                    SetValue(SelectedWidgetProperty, value);

                    IsDisplayed = true;
                    Caption = value.GetTypeCaption();
            }
        }
        #endregion

        private void TelemetryWidgetBase_WgtInEditModeEvent(IDropping obj)
        {
            // Any edit-mode source that is not a Widget hides the panel through the setter's null
            // path.
            if (!(obj is Widget))
            {
                SelectedWidget = null;
                return;
            }
            // Widgets whose first Desktop ancestor is not BindedDesktop are ignored, so each panel
            // reacts only to its own desktop.
            if ((from desktop in (obj as Widget).EnumerateParents().OfType<Desktop>()
                 select desktop).FirstOrDefault() != BindedDesktop) return;

            SelectedWidget = obj;
        }

        #region Private Methods
        private void PropertiesDisplay_Loaded(object sender, RoutedEventArgs e)
        {
            IDroppingHelper.WgtInEditModeEvent += TelemetryWidgetBase_WgtInEditModeEvent;
            Base.CultureChanged += Base_CultureChanged;
        }

        private void Base_CultureChanged(object sender, EventArgs e)
        {
            // Recomputes the caption in the new culture, only for a widget that was actually
            // displayed.
            if (SelectedWidget!=null && SelectedWidget.PropertiesTemplate != null)
                Caption = SelectedWidget.GetTypeCaption();
        }

        private void PropertiesDisplay_Unloaded(object sender, RoutedEventArgs e)
        {
            IDroppingHelper.WgtInEditModeEvent -= TelemetryWidgetBase_WgtInEditModeEvent;
            Base.CultureChanged -= Base_CultureChanged;
        }   
        #endregion
        
        #region Command Static Definitions
        private static void InitializeCommands()
        {
        }        
        #endregion
    }
}
