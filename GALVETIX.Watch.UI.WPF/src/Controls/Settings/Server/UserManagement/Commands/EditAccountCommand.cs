/*
 * Lets the user edit an account through a copy of its profile, then reports which fields changed.
 * Execute shows the copy in an AccountControl in Edit mode. The control's OK handler compares the
 * copy with the original profile, stores the change flags in Change and the edited copy in Result,
 * and only then awaits the caller's onOk, which can read both. Execute waits on a semaphore that
 * is released when the window closes.
 */
using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls.AccountControl;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Services;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Commands
{
    public class EditAccountCommand
    {
        private SemaphoreSlim m_waiter;
        private readonly AccountDescriptor m_account;

        private readonly bool m_canEditRole;
        private readonly bool m_canEditConn;


        public EditAccountCommand(AccountDescriptor account, bool canEditRole, bool canEditConn)
        {
            m_account = account;
            m_canEditRole = canEditRole;
            m_canEditConn = canEditConn;
        }


        public Account Result { get; private set; }


        public AccountUpdateOptions Change { get; private set; }


        public async Task Execute(Window owner, Func<Task> onOk = null)
        {
            // The dialog edits this copy; m_account.Profile is read only for the comparison below,
            // and the caller decides whether to apply Result.
            var acCopy = m_account.Profile.Copy();

            var copy = new AccountDescriptor(acCopy, null);

            var c = new AccountControl(copy,
                canEditRole: m_canEditRole, canEditConn: m_canEditConn, ViewMode.Edit,
                onOk: async () =>
                    {
                        // Starts with no flags, and each differing field ORs in its bit. For
                        // example, a new password plus a new role gives PasswordChanged |
                        // RoleChanged, and an unchanged form gives 0.
                        AccountUpdateOptions change = 0;

                        // A change to either the password hash or the encrypted mobile password
                        // counts as a password change, since AccountControl updates both when a
                        // new password is typed.
                        if (copy.Profile.PasswordHash != m_account.Profile.PasswordHash ||
                            copy.Profile.EncryptedMobilePassword != m_account.Profile.EncryptedMobilePassword)
                        {
                            change |= AccountUpdateOptions.PasswordChanged;
                        }

                        if (copy.Profile.MaxConnections != m_account.Profile.MaxConnections)
                        {
                            change |= AccountUpdateOptions.MultiplicityChanged;
                        }

                        if (copy.Profile.Role != m_account.Profile.Role)
                        {
                            change |= AccountUpdateOptions.RoleChanged;
                        }

                        if (copy.Profile.Email != m_account.Profile.Email)
                        {
                            change |= AccountUpdateOptions.EmailChanged;

                        }

                        // Both are assigned before onOk runs, because the caller's callback sends
                        // cmd.Result and cmd.Change to the server.
                        Change = change;
                        Result = acCopy;

                        if (onOk != null)
                        {
                            await onOk();
                        }
                    });

            if (m_waiter != null)
            {
                m_waiter.Dispose();
            }

            // Count zero, so the await below lasts until the window-closed handler releases it.
            m_waiter = new SemaphoreSlim(0);

            Services.Windows.ShowWindow(c, Services.Windows.WindowType.UM_EDIT_ACCOUNT, copy, owner,
                (sender, args) => { m_waiter.Release(); });

            await m_waiter.WaitAsync();
            m_waiter.Dispose();
        }
    }
}
