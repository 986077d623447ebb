/*
 * Defines a WPF control with no logic of its own, for a floating zoom toolbar. It exposes thirteen
 * dependency properties: a slider object, focus, zoom-in, zoom-out and pan commands with their
 * parameters, and a flag for the zoom-in button. The static constructor registers every property
 * and sets the default style key. The instance properties only read and write those registrations,
 * so all visible behavior depends on the template and bindings that use them.
 */
namespace GALVETIX.Watch.UI.WPF.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;


    public class FloatingToolbarZoom : Control
    {
        #region Properties
        /// <summary>
        /// Each of these readonly fields starts as null and is assigned once in the static
        /// constructor. That constructor runs before any instance is created or any static member
        /// is used, so a property wrapper always reads a registered property.
        /// </summary>
        public static readonly DependencyProperty SliderProperty = default(DependencyProperty);

        public static readonly DependencyProperty FocusCommandProperty = default(DependencyProperty);

        public static readonly DependencyProperty FocusCommandParameterProperty = default(DependencyProperty);

        public static readonly DependencyProperty ZoomInCommandProperty = default(DependencyProperty);

        public static readonly DependencyProperty ZoomInCommandParameterProperty = default(DependencyProperty);

        public static readonly DependencyProperty ShowZoomInButtonProperty = default(DependencyProperty);

        public static readonly DependencyProperty ZoomOutCommandProperty = default(DependencyProperty);

        public static readonly DependencyProperty ZoomOutCommandParameterProperty = default(DependencyProperty);

        public static readonly DependencyProperty PanCommandProperty = default(DependencyProperty);

        public static readonly DependencyProperty PanUpCommandParameterProperty = default(DependencyProperty);

        public static readonly DependencyProperty PanDownCommandParameterProperty = default(DependencyProperty);

        public static readonly DependencyProperty PanLeftCommandParameterProperty = default(DependencyProperty);

        public static readonly DependencyProperty PanRightCommandParameterProperty = default(DependencyProperty);

        /// <summary>
        /// Registration happens here rather than in the field initializers, but the result is the
        /// same: one registration per field, all owned by FloatingToolbarZoom.
        /// </summary>
        static FloatingToolbarZoom()
        {
            // Registering by nameof keeps the registered name equal to the CLR wrapper's name,
            // which bindings and setters resolve against. The object type and null default let
            // Slider hold any value.
            SliderProperty = DependencyProperty.Register(nameof(Slider), typeof(object), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            FocusCommandProperty = DependencyProperty.Register(nameof(FocusCommand), typeof(ICommand), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            FocusCommandParameterProperty = DependencyProperty.Register(nameof(FocusCommandParameter), typeof(object), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            ZoomInCommandProperty = DependencyProperty.Register(nameof(ZoomInCommand), typeof(ICommand), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            ZoomInCommandParameterProperty = DependencyProperty.Register(nameof(ZoomInCommandParameter), typeof(object), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            // This is the only registration with a non-null default, so the zoom-in flag stays
            // true unless a caller sets it false.
            ShowZoomInButtonProperty = DependencyProperty.Register(nameof(ShowZoomInButton), typeof(bool), typeof(FloatingToolbarZoom), new PropertyMetadata(true));
            ZoomOutCommandProperty = DependencyProperty.Register(nameof(ZoomOutCommand), typeof(ICommand), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            ZoomOutCommandParameterProperty = DependencyProperty.Register(nameof(ZoomOutCommandParameter), typeof(object), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            // One command serves all four pan directions. The direction can reach it only through
            // whichever of the four pan parameter properties is passed along with it.
            PanCommandProperty = DependencyProperty.Register(nameof(PanCommand), typeof(ICommand), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            PanUpCommandParameterProperty = DependencyProperty.Register(nameof(PanUpCommandParameter), typeof(object), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            PanDownCommandParameterProperty = DependencyProperty.Register(nameof(PanDownCommandParameter), typeof(object), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            PanLeftCommandParameterProperty = DependencyProperty.Register(nameof(PanLeftCommandParameter), typeof(object), typeof(FloatingToolbarZoom), new PropertyMetadata(null));
            PanRightCommandParameterProperty = DependencyProperty.Register(nameof(PanRightCommandParameter), typeof(object), typeof(FloatingToolbarZoom), new PropertyMetadata(null));

            // Points the default style lookup at this type, so WPF applies the theme style keyed
            // by FloatingToolbarZoom. Without this line the control keeps Control's style key and
            // gets no template of its own.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FloatingToolbarZoom), new FrameworkPropertyMetadata(typeof(FloatingToolbarZoom)));
        }

        /// <summary>
        /// Typed as object, so any value can be assigned and no type check or conversion happens
        /// here.
        /// </summary>
        public object Slider
        {
            get => GetValue(SliderProperty);
            set => SetValue(SliderProperty, value);
        }

        public ICommand FocusCommand
        {
            // The cast yields null while no command is set, because the registered default is
            // null. Callers must check for null before calling Execute.
            get => (ICommand)GetValue(FocusCommandProperty);
            set => SetValue(FocusCommandProperty, value);
        }

        public object FocusCommandParameter
        {
            get => GetValue(FocusCommandParameterProperty);
            set => SetValue(FocusCommandParameterProperty, value);
        }

        public ICommand ZoomInCommand
        {
            get => (ICommand)GetValue(ZoomInCommandProperty);
            set => SetValue(ZoomInCommandProperty, value);
        }

        public object ZoomInCommandParameter
        {
            get => GetValue(ZoomInCommandParameterProperty);
            set => SetValue(ZoomInCommandParameterProperty, value);
        }

        public bool ShowZoomInButton
        {
            // Unboxing cannot fail here, because the property is registered as bool with a bool
            // default, so GetValue never returns null for it.
            get => (bool)GetValue(ShowZoomInButtonProperty);
            set => SetValue(ShowZoomInButtonProperty, value);
        }

        public ICommand ZoomOutCommand
        {
            get => (ICommand)GetValue(ZoomOutCommandProperty);
            set => SetValue(ZoomOutCommandProperty, value);
        }

        public object ZoomOutCommandParameter
        {
            get => GetValue(ZoomOutCommandParameterProperty);
            set => SetValue(ZoomOutCommandParameterProperty, value);
        }

        /// <summary>
        /// Like the other command properties, this only stores the ICommand; the class never
        /// executes it.
        /// </summary>
        public ICommand PanCommand
        {
            get => (ICommand)GetValue(PanCommandProperty);
            set => SetValue(PanCommandProperty, value);
        }

        public object PanUpCommandParameter
        {
            get => GetValue(PanUpCommandParameterProperty);
            set => SetValue(PanUpCommandParameterProperty, value);
        }

        public object PanDownCommandParameter
        {
            get => GetValue(PanDownCommandParameterProperty);
            set => SetValue(PanDownCommandParameterProperty, value);
        }

        public object PanLeftCommandParameter
        {
            get => GetValue(PanLeftCommandParameterProperty);
            set => SetValue(PanLeftCommandParameterProperty, value);
        }

        public object PanRightCommandParameter
        {
            get => GetValue(PanRightCommandParameterProperty);
            set => SetValue(PanRightCommandParameterProperty, value);
        }

        #endregion Properties
    }
}
