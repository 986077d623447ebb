/*
 * Provides a WPF date-time control whose Value and DateValue dependency properties keep each other
 * in step. Setting DateValue builds a new Value from the calendar day of the new DateValue and the
 * hour, minute and second of the current Value. Setting Value copies it unchanged into DateValue.
 * ShowDate and ShowTime recompute three display flags for date-only, time-only and combined modes.
 * The constructor hands one XAML resource path to the loader, and a navigation strategy subclass
 * blocks the century calendar view.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors.DateNavigator;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Time;

namespace GALVETIX.Controls.DevExpress.CustomControls.DateTimeEdit
{
    /// <summary>
    /// Supplies the resource list that the NSDateTimeEdit constructor passes to the loader; it
    /// yields exactly one relative XAML path.
    /// </summary>
    public class UiResourcesForDateEdit : IDxResources
    {
        public IEnumerable<string> Enumerate()
        {
            yield return
                @"/CustomControls/DateTimeEdit/DateNavigatorStyle.xaml";
        }
    }

    public class NSDateTimeEdit : Control
    {
        public NSDateTimeEdit()
        {
            // Hands a new UiResources, this control and the date-edit resource list to the loader
            // while the control is being constructed.
            UiResourceLoader.InitDxControl(new UiResources(), this, new UiResourcesForDateEdit());

        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

        }

        public DateTimeEx DateValue
        {
            get => (DateTimeEx)GetValue(DateValueProperty);
            set => SetValue(DateValueProperty, value);
        }

        /// <summary>
        /// Every change runs DateValueChanged, which rewrites Value instead of storing the date
        /// alone.
        /// </summary>
        public static DependencyProperty DateValueProperty = DependencyProperty.Register(
            "DateValue", typeof(DateTimeEx), typeof(NSDateTimeEdit),
            new PropertyMetadata(DateValueChanged));

        public static void DateValueChanged(DependencyObject depObj,
            DependencyPropertyChangedEventArgs args)
        {
            if (depObj is not NSDateTimeEdit control)
                return;

            // A null DateValue is refused by writing the previous value back, so DateValue reverts
            // instead of clearing; that nested SetValue runs this callback again with the old
            // value as NewValue.
            if (args.NewValue is null)
            {
                control.SetValue(DateValueProperty, (DateTimeEx)args.OldValue);
                return;
            }

            var val = (DateTimeEx)args.NewValue;

            // If the new DateValue is on day D at 00:00 and the current Value is on day E at
            // 14:30:15, the result is day D at 14:30:15, marked Local; parts smaller than a second
            // are not carried over.
            var newValue = new DateTimeEx(val.LocalDateTime.Year, val.LocalDateTime.Month,
                val.LocalDateTime.Day, control.Value.LocalDateTime.Hour,
                control.Value.LocalDateTime.Minute, control.Value.LocalDateTime.Second,
                DateTimeExKind.Local);

            // This fires ValueChanged, which writes the merged result back into DateValue; that
            // result already has Value's time, so the second pass rebuilds the same date and time.
            control.SetValue(ValueProperty, newValue);
        }

        public DateTimeEx Value
        {
            get => (DateTimeEx)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Every change runs ValueChanged, which pushes the whole value into DateValue.
        /// </summary>
        public static DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(DateTimeEx), typeof(NSDateTimeEdit),
            new PropertyMetadata(ValueChanged));

        public static void ValueChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            if (depObj is not NSDateTimeEdit control)
                return;

            // The full value goes through without merging, null included; a null makes DateValue
            // revert to its previous value while Value keeps the null.
            var val = (DateTimeEx)args.NewValue;
            control.DateValue = val;
        }

        #region Min/Max

        public DateTimeEx MinValue
        {
            get => (DateTimeEx)GetValue(MinValueProperty);
            set => SetValue(MinValueProperty, value);
        }

        /// <summary>
        /// The defaults cover the full DateTimeEx range, and nothing in this control clamps Value
        /// or DateValue to MinValue or MaxValue.
        /// </summary>
        public static DependencyProperty MinValueProperty = DependencyProperty.Register(
            "MinValue", typeof(DateTimeEx), typeof(NSDateTimeEdit),
            new PropertyMetadata(DateTimeEx.MinValue));

        public DateTimeEx MaxValue
        {
            get => (DateTimeEx)GetValue(MaxValueProperty);
            set => SetValue(MaxValueProperty, value);
        }

        public static DependencyProperty MaxValueProperty = DependencyProperty.Register(
            "MaxValue", typeof(DateTimeEx), typeof(NSDateTimeEdit),
            new PropertyMetadata(DateTimeEx.MaxValue));

        #endregion

        /// <summary>
        /// The three Show* flags declared here are recomputed whenever ShowDate or ShowTime
        /// changes, and each change overwrites any value set on them directly. Until then the
        /// defaults leave ShowDateAndTime true and the other two false.
        /// </summary>
        public bool ShowOnlyDate { get => (bool)GetValue(ShowOnlyDateProperty); set => SetValue(ShowOnlyDateProperty, value); }
        public static DependencyProperty ShowOnlyDateProperty = DependencyProperty.Register(
            "ShowOnlyDate", typeof(bool), typeof(NSDateTimeEdit), new PropertyMetadata(false));

        public bool ShowOnlyTime { get => (bool)GetValue(ShowOnlyTimeProperty); set => SetValue(ShowOnlyTimeProperty, value); }
        public static DependencyProperty ShowOnlyTimeProperty = DependencyProperty.Register(
            "ShowOnlyTime", typeof(bool), typeof(NSDateTimeEdit), new PropertyMetadata(false));

        public bool ShowDateAndTime { get => (bool)GetValue(ShowDateAndTimeProperty); set => SetValue(ShowDateAndTimeProperty, value); }
        public static DependencyProperty ShowDateAndTimeProperty = DependencyProperty.Register(
            "ShowDateAndTime", typeof(bool), typeof(NSDateTimeEdit), new PropertyMetadata(true));

        public bool ShowDate { get => (bool)GetValue(ShowDateProperty); set => SetValue(ShowDateProperty, value); }
        public static DependencyProperty ShowDateProperty = DependencyProperty.Register(
            "ShowDate", typeof(bool), typeof(NSDateTimeEdit), new PropertyMetadata(false, ShowDateChanged));
        public static void ShowDateChanged(DependencyObject depObj,
            DependencyPropertyChangedEventArgs args)
        {
            if (depObj is not NSDateTimeEdit control)
                return;

            var showDate = (bool)args.NewValue;

            // With ShowTime true, setting ShowDate to true gives combined true and both "only"
            // flags false. Setting it back to false gives combined false, ShowOnlyDate false and
            // ShowOnlyTime true.
            control.ShowDateAndTime = control.ShowTime && showDate;
            control.ShowOnlyDate = showDate && !control.ShowDateAndTime;
            control.ShowOnlyTime = control.ShowTime && !control.ShowDateAndTime;
        }


        public bool ShowTime { get => (bool)GetValue(ShowTimeProperty); set => SetValue(ShowTimeProperty, value); }
        public static DependencyProperty ShowTimeProperty = DependencyProperty.Register(
            "ShowTime", typeof(bool), typeof(NSDateTimeEdit), new PropertyMetadata(false, ShowTimeChanged));
        public static void ShowTimeChanged(DependencyObject depObj,
            DependencyPropertyChangedEventArgs args)
        {
            if (depObj is not NSDateTimeEdit control)
                return;

            var showDateTime = (bool)args.NewValue;

            // Same derivation as ShowDateChanged with the roles of date and time swapped, so the
            // two callbacks always agree on the three flags.
            control.ShowDateAndTime = control.ShowDate && showDateTime;
            control.ShowOnlyTime = showDateTime && !control.ShowDateAndTime;
            control.ShowOnlyDate = control.ShowDate && !control.ShowDateAndTime;
        }
    }

    /// <summary>
    /// Behaves exactly like the base strategy except that it never switches to the century view.
    /// </summary>
    public class SingleSelectionNavigationStrategyEx : SingleSelectionNavigationStrategy
    {
        public SingleSelectionNavigationStrategyEx(DateNavigator navigator) : base(navigator)
        {

        }
        /// <summary>
        /// Requests for every other view are passed through to the base.
        /// </summary>
        public override void ToView(DateNavigatorCalendarView navigationState)
        {
            //DateNavigatorCalendarView.Century запрещен для просмотра
            if (navigationState != DateNavigatorCalendarView.Century)
                base.ToView(navigationState);
        }
    }
}
