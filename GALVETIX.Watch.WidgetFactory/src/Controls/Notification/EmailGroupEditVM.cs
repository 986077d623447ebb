/*
 * Holds an editable copy of an EmailGroup's name, description and addresses as change-notifying
 * strings, so a view can bind to them without touching the model until the edit is applied.
 * BeginEdit and CancelEdit copy the model into these fields, and EndEdit writes them back.
 * ApplyCmd raises Apply and leaves saving to whoever handles that event. Model must be set before
 * any of the three edit methods is called.
 */
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.Objects.NotificationNew;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace GALVETIX.Watch.WidgetFactory.Controls.Notification
{
    public class EmailGroupEditVM : INotifyPropertyChanged, IEditableObject
    {
        public EmailGroup Model { get; set; }

        /// <summary>
        /// All addresses are held as one string separated by semicolons.
        /// </summary>
        private string m_emailList;
        public string EmailList
        {
            get => m_emailList;
            set
            {
                if (value != m_emailList)
                {
                    m_emailList = value;
                    OnPropertyChanged(nameof(EmailList));
                }
            }
        }

        private string m_name;
        public string Name
        {
            get => m_name;
            set
            {
                if (value != m_name)
                {
                    m_name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        private string m_description;
        public string Description
        {
            get => m_description;
            set
            {
                if (value != m_description)
                {
                    m_description = value;
                    OnPropertyChanged(nameof(Description));
                }
            }
        }

        public EmailGroupEditVM()
        {
        }

        public EmailGroupEditVM(EmailGroup model)
        {
            Model = model;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event EventHandler Apply
        {
            add => m_applyButtonEventHandler += value;
            remove => m_applyButtonEventHandler -= value;
        }
        private EventHandler m_applyButtonEventHandler;
        /// <summary>
        /// Raised only through ApplyCmd.
        /// </summary>
        protected void OnApplyButtonClick()
        {
            m_applyButtonEventHandler?.Invoke(this, new EventArgs());
        }

        public event EventHandler Back
        {
            add => m_backEventHandler += value;
            remove => m_backEventHandler -= value;
        }
        private EventHandler m_backEventHandler;
        protected void OnBack()
        {
            m_backEventHandler?.Invoke(this, new EventArgs());
        }

        public ICommand ApplyCmd => m_applyCmd ?? (m_applyCmd = CommandHelper.Instance.NewCmd(ExecuteApplyCmd, CanApplyCmd));
        private ICommand m_applyCmd;
        private void ExecuteApplyCmd(object arg)
        {
            OnApplyButtonClick();
        }
        private bool CanApplyCmd(object arg)
        {
            return true;
        }

        /// <summary>
        /// CancelEdit does the same as BeginEdit: it discards typed changes by reloading from
        /// Model.
        /// </summary>
        public void BeginEdit()
        {
            FromModelToUi(Model);
        }

        public void CancelEdit()
        {
            FromModelToUi(Model);
        }

        public void EndEdit()
        {
            FromUiToModel(Model);
        }

        private void FromModelToUi(EmailGroup source)
        {
            Name = source.Name;
            Description = source.Description;
            EmailList = string.Join("; ", source.Emails);
        }

        private void FromUiToModel(EmailGroup target)
        {
            target.Name = Name;
            target.Description = Description;
            // The old address list is replaced with a new one, not changed in place.
            target.Emails = new List<string>();
            foreach(var email in EmailList.Split(';').ToList().Select(el => el.Trim()))
            {
                if (Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$", RegexOptions.IgnoreCase))
                {
                    target.Emails.Add(email);
                }
            }
        }
    }
}
