/*
 * View model for an overlay shown over one UI element, exposing a message, a show-again flag and
 * an OK command. Setters raise PropertyChanged only when the value actually changes, and
 * CallerMemberName fills in the property name. OkCommand hides the overlay by calling
 * Overlay.SetIsVisible with false on the element given to the constructor. Subclasses can override
 * CanOkCommand, which here always allows the command, and OnOkCommand.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.UI.WPF.Framework.Overlays;

namespace GALVETIX.Watch.UI.WPF.ViewModels
{
    public class OverlayViewModel : INotifyPropertyChanged
    {
        private readonly UIElement m_adornedElement;

        private bool m_showAgain;
        private string m_message;
        private ICommand m_okCommand;

        public bool ShowAgain
        {
            get
            {
                return m_showAgain;
            }
            set
            {
                if (value != m_showAgain)
                {
                    m_showAgain = value;
                    OnPropertyChanged();
                }
            }
        }

        public string Message
        {
            get
            {
                return m_message;
            }
            set
            {
                // Strings compare by value here, so assigning equal text raises no notification.
                if (value != m_message)
                {
                    m_message = value;
                    OnPropertyChanged();
                }
            }
        }

        public OverlayViewModel(UIElement adornedElement)
        {
            // The command is created before m_adornedElement is stored, but it reads that field
            // only when it runs.
            m_okCommand = CommandHelper.Instance.NewCmd(OnOkCommand, CanOkCommand);
            m_adornedElement = adornedElement;
        }

        public ICommand OkCommand
        {
            get
            {
                return m_okCommand;
            }
        }

        protected virtual bool CanOkCommand(object arg)
        {
            return true;
        }

        protected virtual void OnOkCommand(object obj)
        {
            // Visibility is set on the element passed to the constructor, not on this view model.
            Overlay.SetIsVisible(m_adornedElement, false);
        }

        #region INotifyPropertyChanged implementation

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call skips raising the event when nothing is subscribed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
