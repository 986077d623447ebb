/*
 * Selectable list entry for a custom map object, pairing its icon GUID with a caption and a
 * preview image. Every setter raises PropertyChanged with the property's name, so a check box
 * bound to IsSelected and the displayed text and image stay in sync.
 */
using System;
using System.ComponentModel;
using System.Windows.Media.Imaging;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
	public class CustomObjViewModel : INotifyPropertyChanged
	{
		private bool m_isSelected;

		private BitmapImage m_image;

		private string m_caption;

		private Guid m_iconGuid;

		public bool IsSelected
		{
			get
			{
				return m_isSelected;
			}
			set
			{
				m_isSelected = value;
				OnPropertyChanged("IsSelected");
			}
		}

		public BitmapImage Image
		{
			get
			{
				return m_image;
			}
			set
			{
				m_image = value;
				OnPropertyChanged("Image");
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

		public Guid IconGuid
		{
			get
			{
				return m_iconGuid;
			}
			set
			{
				m_iconGuid = value;
				OnPropertyChanged("IconGuid");
			}
		}

		/// <summary>
		/// Entries start unselected; the delete dialog acts only on those the user ticks.
		/// </summary>
		public CustomObjViewModel(Guid iconGuid, string caption, BitmapImage image)
		{
			IsSelected = false;
			Caption = caption;
			IconGuid = iconGuid;
			Image = image;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
		}
	}
}
