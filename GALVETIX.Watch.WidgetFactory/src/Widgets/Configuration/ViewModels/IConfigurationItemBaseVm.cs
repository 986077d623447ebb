/*
 * Describes a configuration item view model built over a ConfigNode, exposing its command
 * controls, enabled state and show and hide calls.
 */
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.ViewModels
{
	public interface IConfigurationItemBaseVm
	{
		void Show();
		void Hide();
		ObservableCollection<Control> Commands { get; }
		ConfigNode Node { get; }
		bool IsEnabled { get; set; }
	}
}
