using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.Helpers;

namespace GALVETIX.Common.WPF.ViewModel
{
    /// <summary>
    /// An action offered in a menu or a toolbar: its command, caption and icons. The element the
    /// action was last shown from is kept, so that the command can find its window.
    /// </summary>
    public class ActionInfo : INotifyPropertyChanged
    {
        private DependencyObject m_associatedUIObject;

        public ActionInfo(ICommand command, Func<string> caption, int id)
            : this(command, caption, id, null, null, null)
        { }

        public ActionInfo(ICommand command, Func<string> caption, int id, object icon)
            : this(command, caption, id, icon, null, null)
        { }

        public ActionInfo(ICommand command, Func<string> caption, int id, object icon, object disabledIcon)
            : this(command, caption, id, icon, null, disabledIcon)
        { }

        /// <param name="target">what the action works on</param>
        public ActionInfo(ICommand command, string caption, int id, object icon, object target, object disabledIcon)
            : this(command, () => caption, id, icon, target, disabledIcon)
        { }

        public ActionInfo(ICommand command, Func<string> caption, ImageGeneration.ImagePriority imagePriority, object icon)
            : this(command, caption, imagePriority, icon, null)
        { }

        /// <param name="imagePriority">the colour the icon is drawn in</param>
        public ActionInfo(ICommand command, Func<string> caption, ImageGeneration.ImagePriority imagePriority, object icon, object disabledIcon)
            : this(command, caption, 0, icon, null, disabledIcon)
        {
            ImagePriority = imagePriority;
        }

        public ActionInfo(ICommand command, Func<string> caption, object imageSource = null, object disabledImageSource = null)
            : this(command, caption, 0, imageSource, null, disabledImageSource)
        { }

        /// <param name="iconTemplate">template that draws the icon</param>
        public ActionInfo(ICommand command, Func<string> caption, DataTemplate iconTemplate)
            : this(command, caption, 0, null, null, null)
        {
            IconTemplate = iconTemplate;
        }

        /// <param name="target">what the action works on</param>
        public ActionInfo(ICommand command, Func<string> caption, int id, object icon, object target, object disabledIcon)
        {
            Cmd = command;
            Caption = caption;
            Id = id;
            Icon = icon;
            Target = target;
            DisabledIcon = disabledIcon ?? icon;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ICommand Cmd { get; }

        /// <summary>
        /// Gives the caption in the current language.
        /// </summary>
        public Func<string> Caption { get; }

        /// <summary>
        /// The caption in the current language.
        /// </summary>
        public string Text => Caption?.Invoke();

        public int Id { get; }

        public object Icon { get; }

        public object DisabledIcon { get; }

        /// <summary>
        /// Template that draws the icon; null when the icon is an object of <see cref="Icon"/>.
        /// </summary>
        public DataTemplate IconTemplate { get; }

        public object Target { get; }

        /// <summary>
        /// The colour the icon is drawn in.
        /// </summary>
        public ImageGeneration.ImagePriority ImagePriority { get; }

        /// <summary>
        /// The element the action was last shown from.
        /// </summary>
        public DependencyObject AssociatedUIObject
        {
            get { return m_associatedUIObject; }
            set
            {
                m_associatedUIObject = value;
                OnPropertyChanged(nameof(AssociatedUIObject));
            }
        }

        /// <summary>
        /// The window of the element the action was last shown from; null when there is none.
        /// </summary>
        public Window TryGetWindow()
        {
            return m_associatedUIObject == null ? null : Window.GetWindow(m_associatedUIObject);
        }

        /// <summary>
        /// The language changed: the caption is read again.
        /// </summary>
        public void Localize()
        {
            OnPropertyChanged(nameof(Text));
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
