/*
 * Asks the user to confirm deleting an account and reports a failed deletion. Execute passes onOk
 * into the confirmation box, which returns a tuple. When the tuple's first item is false and its
 * second is non-null, a second dialog titled with the account's login shows that second item.
 */
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls.AccountControl;
using GALVETIX.Watch.UI.WPF.Properties;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Commands
{
    public class DeleteAccountCommand
    {
        private readonly AccountDescriptor m_account;


        public DeleteAccountCommand(AccountDescriptor account)
        {
            m_account = account;
        }


        public Account Result { get; private set; }


        public AccountUpdateOptions Change { get; private set; }


        public async Task Execute(Window owner, Func<Task> onOk = null)
        {
            // The login is formatted into the question text, for example "Delete account bob?" if
            // the resource has a single {0} placeholder.
            var q = await MessageBoxCustomWindow.ShowCompositeConsoleDeleteQuestion(
                owner,
                Resources.txtDeleteAccount, string.Format(Resources.txtSureDeleteAccount, m_account.Profile.Login),
                onOk);

            if (!q.Item1 && q.Item2 != null)
            {
                MessageBoxCustomWindow.ShowCompositeConsoleDialog(owner, string.Format(Resources.txtDeletingAccount, m_account.Profile.Login), q.Item2);
            }
        }
    }
}
