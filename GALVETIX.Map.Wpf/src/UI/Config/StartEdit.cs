/*
 * Shows a MapConfigurationControl for the given configuration through ShowDialog and returns the
 * control's Result. The shorter overloads supply the resource title and, in the last case, a null
 * parent object.
 */
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Wpf.UI.Config;
using GALVETIX.Map.Wpf.ExtensionMethods;

namespace GALVETIX.Map.Wpf.UI.Config
{
    public static class StartEdit
    {
        /// <summary>
        /// Редактировать параметры карты и конфигурации
        /// </summary>
        public static MapConfiguration EditMapConfiguration(MapConfiguration mapConfig, string title, object parentUIObject)
        {
            // Uses a fixed 950 by 600 size and passes an empty string as the second constructor
            // argument.
            var control = new MapConfigurationControl(mapConfig, string.Empty)
            {
                Width = 950.0,
                Height = 600.0
            };
            control.ShowDialog(parentUIObject, title);
            // Read after ShowDialog returns, so it holds whatever the control set by then.
            return control.Result;
        }

        /// <summary>
        /// Редактировать параметры карты и конфигурации
        /// </summary>
        public static MapConfiguration EditMapConfiguration(MapConfiguration mapConfig, object parentObject)
        {
            return EditMapConfiguration(mapConfig, Properties.Resources.txtMapConfiguration, parentObject);
        }

        /// <summary>
        /// Редактировать параметры карты и конфигурации
        /// </summary>
        public static MapConfiguration EditMapConfiguration(MapConfiguration mapConfig)
        {
            return EditMapConfiguration(mapConfig, Properties.Resources.txtMapConfiguration, null);
        }
    }
}
