using System.Windows;
using System.Windows.Controls;
using GALVETIX.Common.WPF.ViewModel;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.UI.WPF.Framework;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration
{
    /// <summary>
    /// A button for one configuration action on one node. The (node, widget) parameter is set
    /// once the button is loaded inside a ConfigurationWidget.
    /// </summary>
    public class ConfigurationCommandControl : Button
    {
        private readonly ConfigNode m_node;

        public ConfigurationCommandControl(ActionInfo action, ConfigNode node)
        {
            m_node = node;
            Command = action.Cmd;
            Content = action.Text;
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (m_node != null && this.TryFindParent(out ConfigurationWidget widget))
                CommandParameter = (m_node, widget);
        }

        /// <summary>
        /// Drops the command and its (node, widget) parameter, so the old item can be let go.
        /// </summary>
        public void Clear()
        {
            Loaded -= OnLoaded;
            Command = null;
            CommandParameter = null;
        }
    }
}
