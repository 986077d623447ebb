/*
 * Provides a templated WPF row for editing one range entry: a nullable integer value, a label that
 * falls back to a localized string, and a color chosen in a modal picker window. OnApplyTemplate
 * finds the two editable template parts and hooks their focus events. Focus in either part sets
 * IsRowFocused, and it is cleared only when neither part holds keyboard focus and focus has not
 * moved into the linked commands panel. Setting IsRowFocused to true pulls focus into the value
 * part. TextConverter forwards multi-binding updates to the row as a ResultText change
 * notification.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Controls;
using GALVETIX.Watch.UI.WPF.Framework.Language;
using GALVETIX.Watch.UI.WPF.Services;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Editor
{
    using Grid = System.Windows.Controls.Grid;
    internal class RowControl : Control, INotifyPropertyChanged
    {
        #region Dependency Properties

        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int?), typeof(RowControl), new PropertyMetadata());
        public int? Value
        {
            get => (int?)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(RowControl), new PropertyMetadata());
        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public static readonly DependencyProperty LocalizedTextKeyProperty = DependencyProperty.Register("LocalizedTextKey", typeof(string), typeof(RowControl), new PropertyMetadata());
        public string LocalizedTextKey
        {
            get => (string)GetValue(LocalizedTextKeyProperty);
            set
            {
                // The equality check and the ResultText notification run only when this CLR setter
                // is called; bindings and styles write the dependency property directly and skip
                // both.
                if (value != LocalizedTextKey)
                {
                    SetValue(LocalizedTextKeyProperty, value);
                    OnPropertyChanged(nameof(ResultText));
                }
            }
        }

        /// <summary>
        /// Defaults to white, so Color is non-null unless it is explicitly cleared. That makes the
        /// ColorKey branch in OnSetColorCmd reachable only for rows whose Color was set to null.
        /// </summary>
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color?), typeof(RowControl), new PropertyMetadata(Colors.White));
        public Color? Color
        {
            get => (Color?)GetValue(ColorProperty);
            set => SetValue(ColorProperty, value);
        }

        public static readonly DependencyProperty ColorKeyProperty = DependencyProperty.Register("ColorKey", typeof(ThemeKeys?), typeof(RowControl), new PropertyMetadata());
        public ThemeKeys? ColorKey
        {
            get => (ThemeKeys?)GetValue(ColorKeyProperty);
            set => SetValue(ColorKeyProperty, value);
        }

        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(RowControl), new PropertyMetadata(false));
        public bool IsReadOnly
        {
            get => (bool)GetValue(IsReadOnlyProperty);
            set => SetValue(IsReadOnlyProperty, value);
        }

        /// <summary>
        /// Runs only when the value actually changes. Focus moves to the value part only if neither
        /// part already has keyboard focus. While the parts are still null, `== false` is false and
        /// nothing happens; OnApplyTemplate covers that case.
        /// </summary>
        public static readonly DependencyProperty IsRowFocusedProperty = DependencyProperty.Register("IsRowFocused", typeof(bool), typeof(RowControl), new PropertyMetadata(false, (o, args) =>
        {
            RowControl rw = (RowControl)o;

            if ((bool)args.NewValue)
            {
                if (rw.m_valueTb?.IsKeyboardFocusWithin == false)
                {
                    if (rw.m_textTb?.IsKeyboardFocusWithin == false)
                        rw.m_valueTb.Focus();
                }
            }
        }));
        public bool IsRowFocused
        {
            get => (bool)GetValue(IsRowFocusedProperty);
            set => SetValue(IsRowFocusedProperty, value);
        }

        public static readonly DependencyProperty LinkedCommandsPanelProperty = DependencyProperty.Register("LinkedCommandsPanel", typeof(Panel), typeof(RowControl), new PropertyMetadata());
        public Panel LinkedCommandsPanel
        {
            get => (Panel)GetValue(LinkedCommandsPanelProperty);
            set => SetValue(LinkedCommandsPanelProperty, value);
        }

        public static readonly DependencyProperty IsInvalidProperty = DependencyProperty.Register("IsInvalid", typeof(bool), typeof(RowControl), new PropertyMetadata(false));
        public bool IsInvalid
        {
            get => (bool)GetValue(IsInvalidProperty);
            set => SetValue(IsInvalidProperty, value);
        }

        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(RowControl), new PropertyMetadata(-1000d));
        public double Minimum
        {
            get => (double)GetValue(MinimumProperty);
            set => SetValue(MinimumProperty, value);
        }

        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(RowControl), new PropertyMetadata(1000d));
        public double Maximum
        {
            get => (double)GetValue(MaximumProperty);
            set => SetValue(MaximumProperty, value);
        }

        public string ResultText
        {
            get
            {
                // Explicit text wins. With blank Text and key "Low", the resource lookup uses
                // "low", and a failed lookup yields null.
                if (string.IsNullOrWhiteSpace(Text))
                {
                    LanguageResourceLoader.Instance.TryGetValue(LocalizedTextKey.ToLower(), out var s);
                    if (s == null)
                        return null;
                    return s.ToString();
                }
                else
                    return Text;
            }
            set
            {
                // Writing ResultText stores into Text, so the localized fallback is bypassed until
                // Text becomes blank again.
                Text = value;

                OnPropertyChanged("ResultText");
            }
        }

        #endregion

        #region Properties

        public ICommand SetColorCmd { get; set; }
        /// <summary>
        /// Template parts, null until OnApplyTemplate runs; either may stay null if the template
        /// lacks a part with that name.
        /// </summary>
        private UIElement m_valueTb;
        private UIElement m_textTb;

        #endregion

        #region Methods

        private bool CanSetColorCmd(object obj) => true;
        /// <summary>
        /// Builds a picker plus footer in a grid and shows it in a window. The locals c and success
        /// are captured by the button and close handlers. privColor records the theme color shown
        /// when the row has no explicit color.
        /// </summary>
        private void OnSetColorCmd(object obj)
        {
            var c = Color;
            bool success = false;
            Color? privColor = null;

            Grid g = new Grid() { RowDefinitions = { new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) }, new RowDefinition() { Height = GridLength.Auto } } };
            ColorPicker picker = new ColorPicker() { HideBorder = true };

            if (c != null)
                picker.CurrentBrush = new SolidColorBrush(c.Value);
            else if (ColorKey.HasValue)
            {
                // The theme brush is looked up by the enum name of ColorKey. Only a solid brush
                // seeds the picker and privColor.
                if(GlobalThemeHelper.Instance.CurrentTheme.GetResource(ColorKey.ToString()) is SolidColorBrush b)
                {
                    privColor = b.Color;
                    picker.CurrentBrush = b;
                }
            }

            Button setBtn = new Button() { Style = Application.Current.Resources["ImportantButtonStyle"] as Style, Margin = new Thickness(20) };
            setBtn.SetBinding(ContentControl.ContentProperty, new Set().ProvideBinding());
            setBtn.Click += (sender, args) =>
            {
                // Alpha comes from RealAValue while the other channels come from the R, G and B
                // values.
                c = new Color() { A = picker.RealAValue, R = picker.RValue, G = picker.GValue, B = picker.BValue };
                success = true;
                // Closing through the Set button leaves success true for the close callback.
                // Cancel closes without setting it, so Color stays unchanged.
                Window.GetWindow(sender as Button)?.Close();
            };

            WindowFooterControl footer = new WindowFooterControl()
            {
                ShowCancelButton = true,
                CancelCommand = CommandHelper.Instance.NewCmd(o1 => Window.GetWindow(setBtn)?.Close()),
                Elements = new ObservableCollection<UIElement> { setBtn }
            };

            Grid.SetRow(picker, 0);
            Grid.SetRow(footer, 1);

            g.Children.Add(picker); g.Children.Add(footer);

            Windows.ShowWindow(g, Windows.WindowType.PNRANGESETTINS_COLORPICKER, this, Window.GetWindow(this), null, 
                (sender, args) => 
                { 
                    // Example: Color is null, ColorKey resolves to a red brush, and the user
                    // presses Set without changing anything. Then c equals privColor and Color
                    // stays null, still following the theme. When Color was explicit, privColor is
                    // null, so any confirmed color is assigned.
                    if(success && c != privColor)
                    {
                        Color = c;
                    }
                }, new SpecifyColor().ProvideBinding());
            // If the row was not already marked focused, the property callback moves keyboard
            // focus back to the value part.
            IsRowFocused = true;
        }

        public RowControl()
        {
            // The command has no precondition; CanSetColorCmd always allows it.
            SetColorCmd = CommandHelper.Instance.NewCmd(OnSetColorCmd, CanSetColorCmd);
        }

        #endregion

        #region Events

        public override void OnApplyTemplate()
        {
            // Parts are looked up by name; a missing part returns null and is simply not hooked.
            m_valueTb = (UIElement)GetTemplateChild("PART_valueTb");
            m_textTb = (UIElement)GetTemplateChild("PART_textTb");

            if (m_valueTb != null)
            {
                m_valueTb.GotFocus += TbFocused;
                m_valueTb.LostFocus += TbUnFocused;
            }

            if(m_textTb != null)
            {
                m_textTb.GotFocus += TbFocused;
                m_textTb.LostFocus += TbUnFocused;
            }

            // Applies a focus request made before the template existed, when the property callback
            // could not reach the parts.
            if (IsRowFocused)
                m_valueTb?.Focus();
        }

        /// <summary>
        /// Lets code outside the row, such as TextConverter, force bound ResultText to be re-read,
        /// for example after Text or LocalizedTextKey changed through a binding.
        /// </summary>
        public void FireResultStringChanged() => OnPropertyChanged("ResultText");

        #endregion

        #region Event handlers

        private void TbUnFocused(object sender, RoutedEventArgs e)
        {
            // Focus landing on a direct child of the linked commands panel keeps the row marked
            // focused. Nested descendants are not matched by Children.Contains.
            if (LinkedCommandsPanel != null && Keyboard.FocusedElement is UIElement elem && LinkedCommandsPanel.Children.Contains(elem))
                return;

            // Focus passing from one part to the other leaves the row focused, because the other
            // part then has keyboard focus.
            if (!m_valueTb.IsKeyboardFocusWithin && !m_textTb.IsKeyboardFocusWithin)
                IsRowFocused = false;
        }

        private void TbFocused(object sender, RoutedEventArgs e) => IsRowFocused = true;

        #endregion

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Returns true and raises the notification only when the new value differs under the
        /// default equality comparer.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }

    internal class TextConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Returning itself lets the converter be written inline in XAML as a markup extension.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Needs at least two values with a RowControl first. It then raises the row's
            // ResultText notification and returns the row. Any other input is returned as the raw
            // values array.
            if (values.Length > 1 && values[0] is RowControl rowControl)
            {
                rowControl.FireResultStringChanged();

                return rowControl;
            }

            return values;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Every target gets Binding.DoNothing, so converting back never writes to any source.
            object[] resultArr = new object[targetTypes.Length];
            for (int i = 0; i < targetTypes.Length; i++)
                resultArr[i] = Binding.DoNothing;

            return resultArr.ToArray();
        }
    }
}
