using System.Collections.ObjectModel;
using System.Windows;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration.Controls
{
  /// <summary>
  /// Позволяет вкладывать DataTemplateCollection в xaml-разметку
  /// </summary>
  internal class DataTemplateObservableCollection : ObservableCollection<DataTemplate>
  {
  }
}
