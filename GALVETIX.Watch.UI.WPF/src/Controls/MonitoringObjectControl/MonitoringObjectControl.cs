/*
 * Defines a templated control that shows one monitored object, with its look exposed as dependency
 * properties: sizes, four corner sign templates with show flags, header, pushpin, popup and
 * highlight styles, and two object-typed state values. The static constructor points the default
 * style key at this type, so the template comes from the theme style for MonitoringObjectControl.
 * Highlighting is pushed into the resource dictionaries of a descendant named pic and of pic's
 * children. This happens when HighlightStyle changes on a loaded control, or from the Loaded
 * handler for a style set earlier.
 */
using GALVETIX.Common.WPF.Helpers;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Controls.MonitoringObjectControl
{
    public class MonitoringObjectControl : HeaderedContentControl
    {

        #region Fields
        /// <summary>
        /// ItemSize, BorderSize and PinSize below default to NaN rather than zero, so an unset size
        /// can be told apart; PinPointsConverter returns null for a NaN size.
        /// </summary>
        public static readonly DependencyProperty ScaleProperty = DependencyProperty.Register("Scale", typeof(double), typeof(MonitoringObjectControl), new PropertyMetadata(1.0));

        public static readonly DependencyProperty ItemSizeProperty = DependencyProperty.Register("ItemSize", typeof(double), typeof(MonitoringObjectControl), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty BorderSizeProperty = DependencyProperty.Register("BorderSize", typeof(double), typeof(MonitoringObjectControl), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty TopLeftSignTemplateProperty = DependencyProperty.Register("TopLeftSignTemplate", typeof(DataTemplate), typeof(MonitoringObjectControl), new PropertyMetadata(null));

        /// <summary>
        /// All four corner signs default to shown, while the header, pushpin and highlight flags
        /// further down default to hidden.
        /// </summary>
        public static readonly DependencyProperty ShowTopLeftSignProperty = DependencyProperty.Register("ShowTopLeftSign", typeof(bool), typeof(MonitoringObjectControl), new PropertyMetadata(true));

        public static readonly DependencyProperty TopRightSignTemplateProperty = DependencyProperty.Register("TopRightSignTemplate", typeof(DataTemplate), typeof(MonitoringObjectControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ShowTopRightSignProperty = DependencyProperty.Register("ShowTopRightSign", typeof(bool), typeof(MonitoringObjectControl), new PropertyMetadata(true));

        public static readonly DependencyProperty BottomRightSignTemplateProperty = DependencyProperty.Register("BottomRightSignTemplate", typeof(DataTemplate), typeof(MonitoringObjectControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ShowBottomRightSignProperty = DependencyProperty.Register("ShowBottomRightSign", typeof(bool), typeof(MonitoringObjectControl), new PropertyMetadata(true));

        public static readonly DependencyProperty BottomLeftSignTemplateProperty = DependencyProperty.Register("BottomLeftSignTemplate", typeof(DataTemplate), typeof(MonitoringObjectControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ShowBottomLeftSignProperty = DependencyProperty.Register("ShowBottomLeftSign", typeof(bool), typeof(MonitoringObjectControl), new PropertyMetadata(true));

        public static readonly DependencyProperty HeaderBackgroundProperty = DependencyProperty.Register("HeaderBackground", typeof(Brush), typeof(MonitoringObjectControl), new PropertyMetadata(null));

        public static readonly DependencyProperty ShowHeaderProperty = DependencyProperty.Register("ShowHeader", typeof(bool), typeof(MonitoringObjectControl), new PropertyMetadata(false));
        
        public static readonly DependencyProperty ShowPushpinProperty = DependencyProperty.Register("ShowPushpin", typeof(bool), typeof(MonitoringObjectControl), new PropertyMetadata(false));

        public static readonly DependencyProperty PinSizeProperty = DependencyProperty.Register("PinSize", typeof(double), typeof(MonitoringObjectControl), new PropertyMetadata(double.NaN));

        public static readonly DependencyProperty PopupStyleProperty = DependencyProperty.Register("PopupStyle", typeof(Style), typeof(MonitoringObjectControl), new PropertyMetadata(null));
        
        /// <summary>
        /// Only this property registers a change callback; setting it re-applies or clears the
        /// highlight resources once the control is loaded.
        /// </summary>
        public static readonly DependencyProperty HighlightStyleProperty = DependencyProperty.Register("HighlightStyle", typeof(Style), typeof(MonitoringObjectControl), new PropertyMetadata(null, HighlightStyleChangedCallback));

        public static readonly DependencyProperty ShowHighlightProperty = DependencyProperty.Register("ShowHighlight", typeof(bool), typeof(MonitoringObjectControl), new PropertyMetadata(false));

        /// <summary>
        /// Внешнее св-во использующееся для расчетов
        /// Содержит состояние ретранслятора: работает в режиме ретранслятора, в режиме оборудования и т.д.
        /// </summary>
        public static readonly DependencyProperty RepeaterStateProperty = DependencyProperty.Register("RepeaterState", typeof(object), typeof(MonitoringObjectControl), new PropertyMetadata(null));

        /// <summary>
        /// Внешнее св-во использующееся для расчетов
        /// Содержит состояние объекта мониторинга
        /// </summary>
        public static readonly DependencyProperty MonitoringLevelProperty = DependencyProperty.Register("MonitoringLevel", typeof(object), typeof(MonitoringObjectControl), new PropertyMetadata(null));
        #endregion

        #region ctor
        static MonitoringObjectControl()
        {
            // Without this override WPF would use the HeaderedContentControl style, and the
            // control would not get its own template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(MonitoringObjectControl), new FrameworkPropertyMetadata(typeof(MonitoringObjectControl)));
        }


        public MonitoringObjectControl()
        {
            // Applies a highlight style that was set before loading, because
            // HighlightStyleChangedCallback returns early for a control that is not yet loaded. A
            // null style at load time leaves the resources as they are.
            Loaded += (sender, e) =>
            {
                if (HighlightStyle != null)
                {
                    ApplyHighlightStyle();
                }
            };
        }
        #endregion

        #region Properties
        public double Scale
        {
            get { return (double)GetValue(ScaleProperty); }
            set { SetValue(ScaleProperty, value); }
        }

        public double ItemSize
        {
            get { return (double)GetValue(ItemSizeProperty); }
            set
            {
                SetValue(ItemSizeProperty, value);
            }
        }

        public double BorderSize
        {
            get { return (double)GetValue(BorderSizeProperty); }
            set { SetValue(BorderSizeProperty, value); }
        }

        public DataTemplate TopLeftSignTemplate
        {
            get { return (DataTemplate)GetValue(TopLeftSignTemplateProperty); }
            set { SetValue(TopLeftSignTemplateProperty, value); }
        }

        public bool ShowTopLeftSign
        {
            get { return (bool)GetValue(ShowTopLeftSignProperty); }
            set { SetValue(ShowTopLeftSignProperty, value); }
        }

        public DataTemplate TopRightSignTemplate
        {
            get { return (DataTemplate)GetValue(TopRightSignTemplateProperty); }
            set { SetValue(TopRightSignTemplateProperty, value); }
        }

        public bool ShowTopRightSign
        {
            get { return (bool)GetValue(ShowTopRightSignProperty); }
            set { SetValue(ShowTopRightSignProperty, value); }
        }

        public DataTemplate BottomRightSignTemplate
        {
            get { return (DataTemplate)GetValue(BottomRightSignTemplateProperty); }
            set { SetValue(BottomRightSignTemplateProperty, value); }
        }

        public bool ShowBottomRightSign
        {
            get { return (bool)GetValue(ShowBottomRightSignProperty); }
            set { SetValue(ShowBottomRightSignProperty, value); }
        }

        public DataTemplate BottomLeftSignTemplate
        {
            get { return (DataTemplate)GetValue(BottomLeftSignTemplateProperty); }
            set { SetValue(BottomLeftSignTemplateProperty, value); }
        }

        public bool ShowBottomLeftSign
        {
            get { return (bool)GetValue(ShowBottomLeftSignProperty); }
            set { SetValue(ShowBottomLeftSignProperty, value); }
        }

        public Brush HeaderBackground
        {
            get { return (Brush)GetValue(HeaderBackgroundProperty); }
            set { SetValue(HeaderBackgroundProperty, value); }
        }

        public bool ShowHeader
        {
            get { return (bool)GetValue(ShowHeaderProperty); }
            set { SetValue(ShowHeaderProperty, value); }
        }

        public bool ShowPushpin
        {
            get { return (bool)GetValue(ShowPushpinProperty); }
            set { SetValue(ShowPushpinProperty, value); }
        }
        

        public double PinSize
        {
            get { return (double)GetValue(PinSizeProperty); }
            set { SetValue(PinSizeProperty, value); }
        }

        public Style PopupStyle
        {
            get { return (Style)GetValue(PopupStyleProperty); }
            set { SetValue(PopupStyleProperty, value); }
        }

        public Style HighlightStyle
        {
            get { return (Style)GetValue(HighlightStyleProperty); }
            set { SetValue(HighlightStyleProperty, value); }
        }

        #endregion

        #region Highlight Style

        private static void HighlightStyleChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // если не интересующий нас тип или контрол еще не загружен - ничего не делаем
            var thisInstance = d as MonitoringObjectControl;
            if (thisInstance == null) { return; }
            // Before loading, the descendants that ApplyHighlightStyle searches may not exist yet,
            // so the work is left to the Loaded handler set in the constructor.
            if (!thisInstance.IsLoaded) { return; };

            // применим 
            thisInstance.ApplyHighlightStyle();
        }

        /// <summary>
        /// Stores HighlightStyle under its TargetType, which WPF treats as an implicit style for
        /// elements of that type within the dictionary's scope. The target is the first
        /// FrameworkElement named pic among this control's descendants, plus each of pic's
        /// FrameworkElement children; if there is no pic, nothing happens.
        /// </summary>
        private void ApplyHighlightStyle()
        {
            // в данном случае применяем стили относитено контрола с именем pic. Это контрол-подложка
            FrameworkElement pic = this
                .FindChildren<FrameworkElement>()
                .Where(x => x.Name == "pic")
                .FirstOrDefault();

            if (pic != null)
            {
                // если стиль нужно применить
                if (HighlightStyle != null)
                {
                    // Writing by key replaces any earlier style for the same TargetType, so
                    // applying the style twice still leaves one entry.
                    pic.Resources[HighlightStyle.TargetType] = HighlightStyle;
                    // применим для детей контрола pic (именно так, а не для всего контрола, чтобы сам контрол не подсвечивался)
                    foreach (FrameworkElement f in pic.EnumerateChildren().OfType<FrameworkElement>())
                    {
                        // OfType drops items that are not FrameworkElement, which have no
                        // Resources to set.
                        f.Resources[HighlightStyle.TargetType] = HighlightStyle;
                    }
                }
                else
                {
                    // Clear removes every resource in pic's dictionary and its children's
                    // dictionaries, not only the highlight entry. Anything else placed there is
                    // lost when HighlightStyle becomes null.
                    pic.Resources.Clear();
                    // применим для детей контрола pic (именно так, а не для всего контрола, чтобы сам контрол не подсвечивался)
                    foreach (FrameworkElement f in pic.EnumerateChildren().OfType<FrameworkElement>())
                    {
                        f.Resources.Clear();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Not read by ApplyHighlightStyle or by any other code in this class; setting it has no
        /// effect here beyond storing the flag.
        /// </summary>
        public bool ShowHighlight
        {
            get { return (bool)GetValue(ShowHighlightProperty); }
            set { SetValue(ShowHighlightProperty, value); }
        }

        /// <summary>
        /// Typed as object, so any value is accepted without a type check; readers must test the
        /// type, as MonitoringObjectBorderConverter does with its repeater state and monitoring
        /// level inputs.
        /// </summary>
        public object RepeaterState
        {
            get { return GetValue(RepeaterStateProperty); }
            set { SetValue(RepeaterStateProperty, value); }
        }

        public object MonitoringLevel
        {
            get { return GetValue(MonitoringLevelProperty); }
            set { SetValue(MonitoringLevelProperty, value); }
        }
    }
}
