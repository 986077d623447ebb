/*
 * Holds a key, a value and two widths as dependency properties on a ContentControl, for a template
 * that lays them out as one key/value row.
 */
namespace GALVETIX.Watch.UI.WPF.Controls
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Use this control to display a "KeyValue" pair
    /// example: Pressure : 90 Bar
    /// </summary>
    public class KeyValueControl : ContentControl
    {
        #region Fields

        /// <summary>
        /// NaN is the value WPF layout treats as Auto for a Width, so a template binding this to a
        /// width sizes automatically until a number is set.
        /// </summary>
        public static readonly DependencyProperty KeyWidthProperty = DependencyProperty.Register(
            nameof(KeyWidth),
            typeof(double),
            typeof(KeyValueControl),
            new UIPropertyMetadata(double.NaN, null));

        /// <summary>
        /// Nullable with a null default, so null can mean no width was given, unlike KeyWidth,
        /// which uses NaN for that.
        /// </summary>
        public static readonly DependencyProperty ValueWidthProperty = DependencyProperty.Register(
            nameof(ValueWidth),
            typeof(double?),
            typeof(KeyValueControl),
            new UIPropertyMetadata(null, null));

        public static readonly DependencyProperty KeyProperty = DependencyProperty.Register(
            nameof(Key),
            typeof(string),
            typeof(KeyValueControl),
            new UIPropertyMetadata(null, null));

        /// <summary>
        /// Typed as object, so numbers or other values can be stored without first being turned
        /// into text.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value),
            typeof(object),
            typeof(KeyValueControl),
            new UIPropertyMetadata(null, null));

        #endregion

        /// <summary>
        /// Only defers to the base class; no template parts are looked up.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }

        #region Properties

        public double KeyWidth { get => (double)GetValue(KeyWidthProperty); set => SetValue(KeyWidthProperty, value); }

        public double? ValueWidth { get => (double?)GetValue(ValueWidthProperty); set => SetValue(ValueWidthProperty, value); }

        public string Key { get => (string)GetValue(KeyProperty); set => SetValue(KeyProperty, value); }

        public object Value { get => GetValue(ValueProperty); set => SetValue(ValueProperty, value); }

        #endregion //Properties
    }
}
