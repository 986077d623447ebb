/*
 * Dialog content for registering a custom map object from a name and five icon sizes: 16, 20, 24,
 * 32 and 48 pixels. The image commands take a string slot number. Slot 0 applies one picked file
 * to every size, slot 5 applies it to the 48 slot and fills any empty smaller slots, and slots 1
 * to 4 set one size each. Each pick is resampled into a GDI bitmap kept for saving and a
 * BitmapImage exposed for binding, with its file path exposed separately. OK checks the name and
 * all five bitmaps, writes the images under a new CustomImage GUID, registers it with MapHelper
 * and closes the host window.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Microsoft.Win32;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Map.Wpf.Properties;
using GALVETIX.Controls;
using GALVETIX.Common.WPF.Helpers.ImageCreator;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
	public class AddCustomObjControl : Control, INotifyPropertyChanged, IDialogContent
	{
		/// <summary>
		/// Index 0 is the path of a file applied across sizes (slot 0 or 5); indices 1 to 5 are the
		/// per-slot paths, so this array is one longer than the image arrays.
		/// </summary>
		private string[] m_imagePaths = new string[6];

		/// <summary>
		/// Indices 0 to 4 hold slots 1 to 5; UnsetImage and SetImage subtract one from the slot
		/// number to reach them.
		/// </summary>
		private BitmapImage[] m_bitmapImages = new BitmapImage[5];

		/// <summary>
		/// The GDI copies saved on OK; each must be non-null before the object can be registered.
		/// </summary>
		private System.Drawing.Bitmap[] m_bitmaps = new System.Drawing.Bitmap[5];

		private bool m_isBasicMode;

		private bool m_isAdvancedMode;

		private string m_modeName;

		private string m_customObjName;

		/// <summary>
		/// The names raised after changing the matching index, so bindings on Image1 to Image5 and
		/// on the path properties refresh.
		/// </summary>
		private string[] m_imagePropertyNames = new string[5] { "Image1", "Image2", "Image3", "Image4", "Image5" };

		private string[] m_pathPropertyNames = new string[6] { "ImagePath", "Image1Path", "Image2Path", "Image3Path", "Image4Path", "Image5Path" };

		/// <summary>
		/// Target pixel size per image slot; index i is slot i+1, so slot 5 is 48 by 48.
		/// </summary>
		private System.Drawing.Size[] m_sizes = new System.Drawing.Size[5]
		{
			new System.Drawing.Size(16, 16),
			new System.Drawing.Size(20, 20),
			new System.Drawing.Size(24, 24),
			new System.Drawing.Size(32, 32),
			new System.Drawing.Size(48, 48)
		};

		/// <summary>
		/// Static routed commands bound once per class in the static constructor; when invoked from
		/// the control's template, the handler receives the control as sender.
		/// </summary>
		public static RoutedCommand OkCommand { get; set; }

		public static RoutedCommand CloseCommand { get; set; }

		public ICommand ChangeModeCommand { get; set; }

		public bool IsBasicMode
		{
			get
			{
				return m_isBasicMode;
			}
			set
			{
				m_isBasicMode = value;
				OnPropertyChanged("IsBasicMode");
			}
		}

		public bool IsAdvancedMode
		{
			get
			{
				return m_isAdvancedMode;
			}
			set
			{
				m_isAdvancedMode = value;
				OnPropertyChanged("IsAdvancedMode");
			}
		}

		public string ModeName
		{
			get
			{
				return m_modeName;
			}
			set
			{
				m_modeName = value;
				OnPropertyChanged("ModeName");
			}
		}

		public string CustomObjName
		{
			get
			{
				return m_customObjName;
			}
			set
			{
				m_customObjName = value;
				OnPropertyChanged("CustomObjName");
			}
		}

		public ICommand SelectImageCommand { get; set; }

		public ICommand ClearImageCommand { get; set; }

		public string ImagePath => m_imagePaths[0];

		public string Image1Path => m_imagePaths[1];

		public string Image2Path => m_imagePaths[2];

		public string Image3Path => m_imagePaths[3];

		public string Image4Path => m_imagePaths[4];

		public string Image5Path => m_imagePaths[5];

		public BitmapImage Image1 => m_bitmapImages[0];

		public BitmapImage Image2 => m_bitmapImages[1];

		public BitmapImage Image3 => m_bitmapImages[2];

		public BitmapImage Image4 => m_bitmapImages[3];

		public BitmapImage Image5 => m_bitmapImages[4];

		public AddCustomObjControl()
		{
			IsBasicMode = true;
			IsAdvancedMode = false;
			SetModeName();
			// Toggles both flags together so exactly one of them is true, then refreshes the
			// label.
			ChangeModeCommand = new DelegateCommand((object obj) =>
			{
				IsBasicMode = !IsBasicMode;
				IsAdvancedMode = !IsAdvancedMode;
				SetModeName();
			});
			// The command parameter must be a string holding a slot number from 0 to 5; int.Parse
			// throws on null or non-numeric text.
			SelectImageCommand = new DelegateCommand((object obj) =>
			{
				SelectImage(int.Parse((string)obj));
			});
			ClearImageCommand = new DelegateCommand(delegate(object obj)
			{
				ClearImage(int.Parse((string)obj));
			});
		}

		/// <summary>
		/// Calls the static handlers directly with a null event argument; they read only the
		/// sender.
		/// </summary>
		public void OnApply()
		{
			onOkCommand(this, null);
		}

		public void OnCancel()
		{
			onCloseCommand(this, null);
		}

		static AddCustomObjControl()
		{
			initializeCommands();
		}

		private static void initializeCommands()
		{
			CloseCommand = new RoutedCommand("CloseCommand", typeof(AddCustomObjControl));
			CommandManager.RegisterClassCommandBinding(typeof(AddCustomObjControl), new CommandBinding(CloseCommand, onCloseCommand));
			OkCommand = new RoutedCommand("OkCommand", typeof(AddCustomObjControl));
			CommandManager.RegisterClassCommandBinding(typeof(AddCustomObjControl), new CommandBinding(OkCommand, onOkCommand));
		}

		private void SetModeName()
		{
			// ModeName holds the text of the mode that is not current: the advanced text while in
			// basic mode, the basic text otherwise.
			ModeName = (IsBasicMode ? GALVETIX.Map.Wpf.Properties.Resources.txtMap_AdvancedMode : GALVETIX.Map.Wpf.Properties.Resources.txtMap_BasicMode);
		}

		private void ClearImage(int n)
		{
			// Slot 0 clears every image and every path.
			if (n == 0)
			{
				for (int i = 1; i <= m_bitmapImages.Length; i++)
				{
					UnsetImage(i);
					SetPath(null, i);
				}
				SetPath(null, 0);
			}
			else
			{
				UnsetImage(n);
				SetPath(null, n);
				// Clearing slot 5 also removes smaller images that have no path of their own,
				// meaning those filled from the 48 pick. For example, if slot 2 was chosen
				// separately and slots 1, 3 and 4 were filled from slot 5, only slot 2 survives.
				// The shared path 0 is cleared too.
				if (n == 5)
				{
					for (int j = 1; j <= m_imagePaths.Length - 1; j++)
					{
						if (m_imagePaths[j] == null)
						{
							UnsetImage(j);
						}
					}
					SetPath(null, 0);
				}
			}
		}

		/// <summary>
		/// Takes a 1-based slot number and raises the matching ImageN notification.
		/// </summary>
		private void UnsetImage(int idx)
		{
			idx--;
			m_bitmapImages[idx] = null;
			m_bitmaps[idx] = null;
			OnPropertyChanged(m_imagePropertyNames[idx]);
		}

		/// <summary>
		/// Does nothing when the file dialog is cancelled or the file cannot be loaded as a bitmap.
		/// </summary>
		private void SelectImage(int n)
		{
			string text = SelectFile();
			if (!string.IsNullOrEmpty(text))
			{
				System.Drawing.Bitmap image = GetImage(text);
				if (image != null)
				{
					// Slot 0 overwrites all five sizes and records the path as slot 5's, then as
					// slot 0's by the call below.
					if (n == 0)
					{
						SetImage(image, 1);
						SetImage(image, 2);
						SetImage(image, 3);
						SetImage(image, 4);
						SetImage(image, 5);
						SetPath(text, 5);
					}
					else if (n == 5)
					{
						// Slot 5 fills only the smaller sizes that are still empty, so sizes
						// chosen separately are kept; the path goes to both 0 and 5.
						if (Image1 == null)
						{
							SetImage(image, 1);
						}
						if (Image2 == null)
						{
							SetImage(image, 2);
						}
						if (Image3 == null)
						{
							SetImage(image, 3);
						}
						if (Image4 == null)
						{
							SetImage(image, 4);
						}
						SetImage(image, 5);
						SetPath(text, 0);
					}
					else
					{
						// Slots 1 to 4 affect only their own size and path.
						SetImage(image, n);
					}
					SetPath(text, n);
				}
			}
		}

		private string SelectFile()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			// Filter entries are display text and pattern pairs separated by '|'; the first pair
			// is the default and lists every accepted extension.
			openFileDialog.Filter = "All Formats|*.bmp;*.png;*.ico;*.jpg;*.gif;*.tiff;*.tif|*.bmp|*.bmp|*.ico|*.ico|*.jpg|*.jpg|*.png|*.png|*.gif|*.gif|*.tiff|*.tiff;*.tif";
			if (openFileDialog.ShowDialog() == true)
			{
				return openFileDialog.FileName;
			}
			return null;
		}

		private System.Drawing.Bitmap GetImage(string file)
		{
			try
			{
				// Any load failure, such as a missing file or unsupported format, becomes null,
				// which SelectImage treats as no selection.
				return new System.Drawing.Bitmap(file);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Resamples the whole source into the slot's fixed square with bicubic interpolation, so
		/// aspect ratio is not kept: a 64x32 source put in slot 1 becomes 16x16. The GDI bitmap and
		/// its WPF conversion are stored side by side.
		/// </summary>
		private void SetImage(System.Drawing.Bitmap baseBitmap, int idx)
		{
			idx--;
			System.Drawing.Size size = m_sizes[idx];
			System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(size.Width, size.Height);
			using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
			{
				graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
				graphics.DrawImage(baseBitmap, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), new System.Drawing.Rectangle(0, 0, baseBitmap.Width, baseBitmap.Height), System.Drawing.GraphicsUnit.Pixel);
			}
			BitmapImage bitmapImage = Images.ConvertToBitmapImage(bitmap);
			m_bitmaps[idx] = bitmap;
			m_bitmapImages[idx] = bitmapImage;
			OnPropertyChanged(m_imagePropertyNames[idx]);
		}

		/// <summary>
		/// idx here is the path index 0 to 5, not shifted like the image slots.
		/// </summary>
		private void SetPath(string name, int idx)
		{
			m_imagePaths[idx] = name;
			OnPropertyChanged(m_pathPropertyNames[idx]);
		}

		private static void onOkCommand(object sender, ExecutedRoutedEventArgs e)
		{
			// Returns quietly for any sender that is not this control type.
			if (!(sender is AddCustomObjControl addCustomObjControl))
			{
				return;
			}
			if (string.IsNullOrEmpty(addCustomObjControl.CustomObjName))
			{
				MessageBox.Show(GALVETIX.Map.Wpf.Properties.Resources.txtMap_RegisteringError, GALVETIX.Map.Wpf.Properties.Resources.txtError_EmptyName, MessageBoxButton.OK, MessageBoxImage.Hand);
				return;
			}
			System.Drawing.Bitmap[] bitmaps = addCustomObjControl.m_bitmaps;
			// All five sizes are required; the message shown depends only on the current mode.
			foreach (System.Drawing.Bitmap bitmap in bitmaps)
			{
				if (bitmap == null)
				{
					if (addCustomObjControl.IsAdvancedMode)
					{
						MessageBox.Show(GALVETIX.Map.Wpf.Properties.Resources.txtMap_RegisteringError, GALVETIX.Map.Wpf.Properties.Resources.txtMap_ErrorEmptyImage48, MessageBoxButton.OK, MessageBoxImage.Hand);
					}
					else
					{
						MessageBox.Show(GALVETIX.Map.Wpf.Properties.Resources.txtMap_RegisteringError, GALVETIX.Map.Wpf.Properties.Resources.txtMap_ErrorEmptyImage, MessageBoxButton.OK, MessageBoxImage.Hand);
					}
					return;
				}
			}
			// A new CustomImage supplies the GUID under which ImageHelper stores each size; the
			// bitmap order matches m_sizes.
			CustomImage customObj = new CustomImage();
			ImageHelper.Instance.CreateImageByImage(addCustomObjControl.m_bitmaps[0], ImageSize.Size16, customObj.Guid);
			ImageHelper.Instance.CreateImageByImage(addCustomObjControl.m_bitmaps[1], ImageSize.Size20, customObj.Guid);
			ImageHelper.Instance.CreateImageByImage(addCustomObjControl.m_bitmaps[2], ImageSize.Size24, customObj.Guid);
			ImageHelper.Instance.CreateImageByImage(addCustomObjControl.m_bitmaps[3], ImageSize.Size32, customObj.Guid);
			ImageHelper.Instance.CreateImageByImage(addCustomObjControl.m_bitmaps[4], ImageSize.Size48, customObj.Guid);
			customObj.Name = addCustomObjControl.CustomObjName;
			// Slot 2 (20 px) is assigned to Image24Tree and slot 3 (24 px) to Image24.
			customObj.Image16 = addCustomObjControl.m_bitmaps[0];
			customObj.Image24Tree = addCustomObjControl.m_bitmaps[1];
			customObj.Image24 = addCustomObjControl.m_bitmaps[2];
			customObj.Image32 = addCustomObjControl.m_bitmaps[3];
			customObj.Image48 = addCustomObjControl.m_bitmaps[4];
			// The window closes only after the object is registered; each failed check above
			// returns with the dialog still open.
			MapHelper.Instance.AddOrUpdateCustomImageM(customObj);
			Window parentWindow = WpfHelp.GetParentWindow(addCustomObjControl);
			if (parentWindow != null)
			{
				parentWindow.Close();
			}
		}

		private static void onCloseCommand(object sender, ExecutedRoutedEventArgs e)
		{
			if (!(sender is AddCustomObjControl control))
			{
				return;
			}
			Window parentWindow = WpfHelp.GetParentWindow(control);
			if (parentWindow != null)
			{
				parentWindow.Close();
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
