using GALVETIX.Watch.Objects.Auth.Accounts;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Role;
using GALVETIX.Watch.UI.WPF.Network.Objects.ServerWatch;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement
{
    public class AccountManagementStrategy
    {
        public static AccountManagementStrategy ForAdmin(DeviceServerWatch server, Func<Window> getOwner)
        {
            var strategy = new AdminManagement(server, getOwner);

            return strategy.Get();
        }

        public static AccountManagementStrategy ForUser(DeviceServerWatch server, Func<Window> getOwner)
        {
            var strategy = new Role.UserManagement(server, getOwner);

            return strategy.Get();
        }

        public static AccountManagementStrategy Empty(DeviceServerWatch server, Func<Window> getOwner)
        {
            var strategy = new NoManagement(server, getOwner);

            return strategy.Get();
        }

        /// <summary>
        /// Setters are internal, so only code in this assembly, such as the role builders, can fill
        /// the delegates. Consumers only read and invoke them.
        /// </summary>
        public Predicate<AccountDescriptor> CanAdd { get; internal set; }
        public Action<AccountDescriptor> OnAdd { get; internal set; }

        public Predicate<AccountDescriptor> CanRemove { get; internal set; }
        public Action<AccountDescriptor> OnRemove { get; internal set; }

        public Predicate<AccountDescriptor> CanEdit { get; internal set; }
        public Action<AccountDescriptor> OnEdit { get; internal set; }

        public Predicate<AccountDescriptor> CanBan { get; internal set; }

        /// <summary>
        /// Ban and unban return a Task that callers can await. The other operations are synchronous
        /// Actions.
        /// </summary>
        public Func<AccountDescriptor, Task> OnBan { get; internal set; }

        public Predicate<AccountDescriptor> CanUnban { get; internal set; }

        public Func<AccountDescriptor, Task> OnUnban { get; internal set; }

        public Predicate<AccountDescriptor> CanForgetAllDevices { get; internal set; }

        public Action<AccountDescriptor> OnForgetAllDevices { get; internal set; }
    }
}
