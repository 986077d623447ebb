/*
 * Defines WPF attached properties for UI elements: two only store a value (any object, or a
 * MonitoringObject), and a bool switch on a Popup forwards the popup's Opened and Closed events to
 * tooltip commands. When the switch turns true on a Popup, TooltipOpening and TooltipClosing are
 * attached as handlers, and when it turns false they are removed. Each handler searches the
 * popup's content for an element whose DataContext is a MonitoringObject and executes that
 * object's matching command.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using GALVETIX.Watch.UI.WPF.Network.Objects;

namespace GALVETIX.Watch.UI.WPF.Framework
{
    public abstract class Ap
    {
        /// <summary>
        /// Holds any object; its change callback has an empty body, so setting it only stores the
        /// value.
        /// </summary>
        public static readonly DependencyProperty ObjProperty =
            DependencyProperty.RegisterAttached("Obj", typeof(object), typeof(Ap),
                new FrameworkPropertyMetadata((object) null,
                    OnObjectChanged));
        private static void OnObjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) { }
        public static object GetObj(UIElement target)
        {
            return target.GetValue(ObjProperty);
        }
        public static void SetObj(UIElement target, object value)
        {
            target.SetValue(ObjProperty, value);
        }
        /// <summary>
        /// Typed as MonitoringObject; like Obj, its change callback does nothing.
        /// </summary>
        public static readonly DependencyProperty MonObjProperty =
            DependencyProperty.RegisterAttached("MonObj", typeof(MonitoringObject), typeof(Ap),
                new FrameworkPropertyMetadata(
                    (object) null,
                    OnMonObjectChanged));
        private static void OnMonObjectChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) { }
        public static MonitoringObject GetMonObj(UIElement target)
        {
            return (MonitoringObject)target.GetValue(MonObjProperty);
        }

        public static void SetMonObj(UIElement target, MonitoringObject value)
        {
            target.SetValue(MonObjProperty, value);
        }

        /// <summary>
        /// Defaults to false, so a Popup forwards nothing until this is set to true.
        /// </summary>
        public static readonly DependencyProperty TooltipOpenCloseToCmdEnabledProperty =
            DependencyProperty.RegisterAttached("TooltipOpenCloseToCmdEnabled", typeof (bool), typeof (Ap),
                new FrameworkPropertyMetadata(false,
                    OnTooltipOpenCloseToCmdEnabledChanged));

        /// <summary>
        /// WPF calls this only when the effective value changes, so setting true twice does not
        /// subscribe twice. Targets that are not a Popup are ignored.
        /// </summary>
        private static void OnTooltipOpenCloseToCmdEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var popup = d as Popup; bool value = false;
            if (popup != null)
            {
                // A false or non-bool new value takes the removal branch.
                if (e.NewValue is bool && (value = (bool)e.NewValue))
                {
                    popup.Opened += (TooltipOpening);
                    popup.Closed += (TooltipClosing);
                }
                else
                {
                    popup.Opened -= TooltipOpening;
                    popup.Closed -= TooltipClosing;
                }
            }
        }


        private static void TooltipOpening(object sender, System.EventArgs e)
        {
            var popup = sender as Popup;
            if (popup != null)
            {
                // A DataContext that implements IMonitoringObject but is not a MonitoringObject
                // passes this search, but the cast below turns it into null, so no command runs.
                var mon = UI.FindChild<FrameworkElement>(popup.Child, x => x.DataContext is IMonitoringObject);
                if (mon != null)
                {
                    var obj = mon.DataContext as MonitoringObject;
                    if (obj != null)
                    {
                        // The popup content is the command parameter.
                        obj.TooltipOpenedCmd.Execute(popup.Child);
                    }
                }
            }
        }

        private static void TooltipClosing(object sender, System.EventArgs e)
        {
            var popup = sender as Popup;
            if (popup != null)
            {
                var mon = UI.FindChild<FrameworkElement>(popup.Child, x => x.DataContext is IMonitoringObject);
                if (mon != null)
                {
                    var obj = mon.DataContext as MonitoringObject;
                    if (obj != null)
                    {
                        // Unlike opening, closing passes null as the parameter.
                        obj.TooltipClosedCmd.Execute(null);
                    }
                }
            }
        }

        public static bool GetTooltipOpenCloseToCmdEnabled(UIElement target)
        {
            return (bool)target.GetValue(TooltipOpenCloseToCmdEnabledProperty);
        }

        public static void SetTooltipOpenCloseToCmdEnabled(UIElement target, bool value)
        {
            target.SetValue(TooltipOpenCloseToCmdEnabledProperty, value);
        }
    }
}
