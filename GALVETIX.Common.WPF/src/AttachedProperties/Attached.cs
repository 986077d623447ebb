/*
 * ActionListProperty can hold a collection of ActionInfo on any DependencyObject and defaults to
 * null; GetActionList and SetActionList are the accessor pair XAML needs, going straight to
 * GetValue and SetValue.
 */
using System.Collections.ObjectModel;
using System.Windows;
using GALVETIX.Common.WPF.ViewModel;

namespace GALVETIX.Common.WPF.AttachedProperties
{
    /// <summary>
    /// Attached properties shared by the controls: the quick actions a tree row shows.
    /// </summary>
    public static class Attached
    {
        public static readonly DependencyProperty ActionListProperty =
            DependencyProperty.RegisterAttached("ActionList", typeof(ObservableCollection<ActionInfo>), typeof(Attached), new PropertyMetadata(null));

        public static ObservableCollection<ActionInfo> GetActionList(DependencyObject obj)
        {
            // An object never given a list returns null, so callers check before adding.
            return (ObservableCollection<ActionInfo>)obj.GetValue(ActionListProperty);
        }

        public static void SetActionList(DependencyObject obj, ObservableCollection<ActionInfo> value)
        {
            obj.SetValue(ActionListProperty, value);
        }
    }
}
