using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Console.Map;
using Xunit;

namespace GALVETIX.Tests.WatchUI
{
    public class MapConfigCollectionTests
    {
        /// <summary>
        /// Choosing another map of the list updates the collection's Current, whose change the map
        /// widget applies to its map's tile environment (OnCurrentConfigPropertyChanged).
        /// </summary>
        [Fact]
        public void ChoosingAMap_SwitchesTheMapsTileSource()
        {
            var maps = new MapConfigCollection();
            var standIn = new MapConfig();
            standIn.MapOptions.TileSource = TileSourceEnum.CUSTOM;
            standIn.MapOptions.CustomMapName = "standin";
            standIn.MapOptions.CustomMapURL = "http://127.0.0.1:8089/{z}/{x}/{y}.png";
            maps.Add(standIn);

            var environment = new MapEnvironment(new MapOptions());
            maps.Current.PropertyChanged += (sender, args) => environment.UpdateMapOptions(((MapConfig)sender).MapOptions);
            maps.CurrentIndex = 1;

            Assert.Equal(1, maps.CurrentIndex);
            MapOptions options = environment.CloneMapOptions();
            Assert.Equal(TileSourceEnum.CUSTOM, options.TileSource);
            Assert.Equal("http://127.0.0.1:8089/3/4/5.png", MapEnvironment.GetSourceUri(options.GetUrl(options.TileSource), 3, 4, 5, options));
            Assert.EndsWith("standin", environment.CacheDirectory);
        }
    }
}
