/*
 * Three modes, View, Edit and Add, with View as the default.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls.AccountControl
{
    public enum ViewMode
    {
        View,
        Edit,
        Add
    }
}
