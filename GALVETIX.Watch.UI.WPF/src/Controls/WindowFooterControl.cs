/*
 * Footer control that carries save, close and cancel commands, a visibility flag for each of those
 * three buttons, a busy flag, a Cancel button reference and a collection of extra elements. It has
 * no behavior of its own: it stores these values as dependency properties for its template and
 * bindings. The constructor gives each instance its own empty element collection.
 */
namespace GALVETIX.Watch.UI.WPF.Controls
{
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class WindowFooterControl : Control
    {
        #region Fields

        /// <summary>
        /// Registered without a default. A collection default in metadata would be one object
        /// shared by every instance, so the constructor creates the collection per control instead.
        /// </summary>
        public static readonly DependencyProperty ElementsProperty = DependencyProperty.Register(
            nameof(Elements),
            typeof(ObservableCollection<UIElement>),
            typeof(WindowFooterControl));

        /// <summary>
        /// No metadata, so this flag defaults to bool's default, false. The same holds for the
        /// close and cancel flags, so all three buttons are off unless a caller sets them true.
        /// </summary>
        public static readonly DependencyProperty ShowSaveButtonProperty = DependencyProperty.Register(
            nameof(ShowSaveButton),
            typeof(bool),
            typeof(WindowFooterControl));

        public static readonly DependencyProperty ShowCloseButtonProperty = DependencyProperty.Register(
            nameof(ShowCloseButton),
            typeof(bool),
            typeof(WindowFooterControl));

        public static readonly DependencyProperty ShowCancelButtonProperty = DependencyProperty.Register(
            nameof(ShowCancelButton),
            typeof(bool),
            typeof(WindowFooterControl));

        public static readonly DependencyProperty SaveCommandProperty = DependencyProperty.Register(
            nameof(SaveCommand),
            typeof(ICommand),
            typeof(WindowFooterControl));

        public static readonly DependencyProperty CloseCommandProperty = DependencyProperty.Register(
            nameof(CloseCommand),
            typeof(ICommand),
            typeof(WindowFooterControl));

        public static readonly DependencyProperty CancelCommandProperty = DependencyProperty.Register(
            nameof(CancelCommand),
            typeof(ICommand),
            typeof(WindowFooterControl));

        /// <summary>
        /// Typed as Button, so only a Button or null can be stored here.
        /// </summary>
        public static readonly DependencyProperty CancelButtonProperty = DependencyProperty.Register(
            nameof(CancelButton),
            typeof(Button),
            typeof(WindowFooterControl));

        /// <summary>
        /// The only flag given an explicit default, and it is also false.
        /// </summary>
        public static readonly DependencyProperty InProgressProperty = DependencyProperty.Register(
            nameof(InProgress),
            typeof(bool),
            typeof(WindowFooterControl),
            new PropertyMetadata(false));

        #endregion

        #region Properties

        /// <summary>
        /// The getter returns whatever collection is currently set, which is null only if a caller
        /// assigns null after construction.
        /// </summary>
        public ObservableCollection<UIElement> Elements { get => (ObservableCollection<UIElement>)GetValue(ElementsProperty); set => SetValue(ElementsProperty, value); }

        public bool ShowSaveButton { get => (bool)GetValue(ShowSaveButtonProperty); set => SetValue(ShowSaveButtonProperty, value); }

        public bool ShowCloseButton { get => (bool)GetValue(ShowCloseButtonProperty); set => SetValue(ShowCloseButtonProperty, value); }

        public bool ShowCancelButton { get => (bool)GetValue(ShowCancelButtonProperty); set => SetValue(ShowCancelButtonProperty, value); }

        public ICommand SaveCommand { get => (ICommand)GetValue(SaveCommandProperty); set => SetValue(SaveCommandProperty, value); }

        public ICommand CloseCommand { get => (ICommand)GetValue(CloseCommandProperty); set => SetValue(CloseCommandProperty, value); }

        public ICommand CancelCommand { get => (ICommand)GetValue(CancelCommandProperty); set => SetValue(CancelCommandProperty, value); }

        public Button CancelButton { get => (Button)GetValue(CancelButtonProperty); set => SetValue(CancelButtonProperty, value); }

        public bool InProgress { get => (bool)GetValue(InProgressProperty); set => SetValue(InProgressProperty, value); }

        #endregion // Properties

        public WindowFooterControl()
        {
            // Every footer gets its own empty collection, so elements added to one footer never
            // appear in another.
            Elements = new ObservableCollection<UIElement>();
        }
    }
}
