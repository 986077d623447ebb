/*
 * Dialog content that lists every registered custom map object and deletes the ticked ones. The
 * constructor fills the list from MapHelper's custom objects, and both OK and Cancel invoke the
 * host's close action. An object still used as the icon of a polygon on the map is not deleted;
 * instead, one error box per such polygon names it.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using GALVETIX.Common.Collections;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Map.Wpf.Properties;
using GALVETIX.Controls;
using GALVETIX.Common.WPF.Helpers.ImageCreator;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
	public class DeleteCustomObjControl : Control, INotifyPropertyChanged, IDialogContent
	{
		private ObservableCollection<CustomObjViewModel> m_customObjs;

		public ObservableCollection<CustomObjViewModel> CustomObjs
		{
			get
			{
				return m_customObjs;
			}
			set
			{
				m_customObjs = value;
				OnPropertyChanged("CustomObjs");
			}
		}

		public ICommand OkCommand { get; set; }

		public ICommand CancelCommand { get; set; }

		/// <summary>
		/// close must be non-null; OK invokes it after its loop finishes, whether or not anything
		/// was removed.
		/// </summary>
		public DeleteCustomObjControl(System.Action close)
		{
			CustomObjs = new ObservableCollection<CustomObjViewModel>();
			CancelCommand = new DelegateCommand(delegate
			{
				close();
			});
			OkCommand = new DelegateCommand(delegate
			{
				foreach (CustomObjViewModel customObj in CustomObjs)
				{
					if (!customObj.IsSelected)
					{
						continue;
					}
					// Finds polygons whose image type is Custom and whose icon set GUID equals
					// this entry's GUID.
					System.Collections.Generic.List<ObjectPolygon> list = (from m in MapHelper.Instance.MapObjects.OfType<ObjectPolygon>().FindAll((ObjectPolygon m) => m.ImageType == MapObjectImageTypeEnum.Custom && m.IconSetGuid == customObj.IconGuid)
						select m).ToList();
					if (list.Any())
					{
						foreach (ObjectPolygon item in list)
						{
							MessageBox.Show(GALVETIX.Map.Wpf.Properties.Resources.txtSETT_DeletingErr, GALVETIX.Map.Wpf.Properties.Resources.txtMap_ErrorDeletingDescription + item.Name, MessageBoxButton.OK, MessageBoxImage.Hand);
						}
					}
					else
					{
						// Looks up the CustomImage with this GUID to remove it; if none matches,
						// FirstOrDefault passes null.
						MapHelper.Instance.RemoveCustomImageM(MapHelper.Instance.CustomMapObjects.FirstOrDefault((CustomImage t) => t.Guid == customObj.IconGuid));
					}
				}
				close();
			});
			LoadCustomObjs();
		}

		private void LoadCustomObjs()
		{
			CustomObjs.Clear();
			foreach (CustomImage customMapObject in MapHelper.Instance.CustomMapObjects)
			{
				// Previews use the 32-pixel bitmap of each custom object.
				CustomObjs.Add(new CustomObjViewModel(customMapObject.Guid, customMapObject.Name, Images.ConvertToBitmapImage(customMapObject.Image32)));
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public void OnApply()
		{
			OkCommand?.Execute(null);
		}

		public void OnCancel()
		{
			CancelCommand?.Execute(null);
		}
	}
}
