using System.Linq;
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

        /// <summary>
        /// Deleting a map listed before the current one keeps the current map selected with its own
        /// values, and a later switch writes them back to that map, not over the one after it.
        /// </summary>
        [Fact]
        public void DeletingAMapBeforeTheCurrentOne_KeepsEveryMapsValues()
        {
            var maps = new MapConfigCollection();
            var a = maps.First();
            a.Description = "A";
            maps.Add(new MapConfig { Description = "B" });
            maps.Add(new MapConfig { Description = "C" });
            maps.CurrentIndex = 1;

            maps.Remove(a);

            Assert.Equal(0, maps.CurrentIndex);
            Assert.Equal("B", maps.Current.Description);
            maps.CurrentIndex = 1;
            Assert.Equal("C", maps.Current.Description);
            Assert.Equal(new[] { "B", "C" }, maps.Select(m => m.Description));
        }
    }
}
