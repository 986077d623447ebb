/*
 * Represents one user node in an owner-users filter tree. Its display name is the login, or a
 * localized "not assigned" text when the login is null or whitespace.
 */
using GALVETIX.Common.Interfaces;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.Common.TreeItemVms;

namespace GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.OwnerUsers
{
    public class UsersTreeViewItemVm : NamedTreeViewItemViewModel, ISupportLocalize
    {
        public string UserLogin { get; }
        public bool IsServer { get; private set; }

        public bool IsEmpty { get; private set; }

        public bool IsMe { get; private set; }
        public UsersTreeViewItemVm(string userLogin, bool isMe, bool isServer = false) : base(string.Empty)
        {
            UserLogin = userLogin;
            IsEmpty = string.IsNullOrWhiteSpace(UserLogin);
            IsServer = isServer;

            IsMe = isMe;
            Localize();
        }

        public string Localize()
        {
            // Calling this again re-reads the resource text for an unassigned user, while a real
            // login is always shown unchanged.
            Name = string.IsNullOrWhiteSpace(UserLogin) ? Properties.Resources.txt_NotAssigned : UserLogin;

            return Name;

        }
    }
}
