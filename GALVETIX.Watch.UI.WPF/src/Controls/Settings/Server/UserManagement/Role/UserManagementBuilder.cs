/*
 * A fluent builder that collects a predicate and a handler for each of six account actions (add,
 * remove, edit, ban, unban and forget all devices), then copies them into an
 * AccountManagementStrategy. Initialize returns a fresh builder, each On method stores its pair
 * and returns the same builder for chaining, and Build creates the strategy. Any action whose On
 * method was never called stays null in the strategy, and calling the same On method twice keeps
 * the later pair.
 */
using System;
using System.Threading.Tasks;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Role
{
    public class UserManagementBuilder
    {
        /// <summary>
        /// Each predicate decides whether its action is offered for a given account descriptor,
        /// which may be null when no account is selected.
        /// </summary>
        private Predicate<AccountDescriptor> m_canAdd;
        private Predicate<AccountDescriptor> m_canRemove;
        private Predicate<AccountDescriptor> m_canEdit;
        private Predicate<AccountDescriptor> m_canBan;
        private Predicate<AccountDescriptor> m_canUnban;
        private Predicate<AccountDescriptor> m_canForgetAllDevices;

        /// <summary>
        /// Add, remove, edit and forget handlers are typed as Action, so async lambdas passed for
        /// them run as async void and callers cannot await them.
        /// </summary>
        private Action<AccountDescriptor> m_onAdd { get; set; }

        private Action<AccountDescriptor> m_onRemove { get; set; }

        private Action<AccountDescriptor> m_onEdit { get; set; }

        /// <summary>
        /// Ban and unban handlers return a Task, so the strategy's callers can await their
        /// completion.
        /// </summary>
        private Func<AccountDescriptor, Task> m_onBan { get; set; }

        private Func<AccountDescriptor, Task> m_onUnban { get; set; }

        private Action<AccountDescriptor> m_onForgetAllDevices { get; set; }


        public static UserManagementBuilder Initialize()
        {
            return new UserManagementBuilder();
        }


        /// <summary>
        /// The predicate and handler are set together, so a strategy always holds a matching pair
        /// for this action.
        /// </summary>
        public UserManagementBuilder OnAdd(Predicate<AccountDescriptor> canAdd, Action<AccountDescriptor> action)
        {
            m_canAdd = canAdd;
            m_onAdd = action;
            return this;
        }


        public UserManagementBuilder OnRemove(Predicate<AccountDescriptor> canRemove, Action<AccountDescriptor> action)
        {
            m_canRemove = canRemove;
            m_onRemove = action;
            return this;
        }


        public UserManagementBuilder OnEdit(Predicate<AccountDescriptor> canEdit, Action<AccountDescriptor> action)
        {
            m_canEdit = canEdit;
            m_onEdit = action;
            return this;
        }


        public UserManagementBuilder OnBan(Predicate<AccountDescriptor> canBan, Func<AccountDescriptor, Task> action)
        {
            m_canBan = canBan;
            m_onBan = action;
            return this;
        }


        public UserManagementBuilder OnUnban(Predicate<AccountDescriptor> canUnban, Func<AccountDescriptor, Task> action)
        {
            m_canUnban = canUnban;
            m_onUnban = action;
            return this;
        }


        public UserManagementBuilder OnForgetAllDevices(Predicate<AccountDescriptor> canForgetAllDevices, Action<AccountDescriptor> action)
        {
            m_canForgetAllDevices = canForgetAllDevices;
            m_onForgetAllDevices = action;
            return this;
        }


        /// <summary>
        /// Each call creates a new strategy from the delegates stored at that moment, so later On
        /// calls do not change a strategy that was already built.
        /// </summary>
        public AccountManagementStrategy Build()
        {
            return new AccountManagementStrategy
            {
                CanAdd = m_canAdd,
                OnAdd = m_onAdd,
                CanRemove = m_canRemove,
                OnRemove = m_onRemove,
                CanEdit = m_canEdit,
                OnEdit = m_onEdit,
                CanBan = m_canBan,
                OnBan = m_onBan,
                CanUnban = m_canUnban,
                OnUnban = m_onUnban,
                CanForgetAllDevices = m_canForgetAllDevices,
                OnForgetAllDevices = m_onForgetAllDevices
            };
        }
    }
}
