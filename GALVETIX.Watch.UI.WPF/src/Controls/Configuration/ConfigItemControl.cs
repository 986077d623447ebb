/*
 * A configuration panel item that shows its content under a header and inside a border taken from
 * its template, and can flash both. When TurnOnIndication becomes true, the header text and the
 * border switch between the theme's error colour and their normal colours three times. After that
 * the flag is set back to false and both are bound to theme resources again. The template must
 * provide a TextBlock named "Header" and a Border named "Border", and OnApplyTemplate must have
 * run before the flash can play.
 */
using GALVETIX.Common.WPF.Framework.Theming;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace GALVETIX.Watch.UI.WPF.Controls.Configuration
{
    /// <summary>
    /// Item панели конфигурации
    /// </summary>
    public class ConfigItemControl : ContentControl
    {
        /// <summary>
        /// Header text with no explicit metadata, so its default is null. It is only stored here;
        /// the template decides where the text is shown.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header",
            typeof(string),
            typeof(ConfigItemControl),
            new UIPropertyMetadata());

        /// <summary>
        /// Defaults to false and has no change callback. This class only stores the value, so any
        /// visual effect of a validation error comes from the template or from bindings.
        /// </summary>
        public static readonly DependencyProperty HasErrorValidationProperty = DependencyProperty.Register(
            "HasErrorValidation", typeof(bool),
            typeof(ConfigItemControl), new PropertyMetadata(false));

        /// <summary>
        /// The change callback starts the flash when the value becomes true. Because the flag is
        /// reset to false when the storyboard completes, a later set to true is a real change and
        /// plays the flash again.
        /// </summary>
        public static readonly DependencyProperty TurnOnIndicationProperty = DependencyProperty.Register(
            "TurnOnIndication", typeof(bool),
            typeof(ConfigItemControl), new PropertyMetadata(false, OnTurnOnIndicationChanged));

        // Постоянные значения
        private const int m_animationRepeatCount = 3;
        // Кешированные объекты
        private TextBlock m_header;


        /// <summary>
        /// The template part named "Border", used as the target of the border colour animation. It
        /// stays null until a template containing that part is applied.
        /// </summary>
        private Border m_border;

        public ConfigItemControl()
        {
        }

        /// <summary>
        /// Each part is cached only if it is found with the expected type. A missing part leaves
        /// the earlier cached value in place, and RunIndicationAnimation needs both parts to be
        /// set.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Описание
            var description = Template?.FindName("Header", this) as TextBlock;
            if (description != null)
            {
                m_header = description;
            }

            // Граница
            var border = Template?.FindName("Border", this) as Border;
            if (border != null)
            {
                m_border = border;
            }
        }

        /// <summary>Описание элемента</summary>
        public string Header
        {
            get
            {
                return (string)GetValue(HeaderProperty);
            }
            set
            {
                SetValue(HeaderProperty, value);
            }
        }

        /// <summary>Срабатывает ли валидатор            
        /// </summary>
        public bool HasErrorValidation
        {
            get => (bool)GetValue(HasErrorValidationProperty);
            set => SetValue(HasErrorValidationProperty, value);
        }

        /// <summary>Включить индикацию элемента
        /// </summary>
        public bool TurnOnIndication
        {
            get => (bool)GetValue(TurnOnIndicationProperty);
            set => SetValue(TurnOnIndicationProperty, value);
        }

        /// <summary>
        /// Only a change to true does anything here. Setting the flag to false neither stops nor
        /// undoes a flash that is already running.
        /// </summary>
        private static void OnTurnOnIndicationChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ConfigItemControl itemControl && (bool)e.NewValue)
            {
                itemControl.RunIndicationAnimation();
            }
        }

        #region Animation

        private void RunIndicationAnimation()
        {
            // If the template has not been applied or lacks either part, the method returns
            // without animating.
            if (m_header == null || m_border == null)
            {
                return;
            }

            // Create Storyboard
            var storyboard = new Storyboard
            {
                RepeatBehavior = new RepeatBehavior(m_animationRepeatCount),
            };

            // Create Header ColorAnimation
            var textBlockColorAnimation = new ColorAnimationUsingKeyFrames
            {
                Duration = System.TimeSpan.FromMilliseconds(800),
            };

            // Create Border Border.BorderBrush ColorAnimation
            var borderColorAnimation = new ColorAnimationUsingKeyFrames()
            {
                Duration = System.TimeSpan.FromMilliseconds(800),
            };

            // отступы от одного цвета к другому
            var indentKeyTimes = new[]
            {
                KeyTime.FromTimeSpan(System.TimeSpan.FromMilliseconds(0)),
                KeyTime.FromTimeSpan(System.TimeSpan.FromMilliseconds(400)),
            };

            // All three theme entries are cast to SolidColorBrush, so each must be a solid brush
            // for its Color to be read.
            Color configForeground = ((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["CONFIGURATION_Foreground"]).Color;
            Color configBorder = ((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["CONFIGURATION_Section_Border"]).Color;
            Color configErrorForeground = ((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["CONFIGURATION_Foreground_error"]).Color;

            // Each cycle lasts 800 ms. At 0 ms the colour jumps to the error colour, and at 400 ms
            // it jumps back to the normal colour. These are discrete key frames, so there is no
            // fade. With three repeats the whole flash takes about 2.4 s.
            textBlockColorAnimation.KeyFrames.Add(new DiscreteColorKeyFrame(configErrorForeground, indentKeyTimes[0]));
            textBlockColorAnimation.KeyFrames.Add(new DiscreteColorKeyFrame(configForeground, indentKeyTimes[1]));
            // The property path reaches the Color of the header's Foreground brush, so that brush
            // must be a SolidColorBrush when the storyboard begins.
            Storyboard.SetTarget(textBlockColorAnimation, m_header);
            Storyboard.SetTargetProperty(textBlockColorAnimation, new PropertyPath("(TextBlock.Foreground).(SolidColorBrush.Color)"));

            borderColorAnimation.KeyFrames.Add(new DiscreteColorKeyFrame(configErrorForeground, indentKeyTimes[0]));
            borderColorAnimation.KeyFrames.Add(new DiscreteColorKeyFrame(configBorder, indentKeyTimes[1]));
            Storyboard.SetTarget(borderColorAnimation, m_border);
            Storyboard.SetTargetProperty(borderColorAnimation, new PropertyPath("(Border.BorderBrush).(SolidColorBrush.Color)"));

            // Красим в начальный цвет
            m_header.Foreground = new SolidColorBrush(configErrorForeground);
            // Together with the header line above, this gives each target a new local
            // SolidColorBrush in the error colour. The animated Color paths then change a brush
            // owned by this control rather than a theme resource brush. Setting these local
            // brushes also replaces any theme binding, which is why Completed binds both
            // properties again.
            m_border.BorderBrush = new SolidColorBrush(configErrorForeground);

            // Set Storyboard
            storyboard.Children.Add(textBlockColorAnimation);
            storyboard.Children.Add(borderColorAnimation);
            // Completion resets the flag so the next request to flash is seen as a change. It then
            // rebinds both brushes to theme resources, so the header and border follow the theme
            // again instead of keeping the last animated colours.
            storyboard.Completed += (s, e) =>
            {
                // Отправляем вызов анимации на строну модели
                TurnOnIndication = false;

                // Перекрашиваем в основные цвета через привязку к ресурсам темы
                m_header.SetBinding(TextBlock.ForegroundProperty, new ThemeResourceExtension(new ThemeKeyExtension()
                {
                    ResourceKey = ThemeKeys.CONFIGURATION_Foreground
                }).ResourceBinding);

                // This mirrors the header rebinding for the border brush, using the section border
                // key, the same colour the border animation returns to at 400 ms.
                m_border.SetBinding(Border.BorderBrushProperty, new ThemeResourceExtension(new ThemeKeyExtension()
                {
                    ResourceKey = ThemeKeys.CONFIGURATION_Section_Border
                }).ResourceBinding);
            };

            // Go
            storyboard.Begin();
        }

        #endregion
    }
}
