using System.Globalization;
using System.Resources;

namespace GALVETIX.Controls.Properties
{
    /// <summary>
    /// Texts of the controls (the message box buttons). The instance shows them as properties, so
    /// that the language resources of the application can list them.
    /// </summary>
    public class Resources
    {
        private static ResourceManager s_resourceManager;

        private Resources()
        { }

        public static Resources Instance { get; } = new Resources();

        public static ResourceManager ResourceManager =>
            s_resourceManager ?? (s_resourceManager = new ResourceManager("GALVETIX.Controls.Properties.Resources", typeof(Resources).Assembly));

        /// <summary>
        /// Language of the texts; null: the current UI language.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        public string txtOk => ResourceManager.GetString(nameof(txtOk), Culture);

        public string txtCancel => ResourceManager.GetString(nameof(txtCancel), Culture);

        public string txtYes => ResourceManager.GetString(nameof(txtYes), Culture);

        public string txtNo => ResourceManager.GetString(nameof(txtNo), Culture);
    }
}
