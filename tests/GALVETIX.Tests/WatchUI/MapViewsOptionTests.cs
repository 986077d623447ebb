using System.Xml;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using Xunit;

namespace GALVETIX.Tests.WatchUI
{
    public class MapViewsOptionTests
    {
        /// <summary>
        /// The map views of the console options, written into the settings file's root after the
        /// console's own values (Config.OnSerialize, version 1.1 first) and read back from it.
        /// </summary>
        [Fact]
        public void MapViews_WrittenWithTheConsoleSettings_LoadBackWithTheSelectedView()
        {
            var doc = new XmlDocument();
            var root = doc.CreateElement("Configuration");
            doc.AppendChild(root);
            root.AppendChild(doc.CreateElement("Version")).InnerText = "1.1";
            var saved = new MapConfigCollection();
            saved.Add(new MapConfig { Description = "stand-in tiles" });
            saved.CurrentIndex = 1;
            saved.Serialize(root);

            var loaded = new MapConfigCollection();
            loaded.Deserialize(root);

            Assert.Equal(2, loaded.Count);
            Assert.Equal(1, loaded.CurrentIndex);
            Assert.Equal("stand-in tiles", loaded.Current.Description);
        }
    }
}
