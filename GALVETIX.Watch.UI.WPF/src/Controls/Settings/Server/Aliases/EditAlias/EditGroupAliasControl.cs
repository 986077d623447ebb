/*
 * Dialog content for editing one group alias. The constructor copies a GroupAliasRow's id and
 * alias into dependency properties for binding, and keeps its IsNew flag and alias factory aside.
 * OK builds a fresh row with GetResult and runs the optional validate callback on it. When the
 * callback returns null or whitespace, OK sets Success and closes the hosting window; otherwise it
 * shows the message in an error dialog and the window stays open. Cancel clears Success and
 * closes; the caller reads Success and GetResult afterwards.
 */
using System.Windows;
using System.Windows.Controls;

using static GALVETIX.Common.WPF.Framework.Commands.CommandHelper;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.Rows;
using System;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases.EditAlias
{
    internal class EditGroupAliasControl : UserControl
    {
        #region Properties

        private readonly Func<GroupAliasRow, string> m_validate;
        private readonly Func<int, string> m_createAlias;
        private bool m_isNew;

        /// <summary>
        /// Set once from the constructor argument and never changed afterwards.
        /// </summary>
        public bool ReadonlyId { get; }
        public bool Success { get; private set; }

        /// <summary>
        /// Stored as a double; GetResult casts it back to int, so a value of 12.7 comes back as 12.
        /// </summary>
        public double GroupId
        {
            get { return (double)GetValue(RadioIdProperty); }
            set { SetValue(RadioIdProperty, value); }
        }

        public string Alias
        {
            get { return (string)GetValue(AliasProperty); }
            set { SetValue(AliasProperty, value); }
        }

        /// <summary>
        /// The field is named RadioIdProperty but registers the GroupId property, which the GroupId
        /// wrapper reads and writes.
        /// </summary>
        public static readonly DependencyProperty RadioIdProperty =
            DependencyProperty.Register("GroupId", typeof(double), typeof(EditGroupAliasControl),
                new PropertyMetadata(0.0));
        public static readonly DependencyProperty AliasProperty = DependencyProperty.Register("Alias", typeof(string),
            typeof(EditGroupAliasControl), new PropertyMetadata());
        #endregion

        #region Commands
        
        public System.Windows.Input.ICommand OkCmd { get; set; }

        bool CanOkCmd(object obj)
        {
            return true;
        }

        void OnOkCmd(object obj)
        {
            // With no validate callback, msg is null and OK always succeeds.
            var msg = m_validate?.Invoke(GetResult());
            if (string.IsNullOrWhiteSpace(msg))
            {
                Success = true;
                // GetWindow returns null when the control is not hosted in a window; Success is
                // still set, but nothing closes.
                Window.GetWindow(this)?.Close();
            }
            else
                MessageBoxCustomWindow.ShowCompositeConsoleDialog(Window.GetWindow(this), null, msg, MessageBoxWindowType.Error);
        }

        public System.Windows.Input.ICommand CancelCmd { get; set; }

        bool CanCancelCmd(object obj)
        {
            return true;
        }

        void OnCancelCmd(object obj)
        {
            Success = false;
            Window.GetWindow(this)?.Close();
        }

        #endregion

        /// <summary>
        /// newItem must not be null. Its Id and Alias are read once, so later edits in the dialog
        /// do not touch it.
        /// </summary>
        public EditGroupAliasControl(GroupAliasRow newItem
            , bool readonlyId = false
            , Func<GroupAliasRow, string> validate = null)
        {
            m_validate = validate;

            GroupId = newItem.Id;
            Alias = newItem.Alias;
            m_isNew = newItem.IsNew;

            m_createAlias = newItem.CreateAlias;
            ReadonlyId = readonlyId;

            InitCommands();
        }

        private void InitCommands()
        {
            // The command properties raise no change notification, so they are created here,
            // before any binding reads them.
            OkCmd = Instance.NewCmd(OnOkCmd, CanOkCmd);
            CancelCmd = Instance.NewCmd(OnCancelCmd, CanCancelCmd);
        }

        #region Export

        /// <summary>
        /// Builds a new row on each call. The initializer goes through the Id and Alias setters,
        /// while InitId and InitAlias stay at their defaults on this row.
        /// </summary>
        public GroupAliasRow GetResult()
        {
            return new GroupAliasRow ()
            {
                Id = (int)GroupId,
                CreateAlias = m_createAlias,
                Alias = Alias,
                IsNew = m_isNew
            };
        }

        #endregion
    }
}
