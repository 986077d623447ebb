/*
 * A DevExpress text editor that normalizes its EditValue during validation before handing the
 * final verdict to the base editor. The constructor wires theme-driven caret and selection
 * colours, validation on lost focus, and a clear command. DoValidate first rewrites number-list
 * input when TextEdtMode is NumericDiapazon, then applies rules chosen by MaskType: masked text is
 * padded from DefaultValue, and numeric and TimeSpan values are clamped to Minimum and Maximum.
 * The Minimum and Maximum change callbacks keep the two bounds ordered and clamp numeric values at
 * once. TurnOnIndication flashes the borders found in OnApplyTemplate, so the template must be
 * applied before the animation runs.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using DevExpress.Xpf.Editors;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Common.WPF.Framework.Theming;
using Brushes = System.Windows.Media.Brushes;
using Label = System.Windows.Controls.Label;
using Color = System.Windows.Media.Color;
using System.Windows.Controls.Primitives;

namespace GALVETIX.Controls.DevExpress.CustomControls.TextEdit
{
    public class NSTextEdit : global::DevExpress.Xpf.Editors.TextEdit
    {
        #region private field

        /// <summary>
        /// Set from the template part named MainBorder in OnApplyTemplate and null before then.
        /// RunIndicationAnimation recolours it and later rebinds it.
        /// </summary>
        private Border m_mainBorder;
        private Border m_bottomBorder;
        /// <summary>
        /// With cycles of 800 ms, three repeats make the border flash last about 2.4 seconds.
        /// </summary>
        private const int m_animationRepeatCount = 3;
        #endregion

        public NSTextEdit()
        {
            // Requests validation while the user types, in addition to the explicit DoValidate
            // call made on lost focus.
            this.ValidateOnTextInput = true;

            ClearCmd = CommandHelper.Instance.NewCmd(OnClearCmd, CanClearCmd); 

            // UiResources lists the library's XAML dictionaries, NSTextEdit.xaml among them.
            // Creating it also runs its static constructor.
            UiResourceLoader.InitDxControl(new UiResources(), this, new UiResourcesForTextEdit());

            // The same handler is attached to the control's own Loaded event and, when present, to
            // EditCore's. The caret colours are therefore reapplied on either event, even if
            // EditCore does not exist yet at construction.
            Loaded += EditCoreOnLoaded;

            if (EditCore != null)
            { 
                EditCore.Loaded += EditCoreOnLoaded;
            }

            // The handler is attached to a global singleton. Removing it on Unloaded stops the
            // singleton from keeping a reference to this control.
            GlobalThemeHelper.Instance.ThemeChanged += InstanceOnThemeChanged;

            Unloaded += delegate
            {
                GlobalThemeHelper.Instance.ThemeChanged -= InstanceOnThemeChanged;
            };

            LostFocus += OnLostFocus;
        }

        #region Overrides

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // If either named part is missing from the template, the matching field keeps its
            // earlier value.
            if (Template?.FindName("MainBorder", this) is Border mainBorder)
            {
                m_mainBorder = mainBorder;
            }

            if (Template?.FindName("BottomBorder", this) is Border bottomBorder)
            {
                m_bottomBorder = bottomBorder;
            }
        }

        #endregion

        #region Events

        private void OnLostFocus(object sender, RoutedEventArgs e)
        {
            DoValidate();
        }

        private void InstanceOnThemeChanged()
        {
            UpdateCaretBrushColor();
        }

        private void EditCoreOnLoaded(object sender, RoutedEventArgs e)
        {
            UpdateCaretBrushColor();

            var sv = VisualHelper.FindChild<ScrollViewer>(this);
            if (sv != null)
            {
                sv.Opacity = 1.0;
            }
        }

        #endregion

        #region Functions

        private void UpdateCaretBrushColor()
        {
            // Only a TextBox edit core is restyled; any other edit core leaves the colours
            // untouched.
            var tb = EditCore as TextBox;
            if (tb == null)
            {
                return;
            }

            var theme = GlobalThemeHelper.FindThemeCore(GlobalThemeHelper.Instance.SelectedThemeType);

            // Theme lookups use the "as" cast, so a resource that is missing or is not a
            // SolidColorBrush assigns null instead of throwing.
            tb.CaretBrush = theme.GetResource("TEXT_BOX_Foreground") as SolidColorBrush;
            tb.SelectionBrush = theme.GetResource("TEXT_BOX_SelectionBrush") as SolidColorBrush;
            tb.SelectionOpacity = 1.0;
        }

        /// <summary>
        /// Normalizes EditValue in place and then lets base.DoValidate decide validity. The
        /// NumericDiapazon pass runs first. Because that mode also switches MaskType to RegEx, the
        /// RegEx branch runs afterwards on the rewritten text. Every exception, including the
        /// explicit DefaultValue checks, ends in a false result.
        /// </summary>
        public override bool DoValidate()
        {
            try
            {
                if (TextEdtMode == EnumTextEdtMode.NumericDiapazon)
                {
                    // A null value is replaced with DefaultValue, or with an empty string when
                    // DefaultValue is null. Whitespace-only text is left alone. Both cases skip
                    // all the mask branches below.
                    if (EditValue == null || String.IsNullOrEmpty(EditValue?.ToString().Trim()))
                    {
                        if (EditValue == null)
                        {
                            // устанавливаем значение по умолчанию
                            SetValue(EditValueProperty, DefaultValue ?? "");
                        }
                        return base.DoValidate();
                    }
                    var currentText = EditValue?.ToString().Trim();
                    var result = "";
                    bool prewSpaces = true;
                    // Removes leading spaces and any space that follows another space, so runs of
                    // spaces shrink to one. For example, "1  ,  3" becomes "1 , 3".
                    for (int i = 0; i < currentText.Length; i++)
                    {
                        if (currentText[i] == ' ')
                        {
                            if (prewSpaces)
                            {
                                currentText = currentText.Remove(i, 1);
                                i--;
                            }
                            else
                            {
                                prewSpaces = true;
                            }
                        }
                        else
                        {
                            prewSpaces = false;
                        }
                    }
                    // Each comma item is kept when it is a positive integer within the bounds, or
                    // replaced by the bound it exceeds. Other items are split on dashes. With
                    // Minimum 1 and Maximum 10, "3-20, 5" becomes "3-10, 5": 20 is clamped, and "
                    // 5" is kept untrimmed.
                    var array = currentText.Split(',');
                    foreach (var item in array)
                    {
                        int number;
                        if (int.TryParse(item.Trim(), out number) && number > 0)
                        {
                            if (Maximum < number)
                            {
                                result += Maximum;
                            }
                            else if (Minimum > number)
                            {
                                result += Minimum;
                            }
                            else
                                result += item;

                        }
                        else
                        {
                            var dashParts = item.Split('-');
                            foreach (var dashPart in dashParts)
                            {
                                if (int.TryParse(dashPart.Trim(), out number))
                                {
                                    if (Maximum < number)
                                    {
                                        result += Maximum;
                                    }
                                    else if (Minimum > number)
                                    {
                                        result += Minimum;
                                    }
                                    else
                                        result += dashPart;

                                }
                                else
                                {
                                    // A dash part that is not a number keeps only its
                                    // space-separated integer tokens, each clamped and followed by
                                    // a space.
                                    var spaceParts = dashPart.Split(' ');
                                    foreach (var spacePart in spaceParts)
                                    {
                                        if (int.TryParse(spacePart.Trim(), out number))
                                        {
                                            if (Maximum < number)
                                            {
                                                result += Maximum;
                                            }
                                            else if (Minimum > number)
                                            {
                                                result += Minimum;
                                            }
                                            else
                                                result += spacePart;
                                            result += " ";
                                        }
                                    }
                                    if (result.Length > 1)
                                        result = result.Substring(0, result.Length - 1);
                                }
                                result += "-";
                            }
                            // Drops the dash appended after the last dash part.
                            result = result.Substring(0, result.Length - 1);
                        }
                        result += ",";
                    }
                    // The split always yields at least one item, so a trailing comma is always
                    // present here to remove.
                    result = result.Substring(0, result.Length - 1);
                    // Removes spaces beside dashes, turning "3 -10" into "3-10".
                    result = result.Replace("- ", "-");
                    result = result.Replace(" -", "-");
                    // An input that reduces to nothing takes DefaultValue, which may be null.
                    if (result.Length == 0)
                        result = DefaultValue;
                    SetValue(EditValueProperty, result);
                }

                // The Simple-mask repair runs only when the base validation has already failed. A
                // Simple mask that passes skips the else-if chain and reaches the final base call.
                if (MaskType == MaskType.Simple && !base.DoValidate())
                {
                    // Mask is used as a .NET regular expression, and IsMatch succeeds on a match
                    // anywhere in the text unless the pattern is anchored.
                    Regex regex = new Regex(Mask);
                    if (EditValue != null && regex.IsMatch(EditValue.ToString()))
                    {
                        return base.DoValidate();
                    }

                    if (DefaultValue == null)
                        throw new Exception("DefaultValue cannot be null.");

                    if (EditValue == null)
                    {
                        //если EditValue()==null, то не генерится исключение "Подходящего шаблона регулярных выражений не существует."
                        SetValue(EditValueProperty, "");
                    }

                    var editText = EditText;
                    var str = "";

                    // Each '_' placeholder is filled from DefaultValue at the same index, and
                    // other characters are kept. With EditText "12:_5" and DefaultValue "00:00",
                    // the result is "12:05". A '_' at or beyond DefaultValue's length is dropped.
                    if (editText.Length >= DefaultValue.Length)
                    {
                        for (int i = 0; i < editText.Length; i++)
                        {
                            if (editText[i] != '_')
                            {
                                str += editText[i].ToString();
                            }
                            else
                            {
                                if (DefaultValue.Length > i)
                                    str += DefaultValue[i].ToString();
                            }
                        }
                    }
                    else
                    {
                        // Shorter text is completed with DefaultValue's tail. With EditText "12"
                        // and DefaultValue "00:00", Substring(2, 3) appends ":00", giving "12:00".
                        str = editText.Insert(editText.Length, DefaultValue.Substring(editText.Length, DefaultValue.Length - editText.Length));
                    }

                    SetValue(EditValueProperty, str);
                }
                else if (MaskType == MaskType.RegEx || MaskType == MaskType.Regular)
                {
                    // The NumericDiapazon mask can match the empty string, so IsMatch succeeds for
                    // any non-null value, and that mode always returns here.
                    Regex regex = new Regex(Mask);
                    if (EditValue != null && regex.IsMatch(EditValue.ToString()))
                    {
                        return base.DoValidate();
                    }

                    if (DefaultValue == null)
                        throw new Exception("DefaultValue cannot be null.");

                    if (EditValue == null)
                    {
                        //если EditValue()==null, то не генерится исключение "Подходящего шаблона регулярных выражений не существует."
                        SetValue(EditValueProperty, "");
                    }

                    // Pads from DefaultValue in the same way as the Simple-mask branch above.
                    var editText = EditText;
                    var str = "";

                    if (editText.Length >= DefaultValue.Length)
                    {
                        for (int i = 0; i < editText.Length; i++)
                        {
                            if (editText[i] != '_')
                            {
                                str += editText[i].ToString();
                            }
                            else
                            {
                                if (DefaultValue.Length > i)
                                    str += DefaultValue[i].ToString();
                            }
                        }
                    }
                    else
                    {
                        str = editText.Insert(editText.Length, DefaultValue.Substring(editText.Length, DefaultValue.Length - editText.Length));
                    }

                    SetValue(EditValueProperty, str);
                }
                else if (MaskType == MaskType.Numeric)
                {
                    // An empty read-only editor is reported valid and left null.
                    if (EditValue == null && IsReadOnly)
                        return true;
                    if (EditValue == null || string.IsNullOrWhiteSpace(EditValue.ToString()))
                    {
                        SetValue(EditValueProperty, 0);
                    }

                    // The type is read after an empty value has been reset to the int 0. Clamped
                    // bounds are converted back to that type, so an int 15 with Maximum 10 becomes
                    // the int 10.
                    var type = EditValue.GetType();
                    if (!Double.TryParse(EditValue?.ToString(), out _))
                    {
                        SetValue(EditValueProperty, System.Convert.ChangeType(Minimum, type));
                    }
                    else
                    {
                        var doubleValue = System.Convert.ToDouble(EditValue);
                        // Both checks compare against the original value. While the bound
                        // callbacks keep Minimum no greater than Maximum, at most one of them
                        // changes EditValue.
                        if (Maximum < doubleValue)
                        {
                            SetValue(EditValueProperty, System.Convert.ChangeType(Maximum, type));
                        }

                        if (Minimum > doubleValue)
                        {
                            SetValue(EditValueProperty, System.Convert.ChangeType(Minimum, type));
                        }
                    }
                }
                else if (MaskType == MaskType.TimeSpan)
                {
                    // A null value becomes zero, a value of any other type throws and yields
                    // false, and bounds are compared in seconds. With Maximum 3600, a value of two
                    // hours is cut to one hour.
                    if (EditValue == null)
                    {
                        SetValue(EditValueProperty, TimeSpan.Zero);
                    }

                    if (EditValue.GetType() != typeof(TimeSpan))
                    {
                        throw new Exception("EditValue must be TimeSpan.");
                    }

                    if (Maximum < ((TimeSpan)EditValue).TotalSeconds)
                    {
                        SetValue(EditValueProperty, TimeSpan.FromSeconds(Maximum));
                    }

                    if (Minimum > ((TimeSpan)EditValue).TotalSeconds)
                    {
                        SetValue(EditValueProperty, TimeSpan.FromSeconds(Minimum));
                    }
                }

                return base.DoValidate();
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        public EnumTextEdtMode TextEdtMode
        {
            get { return (EnumTextEdtMode)GetValue(TextEdtModeProperty); }
            set { SetValue(TextEdtModeProperty, value); }
        }

        /// <summary>
        /// Choosing NumericDiapazon switches the editor to a RegEx mask of digits, dashes, commas
        /// and spaces. Changing to another mode leaves that mask in place.
        /// </summary>
        public static readonly DependencyProperty TextEdtModeProperty = DependencyProperty.Register("TextEdtMode", typeof(EnumTextEdtMode), typeof(NSTextEdit), new PropertyMetadata(EnumTextEdtMode.Default, PropertyChangedCallback));

        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as NSTextEdit;

            if (control == null)
                return;

            if (e.Property != TextEdtModeProperty)
                return;

            if (e.NewValue is EnumTextEdtMode mode && mode == EnumTextEdtMode.NumericDiapazon)
            {
                control.MaskType = MaskType.RegEx;
                control.Mask = @"(\d|[-]|[,]|[ ])*";
            }
        }

        /// <summary>
        /// The registered type is double, so the parse fallback covers only stored values of
        /// another type. An unparsable value reads as double.MinValue.
        /// </summary>
        public double Minimum
        {
            get
            {
                var val = GetValue(MinimumProperty);
                if (val is double)
                {
                    return (double)val;
                }
                else
                {
                    if (Double.TryParse(val.ToString(), out double res))
                    {
                        return res;
                    }
                    else
                    {
                        return double.MinValue;
                    }
                }
            }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// The default of double.MinValue means there is no lower bound until one is set.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(double), typeof(NSTextEdit), new PropertyMetadata(double.MinValue, OnMinimumChanged));

        private static void OnMinimumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as NSTextEdit;

            if (control == null)
                return;

            if (e.Property != MinimumProperty)
                return;

            // Raising Minimum above Maximum drags Maximum up to match, which also triggers
            // OnMaximumChanged. For example, setting Minimum to 50 while Maximum is 10 makes
            // Maximum 50.
            if (control.Minimum > control.Maximum)
            {
                control.SetValue(MaximumProperty, control.Minimum);
            }

            // Immediate clamping applies only to Numeric and TimeSpanAdvancingCaret masks, and
            // only when the value's text parses as a double. A TimeSpan's text such as "01:00:00"
            // does not parse, so it is skipped.
            if (control.EditValue == null || (control.MaskType != MaskType.Numeric && control.MaskType != MaskType.TimeSpanAdvancingCaret))
                return;
            if (!Double.TryParse(control.EditValue.ToString(), out double val))
                return;

            if (control.Minimum > val)
            {
                // The clamped value is stored as a double, whatever type EditValue had before.
                control.SetValue(EditValueProperty, control.Minimum);
            }
        }

        public double Maximum
        {
            get
            {
                var val = GetValue(MaximumProperty);
                if (val is double)
                {
                    return (double)val;
                }
                else
                {
                    if (Double.TryParse(val.ToString(), out double res))
                    {
                        return res;
                    }
                    else
                    {
                        return double.MinValue;
                    }
                }
            }
            set { SetValue(MaximumProperty, value); }
        }

        /// <summary>
        /// The default of double.MaxValue means there is no upper bound until one is set.
        /// </summary>
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(double), typeof(NSTextEdit), new PropertyMetadata(double.MaxValue, OnMaximumChanged));

        private static void OnMaximumChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as NSTextEdit;

            if (control == null)
                return;

            if (e.Property != MaximumProperty)
                return;

            if (control.Maximum < control.Minimum)
            {
                // SetCurrentValue lowers Minimum without replacing any binding or local value
                // source on it.
                control.SetCurrentValue(MinimumProperty, control.Maximum);
            }

            if (control.EditValue == null || (control.MaskType != MaskType.Numeric && control.MaskType != MaskType.TimeSpanAdvancingCaret))
                return;
            if (!Double.TryParse(control.EditValue.ToString(), out double val))
                return;

            if (control.Maximum < val)
            {
                control.SetCurrentValue(EditValueProperty, control.Maximum);
            }
        }

        public bool HasErrorValidation
        {
            get { return (bool)GetValue(HasErrorValidationProperty); }
            set { SetValue(HasErrorValidationProperty, value); }
        }

        public static readonly DependencyProperty HasErrorValidationProperty = DependencyProperty.Register("HasErrorValidation", typeof(bool), typeof(NSTextEdit), new PropertyMetadata(false));

        public string DefaultValue
        {
            get { return (string)GetValue(DefaultValueProperty); }
            set { SetValue(DefaultValueProperty, value); }
        }

        /// <summary>
        /// No default is registered, so DefaultValue is null until set. The Simple and RegEx
        /// repairs then throw inside the try block and validation returns false.
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty = DependencyProperty.Register("DefaultValue", typeof(string), typeof(NSTextEdit), new PropertyMetadata());

        public bool ShowInfoBtn
        {
            get { return (bool)GetValue(ShowInfoBtnProperty); }
            set { SetValue(ShowInfoBtnProperty, value); }
        }

        public static readonly DependencyProperty ShowInfoBtnProperty = DependencyProperty.Register("ShowInfoBtn", typeof(bool), typeof(NSTextEdit), new PropertyMetadata(false));

        public bool ShowClearBtn
        {
            get { return (bool)GetValue(ShowClearBtnProperty); }
            set { SetValue(ShowClearBtnProperty, value); }
        }

        public static readonly DependencyProperty ShowClearBtnProperty = DependencyProperty.Register("ShowClearBtn", typeof(bool), typeof(NSTextEdit), new PropertyMetadata(false));

        public string InfoText
        {
            get { return (string)GetValue(InfoTextProperty); }
            set { SetValue(InfoTextProperty, value); }
        }

        public static readonly DependencyProperty InfoTextProperty = DependencyProperty.Register("InfoText", typeof(string), typeof(NSTextEdit), new PropertyMetadata());

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(NSTextEdit), new PropertyMetadata());

        public Dock HeaderPosition
        {
            get { return (Dock)GetValue(HeaderPositionProperty); }
            set { SetValue(HeaderPositionProperty, value); }
        }

        /// <summary>
        /// A Dock value, which is the input type both DockToGrid converters accept. The default is
        /// Dock.Right.
        /// </summary>
        public static readonly DependencyProperty HeaderPositionProperty = DependencyProperty.Register("HeaderPosition", typeof(Dock), typeof(NSTextEdit),
                new PropertyMetadata(Dock.Right));

        public bool TurnOnIndication
        {
            get { return (bool)GetValue(TurnOnIndicationProperty); }
            set { SetValue(TurnOnIndicationProperty, value); }
        }

        public static readonly DependencyProperty TurnOnIndicationProperty = DependencyProperty.Register("TurnOnIndication", typeof(bool), typeof(NSTextEdit), new PropertyMetadata(false, OnTurnOnIndicationChanged));

        private static void OnTurnOnIndicationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as NSTextEdit;

            // Only a change to true starts the flash. The storyboard resets the flag when it ends,
            // so setting true again replays the flash.
            if (control != null && (bool)e.NewValue)
            {
                control.RunIndicationAnimation();
            }
        }

        private void RunIndicationAnimation()
        {
            // Each 800 ms cycle shows the error colour from 0 ms and the normal theme colour from
            // 400 ms, repeated m_animationRepeatCount times.
            var storyboard = new Storyboard
            {
                RepeatBehavior = new RepeatBehavior(m_animationRepeatCount),
            };

            var mainBorderAnimation = new ColorAnimationUsingKeyFrames
            {
                Duration = TimeSpan.FromMilliseconds(800d)
            };
            var bottomBorderAnimation = new ColorAnimationUsingKeyFrames
            {
                Duration = TimeSpan.FromMilliseconds(800d)
            };

            var frames = new[]
            {
                KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(0)),
                KeyTime.FromTimeSpan(TimeSpan.FromMilliseconds(400))
            };

            // Colours are read by key from the current theme, and each resource is cast directly
            // to SolidColorBrush.
            var normalColor = ((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["TEXT_BOX_Border_normal"]).Color;
            var bottomNormalColor = ((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["TEXT_BOX_Border_bottom_normal"]).Color;
            var errorColor = ((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["CONFIGURATION_Foreground_error"]).Color;

            mainBorderAnimation.KeyFrames.Add(new DiscreteColorKeyFrame(errorColor, frames[0]));
            mainBorderAnimation.KeyFrames.Add(new DiscreteColorKeyFrame(normalColor, frames[1]));
            Storyboard.SetTarget(mainBorderAnimation, m_mainBorder);
            Storyboard.SetTargetProperty(mainBorderAnimation, new PropertyPath("(Border.BorderBrush).(SolidColorBrush.Color)"));

            bottomBorderAnimation.KeyFrames.Add(new DiscreteColorKeyFrame(errorColor, frames[0]));
            bottomBorderAnimation.KeyFrames.Add(new DiscreteColorKeyFrame(bottomNormalColor, frames[1]));
            Storyboard.SetTarget(bottomBorderAnimation, m_bottomBorder);
            Storyboard.SetTargetProperty(bottomBorderAnimation, new PropertyPath("(Border.BorderBrush).(SolidColorBrush.Color)"));

            // Assigns fresh brushes that the storyboard can animate. As local values, they also
            // replace any existing BorderBrush bindings.
            m_mainBorder.BorderBrush = new SolidColorBrush(errorColor);
            m_bottomBorder.BorderBrush =  new SolidColorBrush(errorColor);

            storyboard.Children.Add(mainBorderAnimation);
            storyboard.Children.Add(bottomBorderAnimation);

            // When the flash ends, the flag is cleared and both borders are bound again to the
            // theme brushes, so they follow later theme changes.
            storyboard.Completed += (s, e) =>
            {
                // SetCurrentValue keeps any binding on TurnOnIndication in place.
                SetCurrentValue(TurnOnIndicationProperty, false);

                m_mainBorder.SetBinding(Border.BorderBrushProperty,
                    new ThemeResourceExtension(new ThemeKeyExtension()
                    { ResourceKey = ThemeKeys.TextEditBorderBrush, }).ResourceBinding);

                m_bottomBorder.SetBinding(Border.BorderBrushProperty,
                    new ThemeResourceExtension(new ThemeKeyExtension()
                    { ResourceKey = ThemeKeys.TextEditBottomBorderBrush, }).ResourceBinding);
            };

            storyboard.Begin();
        }


        #region Commands


        public ICommand ClearCmd
        {
            get { return (ICommand)GetValue(ClearCmdProperty); }
            set { SetValue(ClearCmdProperty, value); }
        }

        public static readonly DependencyProperty ClearCmdProperty = DependencyProperty.Register("ClearCmd", typeof(ICommand), typeof(NSTextEdit), new PropertyMetadata());

        private bool CanClearCmd(object obj)
        {
            // Clearing is enabled only for a non-blank value that is not numeric zero. "0", "0.0"
            // and "-0" disable it, while "abc" enables it.
            double numberValue;
            return EditValue != null && !string.IsNullOrWhiteSpace(EditValue.ToString()) 
                                     && !(double.TryParse(EditValue.ToString(), out numberValue) && Math.Abs(numberValue) == 0.0);
        }

        private void OnClearCmd(object obj)
        {

            // A numeric editor clears to 0 when Minimum allows it and to Minimum otherwise. With
            // Minimum 5 the value becomes 5, and with Minimum -10 it becomes 0. Other mask types
            // clear to null.
            if (MaskType == MaskType.Numeric)
                SetCurrentValue(EditValueProperty, (0d > Minimum ? 0d :Minimum));
            else 
                SetCurrentValue(EditValueProperty, null);
        }

        #endregion
    }
}
