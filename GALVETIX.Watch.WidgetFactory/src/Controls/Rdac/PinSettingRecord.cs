using GALVETIX.Watch.UI.WPF.Network.Objects.RoIPGateway;

namespace GALVETIX.Watch.WidgetFactory.Controls.Rdac
{
	/// <summary>
	/// One row of the pin settings: a pin list row with its alarm state and whether the pin is used.
	/// </summary>
	public class PinSettingRecord : PinListRecord
	{
		private bool m_status;
		private string m_statusName;
		private bool m_used;

		public bool Status
		{
			get { return m_status; }
			set
			{
				if (value != m_status)
				{
					m_status = value;
					OnPropertyChanged();
				}
			}
		}

		public string StatusName
		{
			get { return m_statusName; }
			set
			{
				if (value != m_statusName)
				{
					m_statusName = value;
					OnPropertyChanged();
				}
			}
		}

		public bool Used
		{
			get { return m_used; }
			set
			{
				if (value != m_used)
				{
					m_used = value;
					OnPropertyChanged();
				}
			}
		}
	}
}
