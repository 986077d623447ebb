/*
 * Button view model for adding a custom map object. It holds the command and icon, and a Name that
 * can come from a data binding. The tooltip is built from a localized prefix plus Name. The
 * constructor subscribes to the settings culture-change event so the tooltip notification fires
 * when the language changes.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Map.Wpf.Properties;

namespace GALVETIX.Map.Wpf.UI.GpsMonitoring
{
	public class AddCustomObjButtonViewModel : DependencyObject, INotifyPropertyChanged
	{
		/// <summary>
		/// Name is a dependency property rather than a plain field so that Create can attach a WPF
		/// binding to it. Its default is an empty string, so the tooltip shows just the prefix
		/// until a name arrives.
		/// </summary>
		public static DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(AddCustomObjButtonViewModel), new PropertyMetadata(string.Empty));

		private BitmapImage m_image;

		private string m_tooltip;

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

		public string Tooltip
		{
			get
			{
				// The getter rebuilds the text on every read from the current resource string and
				// Name, so a read after a culture change returns the prefix in the new language.
				return Resources.txtMap_AddCustomPoint + Name;
			}
			set
			{
				m_tooltip = value;
				OnPropertyChanged("Tooltip");
			}
		}

		public string Name
		{
			get
			{
				return (string)GetValue(NameProperty);
			}
			set
			{
				SetValue(NameProperty, value);
			}
		}

		public ICommand Command { get; set; }

		public AddCustomObjButtonViewModel(ICommand command, BitmapImage image)
		{
			Command = command;
			Image = image;
			Settings.CurrentCultureChanged += Settings_CurrentCultureChanged;
		}

		public AddCustomObjButtonViewModel(ICommand command, BitmapImage image, string name)
			: this(command, image)
		{
			Name = name;
		}

		/// <summary>
		/// Use this when the name should follow another source. The binding is set after
		/// construction, so Name starts at the empty default and updates as the binding resolves.
		/// </summary>
		public static AddCustomObjButtonViewModel Create(ICommand command, BitmapImage image, Binding binding)
		{
			AddCustomObjButtonViewModel result = new AddCustomObjButtonViewModel(command, image);
			BindingOperations.SetBinding(result, NameProperty, binding);
			return result;
		}

		private void Settings_CurrentCultureChanged(object sender, EventArgs e)
		{
			// Assigning Tooltip raises PropertyChanged, which makes bindings call the getter again
			// and pick up the prefix in the new culture.
			Tooltip = Resources.txtMap_AddCustomPoint + Name;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		private void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
