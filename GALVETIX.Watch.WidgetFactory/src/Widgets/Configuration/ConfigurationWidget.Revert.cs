/*
 * Asks the user whether to discard pending configuration edits. On a false answer it asks the
 * first server's client to discard its configuration, and it reloads the widget's configuration
 * only when the server reports success.
 */
using GALVETIX.Watch.Materials.Infrastructure;
using GALVETIX.Watch.Materials.Infrastructure.Tasks;
using GALVETIX.Watch.Objects.Commands.Server;
using GALVETIX.Watch.Objects.Config.Editor;
using GALVETIX.Watch.UI.WPF.Controls.Configuration;
using GALVETIX.Watch.UI.WPF.Controls.CustomMessageBox;
using GALVETIX.Watch.WidgetFactory.Properties.Bindings;
using Window = System.Windows.Window;

namespace GALVETIX.Watch.WidgetFactory.Widgets.Configuration
{
    public partial class ConfigurationWidget : WatchWidgetWithConnection, IEditorConfig<ConfigNode>
    {
        #region Message Box

        public static async void RevertConfiguration(ConfigurationWidget obj)
        {
            bool? answer = DiscardAllCancelMessageBox.ShowQuestion(Window.GetWindow(obj), new DiscardCancelMessageBox_header().ProvideBinding(), new DiscardCancelMessageBox_text().ProvideBinding(), MessageBoxWindowType.Question);

            // A true or null answer returns at once without contacting the server.
            if (answer == false)
            {
                ServerConfigurationResponse serverConfigs = await obj.RunWithMessageOnFail(Envr.DefaultNetwork.FirstServer.Client.DiscardConfigurationAsync);
                if (serverConfigs?.Success == true)
                {
                    // The reload is not awaited, so this method can finish before the
                    // configuration has been set again.
                    obj.LoadAndSetConfiguration().NoWarning();
                }
            }
        }

        #endregion
    }
}
