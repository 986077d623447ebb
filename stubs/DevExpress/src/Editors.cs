// Stand-in for DevExpress WPF (not served by a registry): the members this project calls.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using DevExpress.Xpf.Editors.DateNavigator;

namespace DevExpress.Xpf.Editors
{
    public enum MaskType
    {
        None,
        DateTime,
        DateTimeAdvancingCaret,
        Numeric,
        RegEx,
        Regular,
        Simple,
        TimeSpan,
        TimeSpanAdvancingCaret
    }

    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; }
    }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    /// <summary>An editor holding one value, EditValue; EditValueChanged tells of each change.</summary>
    public class BaseEdit : Control
    {
        public static readonly DependencyProperty EditValueProperty =
            DependencyProperty.Register("EditValue", typeof(object), typeof(BaseEdit),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) => ((BaseEdit)d).OnEditValueChanged(e.OldValue, e.NewValue)));

        public static readonly DependencyProperty IsReadOnlyProperty =
            DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(BaseEdit), new PropertyMetadata(false));

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }

        /// <summary>The inner element that does the editing: the template's PART_Editor.</summary>
        public FrameworkElement EditCore { get; protected set; }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            EditCore = GetTemplateChild("PART_Editor") as FrameworkElement;
        }

        /// <summary>
        /// A plain CLR event in this stub, raised directly from OnEditValueChanged, whereas
        /// DevExpress declares EditValueChanged as a routed event that ancestors can also handle.
        /// </summary>
        public event EditValueChangedEventHandler EditValueChanged;

        protected virtual void OnEditValueChanged(object oldValue, object newValue)
        {
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs(oldValue, newValue));
        }

        /// <summary>Checks the value; true when it is valid.</summary>
        public virtual bool DoValidate()
        {
            // Always true in this stub, so no value ever fails, unlike DevExpress, whose
            // DoValidate runs the editor's validation and returns false when it fails.
            return true;
        }
    }

    public class TextEditBase : BaseEdit
    {
        /// <summary>
        /// Only stored in this stub and never read, whereas in DevExpress it makes the editor
        /// validate on each text input rather than later.
        /// </summary>
        public static readonly DependencyProperty ValidateOnTextInputProperty =
            DependencyProperty.Register("ValidateOnTextInput", typeof(bool), typeof(TextEditBase), new PropertyMetadata(false));

        public bool ValidateOnTextInput
        {
            get { return (bool)GetValue(ValidateOnTextInputProperty); }
            set { SetValue(ValidateOnTextInputProperty, value); }
        }

        /// <summary>The text shown for EditValue.</summary>
        public string EditText => EditValue?.ToString() ?? string.Empty;
    }

    public class TextEdit : TextEditBase
    {
        static TextEdit()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextEdit), new FrameworkPropertyMetadata(typeof(TextEdit)));
        }

        /// <summary>
        /// Mask and MaskType are only stored in this stub; nothing formats or limits the input by
        /// them, unlike DevExpress, whose TextEdit applies the mask to what is typed and shown.
        /// </summary>
        public static readonly DependencyProperty MaskProperty =
            DependencyProperty.Register("Mask", typeof(string), typeof(TextEdit), new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty MaskTypeProperty =
            DependencyProperty.Register("MaskType", typeof(MaskType), typeof(TextEdit), new PropertyMetadata(MaskType.None));

        public string Mask
        {
            get { return (string)GetValue(MaskProperty); }
            set { SetValue(MaskProperty, value); }
        }

        public MaskType MaskType
        {
            get { return (MaskType)GetValue(MaskTypeProperty); }
            set { SetValue(MaskTypeProperty, value); }
        }
    }

    /// <summary>A password editor: Password is its EditValue as text, and what the template's PasswordBox (PART_Editor)
    /// holds.</summary>
    public class PasswordBoxEdit : TextEditBase
    {
        public static readonly DependencyProperty PasswordProperty =
            DependencyProperty.Register("Password", typeof(string), typeof(PasswordBoxEdit),
                new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                    (d, e) =>
                    {
                        var edit = (PasswordBoxEdit)d;
                        if (!Equals(edit.EditValue as string, e.NewValue as string))
                            edit.EditValue = e.NewValue;
                        edit.ShowPassword();
                    }));

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            if (EditCore is PasswordBox box)
            {
                ShowPassword();
                box.PasswordChanged += (s, e) => Password = box.Password;
            }
        }

        private void ShowPassword()
        {
            if (EditCore is PasswordBox box && box.Password != (Password ?? string.Empty))
                box.Password = Password ?? string.Empty;
        }

        public string Password
        {
            get { return (string)GetValue(PasswordProperty); }
            set { SetValue(PasswordProperty, value); }
        }

        protected override void OnEditValueChanged(object oldValue, object newValue)
        {
            var text = newValue?.ToString() ?? string.Empty;
            if (Password != text)
                Password = text;
            base.OnEditValueChanged(oldValue, newValue);
        }
    }

    public class ListBoxEdit : BaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ListBoxEdit), new PropertyMetadata(null));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
    }

    public class ComboBoxEdit : BaseEdit
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(ComboBoxEdit), new PropertyMetadata(null));

        public object ItemsSource
        {
            get { return GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }
    }

    /// <summary>
    /// Empty in this stub, so it has no Minimum, Maximum or progress display, which DevExpress's
    /// ProgressBarEdit does have.
    /// </summary>
    public class ProgressBarEdit : BaseEdit
    {
    }
}

namespace DevExpress.Xpf.Editors.Settings
{
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.Xpf.Editors.DateNavigator
{
    public enum DateNavigatorCalendarView
    {
        Month,
        Year,
        YearsGroup,
        Century
    }

    /// <summary>Moves a date navigator between its calendar views.</summary>
    public interface INavigationService
    {
        void ToView(DateNavigatorCalendarView navigationState);
    }

    public class DateNavigator : Control
    {
        static DateNavigator()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(DateNavigator), new FrameworkPropertyMetadata(typeof(DateNavigator)));
        }

        public static readonly DependencyProperty IsMultiSelectProperty =
            DependencyProperty.Register("IsMultiSelect", typeof(bool), typeof(DateNavigator), new PropertyMetadata(false));

        public static readonly DependencyProperty CalendarViewProperty =
            DependencyProperty.Register("CalendarView", typeof(DateNavigatorCalendarView), typeof(DateNavigator),
                new PropertyMetadata(DateNavigatorCalendarView.Month));

        public bool IsMultiSelect
        {
            get { return (bool)GetValue(IsMultiSelectProperty); }
            set { SetValue(IsMultiSelectProperty, value); }
        }

        public DateNavigatorCalendarView CalendarView
        {
            get { return (DateNavigatorCalendarView)GetValue(CalendarViewProperty); }
            set { SetValue(CalendarViewProperty, value); }
        }

        protected virtual DoubleAnimation CreateDoubleAnimation(double from, double to)
        {
            return new DoubleAnimation(from, to, new Duration(TimeSpan.FromMilliseconds(200)));
        }

        /// <summary>
        /// Empty in this stub, so a call to the base does nothing on a Today click, where
        /// DevExpress's navigator moves to the current date.
        /// </summary>
        protected virtual void OnTodayButtonClick(object sender, RoutedEventArgs e)
        {
        }
    }

    public abstract class NavigationStrategyBase : INavigationService
    {
        protected NavigationStrategyBase(DateNavigator navigator)
        {
            Navigator = navigator;
        }

        protected DateNavigator Navigator { get; }

        public virtual void ToView(DateNavigatorCalendarView navigationState)
        {
            Navigator.CalendarView = navigationState;
        }
    }

    public class SingleSelectionNavigationStrategy : NavigationStrategyBase
    {
        public SingleSelectionNavigationStrategy(DateNavigator navigator) : base(navigator)
        {
        }
    }

    public class MultipleSelectionNavigationStrategy : NavigationStrategyBase
    {
        public MultipleSelectionNavigationStrategy(DateNavigator navigator) : base(navigator)
        {
        }
    }

    /// <summary>The look of a date navigator; makes the navigation service it uses.</summary>
    public class DateNavigatorStyleSettings : DependencyObject
    {
        public DateNavigator Navigator { get; set; }

        protected virtual INavigationService CreateNavigationService()
        {
            if (!Navigator.IsMultiSelect)
                return new SingleSelectionNavigationStrategy(Navigator);
            return new MultipleSelectionNavigationStrategy(Navigator);
        }
    }
}

namespace DevExpress.Xpf.Editors.DateNavigator.Controls
{
    public class DateNavigatorCalendarCellButton : Button
    {
        public static readonly DependencyProperty CalendarViewProperty =
            DependencyProperty.Register("CalendarView", typeof(DateNavigatorCalendarView), typeof(DateNavigatorCalendarCellButton),
                new PropertyMetadata(DateNavigatorCalendarView.Month));

        public DateNavigatorCalendarView CalendarView
        {
            get { return (DateNavigatorCalendarView)GetValue(CalendarViewProperty); }
            set { SetValue(CalendarViewProperty, value); }
        }
    }
}
