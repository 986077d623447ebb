/*
 * Shows a flyout message, optionally with a link and a close button, and keeps a read-only IsShown
 * flag in step with that content. Coerce callbacks on Text and ShowLink pass the incoming value to
 * UpdateIsShown before it is stored, so the method can compare it with the still-current value.
 * IsShown can be set only through the private key: by UpdateIsShown and by the close command built
 * in the constructor, whose can-execute check follows IsShown.
 */
namespace GALVETIX.Watch.UI.WPF.Controls
{
    using GALVETIX.Common.WPF.Framework.Commands;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class FlyoutControl : Control
    {
        /// <summary> Fly in/out text </summary>
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public bool ShowLink { get => (bool)GetValue(ShowLinkProperty); set => SetValue(ShowLinkProperty, value); }

        public string LinkText { get => (string)GetValue(LinkTextProperty); set => SetValue(LinkTextProperty, value); }

        public string LinkDescription { get => (string)GetValue(LinkDescriptionProperty); set => SetValue(LinkDescriptionProperty, value); }

        public bool ShowCloseButton { get => (bool)GetValue(ShowCloseButtonProperty); set => SetValue(ShowCloseButtonProperty, value); }

        /// <summary> The visibility of the popup (open/closed) </summary>
        public bool IsShown => (bool)GetValue(IsShownPropertyKey.DependencyProperty);

        /// <summary>
        /// The close command is enabled only while the flyout is shown.
        /// </summary>
        private bool CanCloseCmd(object obj) => IsShown;

        private void OnCloseCmd(object obj)
        {
            // Only IsShown changes here. Text and ShowLink keep their values until they are
            // changed or cleared.
            SetValue(IsShownPropertyKey, false);
        }

        /// <summary> link command </summary>
        public ICommand LinkCmd { get => (ICommand)GetValue(LinkCmdProperty); set => SetValue(LinkCmdProperty, value); }

        public ICommand CloseCmd { get => (ICommand)GetValue(CloseCmdProperty); set => SetValue(CloseCmdProperty, value); }

        public FlyoutControl()
        {
            // Created per instance because its delegates point at this control's own OnCloseCmd
            // and CanCloseCmd.
            CloseCmd = CommandHelper.Instance.NewCmd(OnCloseCmd, CanCloseCmd);
        }

        /// <summary>
        /// Order matters. If ShowLink is still true, setting Text to null leaves IsShown unchanged;
        /// the following ShowLink = false then sees null text and sets IsShown false. Either way
        /// the flyout ends up hidden.
        /// </summary>
        public void Clear()
        {
            Text = null;
            ShowLink = false;
        }

        /// <summary>
        /// Runs inside the coerce callbacks before the new value is stored, so Text and ShowLink
        /// still hold their old values here.
        /// </summary>
        private void UpdateIsShown(string newText, bool newShowLoadLink)
        {
            // Hides the flyout when there is neither text nor link. For example, Text set to null
            // while ShowLink is false makes IsShown false; with ShowLink true neither branch runs
            // and IsShown keeps its value.
            if (string.IsNullOrEmpty(newText) && !newShowLoadLink)
            {
                SetValue(IsShownPropertyKey, false);
            }

            // Fires only for a real change to the visible content: new non-empty text that differs
            // from the current text, or the link turning on. Example: when Text goes from "A" to
            // "B", IsShown goes false then true, so anything reacting to IsShown becoming true
            // runs again.
            if (!string.IsNullOrEmpty(newText) && newText != Text
                || (newShowLoadLink && newShowLoadLink != ShowLink))
            {
                //trick to re-trigger "IsShown" when it stays "true" while the content is modified !
                SetValue(IsShownPropertyKey, false);
                SetValue(IsShownPropertyKey, true);
            }
        }

        #region Fields

        /// <summary>
        /// The arguments after the default are an empty change callback and a coerce callback. The
        /// coerce callback is where UpdateIsShown runs.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            nameof(Text),
            typeof(string),
            typeof(FlyoutControl),
            new PropertyMetadata((string)null, (o, args) => { }, (o, value) =>
            {
                ((FlyoutControl)o).UpdateIsShown((string)value, ((FlyoutControl)o).ShowLink);

                // Returning the value unchanged means coercion never alters Text; the callback
                // exists only for its side effect on IsShown.
                return value;
            }));

        public static readonly DependencyProperty ShowLinkProperty = DependencyProperty.Register(
            nameof(ShowLink),
            typeof(bool),
            typeof(FlyoutControl),
            new PropertyMetadata(false, (o, args) => { }, (o, value) =>
            {
                ((FlyoutControl)o).UpdateIsShown(((FlyoutControl)o).Text, (bool)value);

                return value;
            }));

        public static readonly DependencyProperty LinkTextProperty = DependencyProperty.Register(
            nameof(LinkText),
            typeof(string),
            typeof(FlyoutControl),
            new PropertyMetadata((string)null, (o, args) => { }));

        public static readonly DependencyProperty LinkDescriptionProperty = DependencyProperty.Register(
            nameof(LinkDescription),
            typeof(string),
            typeof(FlyoutControl),
            new PropertyMetadata((string)null, (o, args) => { }));

        public static readonly DependencyProperty ShowCloseButtonProperty = DependencyProperty.Register(
            nameof(ShowCloseButton),
            typeof(bool),
            typeof(FlyoutControl),
            new PropertyMetadata(true));

        /// <summary>
        /// Registered read-only with the key kept private, so outside code can read IsShown but not
        /// set it. The empty metadata gives it bool's default, false.
        /// </summary>
        private static readonly DependencyPropertyKey IsShownPropertyKey = DependencyProperty.RegisterReadOnly(
            nameof(IsShown),
            typeof(bool),
            typeof(FlyoutControl),
            new PropertyMetadata());

        public static readonly DependencyProperty LinkCmdProperty = DependencyProperty.Register(
            nameof(LinkCmd),
            typeof(ICommand),
            typeof(FlyoutControl));

        public static readonly DependencyProperty CloseCmdProperty = DependencyProperty.Register(
            nameof(CloseCmd),
            typeof(ICommand),
            typeof(FlyoutControl));

        #endregion
    }
}
