using System.Windows.Controls;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.UserManagement.Controls
{
	/// <summary>
	/// Contains user connection parameters.
	/// </summary>
	public class ConnectionParamsControl : Control
	{
		/// <summary>
		/// Contains account descriptor
		/// </summary>
		public AccountDescriptor Account
		{
			get
			{
				// Returns null when DataContext is not an AccountDescriptor. This is a plain
				// getter and raises no change notification.
				return DataContext as AccountDescriptor;
			}
		}
	}
}
