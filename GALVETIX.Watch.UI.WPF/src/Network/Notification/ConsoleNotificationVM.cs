/*
 * Base view model for console notifications. A command built on first use turns a hide-all click
 * into the HideAllClick event. Property changes are reported under the caller's member name.
 * DoHide and DoHideAll are left for the host to assign; the incident notification invokes DoHide
 * when confirmed.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Watch.UI.WPF.Services.Notification;

namespace GALVETIX.Watch.UI.WPF.Network.Notification
{
    public class ConsoleNotificationVM : ISupportHide, System.ComponentModel.INotifyPropertyChanged
    {
        #region Commands

        private ICommand m_assignToMeCmd;
        public ICommand HideAllCmd
        {
            get
            {
                // Built once on first read and cached, so the view always binds the same command
                // instance; executing it raises HideAllClick, and CanExecute is always true.
                return this.m_assignToMeCmd ?? (this.m_assignToMeCmd = CommandHelper.Instance.NewCmd(ExecuteHideAllCmd, CanAHideAllCmd));
            }
        }

        private void ExecuteHideAllCmd(object arg)
        {
            OnHideAllClick();
        }

        private bool CanAHideAllCmd(object arg)
        {
            return true;
        }


        private EventHandler m_HideAllEventHandler;
        public event EventHandler HideAllClick
        {
            add { m_HideAllEventHandler += value; }
            remove { m_HideAllEventHandler -= value; }
        }
        protected void OnHideAllClick()
        {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot cause a null invocation.
            var handler = m_HideAllEventHandler;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        #endregion

        #region Property Changed

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(
               this,
                new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region public Properties

        public Action DoHide { get; set; }

        public Action DoHideAll { get; set; }

        #endregion
    }
}
