/*
 * View model for a dialog that takes one address. It holds the typed Email, a Header text and two
 * flags, and raises PropertyChanged when any of them actually changes. Its ApplyCmd raises the
 * Apply event only while Email is non-blank and CanSend is true. Checking the address format is
 * left to whoever handles Apply, such as EmailGroupEditControl.EmailOnApply.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.UI.WPF.Properties;
using System;
using System.Windows.Input;
namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Notification
{
    public class EmailInputVM : System.ComponentModel.INotifyPropertyChanged
    {
        string m_email;
        string m_header;
        bool m_showSendText;


        /// <summary>
        /// Each setter compares with the stored value first, so assigning the same value raises no
        /// PropertyChanged.
        /// </summary>
        public string Email
        {
            get { return m_email; }
            set
            {
                if (value != m_email)
                {
                    m_email = value;
                    this.OnPropertyChanged("Email");
                }
            }
        }

        public string Header
        {
            get { return m_header; }
            set
            {
                if (value != m_header)
                {
                    m_header = value;
                    this.OnPropertyChanged("Header");
                }
            }
        }

        /// <summary>
        /// Only stored and announced here; nothing in this class reads it.
        /// </summary>
        public bool ShowSendText
        {
            get { return m_showSendText; }
            set
            {
                if (value != m_showSendText)
                {
                    m_showSendText = value;
                    this.OnPropertyChanged("ShowSendText");
                }
            }
        }


        /// <summary>
        /// Gates ApplyCmd together with Email. The initializer on m_canSend makes it start true, so
        /// only the Email check applies until it is set false.
        /// </summary>
        public bool CanSend
        {
            get
            {
                return m_canSend;
            }
            set
            {
                if (value != m_canSend)
                {
                    m_canSend = value;
                    this.OnPropertyChanged("CanSend");
                }
            }
        }



    
        /// <summary>
        /// Основное событие контрола 
        /// </summary>
        private EventHandler m_applyButtonEventHandler;


        #region INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Callers pass property names explicitly, so the CallerMemberName default is not relied on
        /// here.
        /// </summary>
        private void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Commands


        bool m_canSend = true;

        private ICommand m_applyCmd;
        public ICommand ApplyCmd
        {
            // Created on the first read and reused afterwards, so every binding gets the same
            // command instance.
            get { return m_applyCmd ?? (m_applyCmd = CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd)); }
        }

        private void ExecuteApplyCmd(object arg)
        {
            OnApplyButtonClick();
        }

        /// <summary>
        /// Whitespace-only input such as "   " keeps the command disabled.
        /// </summary>
        private bool CanApplyCmd(object arg)
        {
            return !String.IsNullOrWhiteSpace(Email) && this.CanSend;
        }

        #endregion

        #region events

        /// <summary>
        /// Событие нажатия на ок
        /// </summary>
        public event EventHandler Apply
        {
            add
            {
                m_applyButtonEventHandler += value;
            }
            remove
            {
                m_applyButtonEventHandler -= value;
            }
        }

        protected void OnApplyButtonClick()
        {
            EventHandler handler = m_applyButtonEventHandler;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        #endregion
    }
}
