/*
 * Dialog content that saves the current map position as a named bookmark. The constructor receives
 * the latitude, longitude, zoom and a home flag. OK normalizes the caption, rejects an empty or
 * duplicate name, adds the bookmark to the shared renderer collection, re-sorts it and closes the
 * window. When the home flag is set, the static SetBookmarkAsHomeEvent is then raised with the new
 * bookmark.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text.RegularExpressions;
using GALVETIX.Controls;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Map.Wpf.Properties;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
	internal class MapBookmarkControl : Control, INotifyPropertyChanged, IDialogContent
	{
		public delegate void SetBookmarkAsHomeDelegate(MapBookmark mp);

		/// <summary>
		/// Static, so subscribers receive bookmarks from any instance of this dialog.
		/// </summary>
		public static event SetBookmarkAsHomeDelegate SetBookmarkAsHomeEvent;

		private double m_longitude;

		private double m_latitude;

		private string m_ToText = null;

		private string m_FromText = null;

		private string m_caption = null;

		private bool m_SetAsDefault;

		/// <summary>
		/// Default zoom; the constructor always overwrites it.
		/// </summary>
		private int m_Zoom = 2;

		public string FromText
		{
			get
			{
				return m_FromText;
			}
			set
			{
				m_FromText = value;
				OnPropertyChanged("FromText");
			}
		}

		public string ToText
		{
			get
			{
				return m_ToText;
			}
			set
			{
				m_ToText = value;
				OnPropertyChanged("ToText");
			}
		}

		public int Zoom
		{
			get
			{
				return m_Zoom;
			}
			set
			{
				m_Zoom = value;
				OnPropertyChanged("Zoom");
			}
		}

		public string Caption
		{
			get
			{
				return m_caption;
			}
			set
			{
				m_caption = value;
				OnPropertyChanged("Caption");
			}
		}

		public bool SetAsDefault
		{
			get
			{
				return m_SetAsDefault;
			}
			set
			{
				m_SetAsDefault = value;
				OnPropertyChanged("SetAsDefault");
			}
		}

		public static RoutedCommand OkCommand { get; set; }

		public static RoutedCommand CloseCommand { get; set; }

		static MapBookmarkControl()
		{
			InitializeCommands();
		}

		public MapBookmarkControl(double lat, double lon, int zoom, string textTo, string textFrom, bool isSetHome = false)
		{
			m_latitude = lat;
			m_longitude = lon;
			Zoom = zoom;
			ToText = textTo;
			FromText = textFrom;
			// The flag is written to the field directly, so no change notification is raised at
			// construction.
			m_SetAsDefault = isSetHome;
		}

		/// <summary>
		/// Passes null event args; the handler reads only the sender.
		/// </summary>
		public void OnApply()
		{
			onOkCommand(this, null);
		}

		public void OnCancel()
		{
			onCloseCommand(this, null);
		}

		private static void onOkCommand(object sender, ExecutedRoutedEventArgs e)
		{
			if (!(sender is MapBookmarkControl mapBookmarkControl))
			{
				return;
			}
			if (mapBookmarkControl.Caption != null)
			{
				// Collapses every whitespace run to one space and trims the ends, e.g. "  Home
				// base " becomes "Home base", so names that differ only in spacing compare equal.
				mapBookmarkControl.Caption = Regex.Replace(mapBookmarkControl.Caption, "\\s+", " ").Trim();
			}
			// A caption that was null or only whitespace ends up null or empty here and is
			// rejected.
			if (string.IsNullOrEmpty(mapBookmarkControl.Caption))
			{
				MessageBoxWin.ShowDialog(Window.GetWindow(mapBookmarkControl), GALVETIX.Map.Wpf.Properties.Resources.txtSETT_MESS_Error_BookmarkRegistering, GALVETIX.Map.Wpf.Properties.Resources.txtError_EmptyName, NS_MessageBoxButtons.OK, NS_MessageBoxIcon.Error);
				return;
			}
			// Duplicates are found with ordinal, case-sensitive string equality, so "Home" and
			// "home" can coexist.
			foreach (MapBookmark item2 in MapRendererControl.BookmarkMenuItemsCollection)
			{
				if (item2.Caption == mapBookmarkControl.Caption)
				{
					MessageBoxWin.ShowDialog(Window.GetWindow(mapBookmarkControl), GALVETIX.Map.Wpf.Properties.Resources.txtSETT_MESS_Error_BookmarkRegistering, GALVETIX.Map.Wpf.Properties.Resources.txtBM_Error_NameNotUnique, NS_MessageBoxButtons.OK, NS_MessageBoxIcon.Error);
					return;
				}
			}
			MapBookmark item = new MapBookmark
			{
				Caption = mapBookmarkControl.Caption,
				Latitude = mapBookmarkControl.m_latitude,
				Longitude = mapBookmarkControl.m_longitude,
				Zoom = mapBookmarkControl.Zoom
			};
			MapRendererControl.BookmarkMenuItemsCollection.Add(item);
			// Sorted right after the add so the shared collection stays ordered after every new
			// bookmark.
			MapRendererControl.BookmarkSort();
			Window parentWindow = WpfHelp.GetParentWindow(mapBookmarkControl);
			if (parentWindow != null)
			{
				parentWindow.Close();
			}
			// The home event fires after the window is closed, and the flag is reset once it has
			// been raised.
			if (mapBookmarkControl.m_SetAsDefault)
			{
				SetBookmarkAsHomeEvent?.Invoke(item);
				mapBookmarkControl.m_SetAsDefault = false;
			}
		}

		private static void onCloseCommand(object sender, ExecutedRoutedEventArgs e)
		{
			if (!(sender is MapBookmarkControl control))
			{
				return;
			}
			Window parentWindow = WpfHelp.GetParentWindow(control);
			if (parentWindow != null)
			{
				parentWindow.Close();
			}
		}

		/// <summary>
		/// Registered once per type from the static constructor; when the routed OK and Close
		/// commands are invoked from the control's template, these handlers receive the control as
		/// sender.
		/// </summary>
		private static void InitializeCommands()
		{
			CloseCommand = new RoutedCommand("CloseCommand", typeof(MapBookmarkControl));
			CommandManager.RegisterClassCommandBinding(typeof(MapBookmarkControl), new CommandBinding(CloseCommand, onCloseCommand));
			OkCommand = new RoutedCommand("OkCommand", typeof(MapBookmarkControl));
			CommandManager.RegisterClassCommandBinding(typeof(MapBookmarkControl), new CommandBinding(OkCommand, onOkCommand));
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName supplies the calling member's name when none is passed; the setters
		/// here pass it explicitly.
		/// </summary>
		protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
