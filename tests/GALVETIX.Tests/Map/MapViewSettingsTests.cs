/*
 * Round-trips a map view profile through an XML file the way profiles are exported and restored.
 * It then checks that the profile's fields, tile source options, geocoding services and layer list
 * come back unchanged. The shared helper writes and reloads the file and relies on
 * RestoreAllSettings filling the static MapHelper.AllMaps list. It clears that list first so that
 * only the profile just written can be found. A second case checks that a profile with no layer
 * list comes back without one.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.WMS;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Shared.Geocoding;
using Xunit;

namespace GALVETIX.Tests.Map
{
    public class MapViewSettingsTests
    {
        /// <summary>
        /// Writes the profile the way the map options window exports it (a "settings" root holding
        /// the profile) and reads it back the way the profiles are restored.
        /// </summary>
        private static MapViewSettings SaveAndLoad(MapViewSettings settings)
        {
            // A folder named by a fresh GUID keeps runs apart; the finally block deletes it even
            // when saving or loading throws.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string fileName = Path.Combine(folder, "MapConfiguration.xml");
            try
            {
                var doc = new XmlDocument();
                XmlNode root = doc.CreateElement("settings");
                doc.AppendChild(root);
                settings.Save(root);
                // Saving to disk and loading into a new document makes the round trip go through
                // the XML text rather than the in-memory nodes.
                doc.Save(fileName);

                var loaded = new XmlDocument();
                loaded.Load(fileName);
                MapHelper.AllMaps.Clear();
                // Assert.Single then proves that the file held exactly one profile and that
                // restoring added it once.
                MapViewSettings.RestoreAllSettings(loaded.DocumentElement);
                return Assert.Single(MapHelper.AllMaps);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void Profile_SavedToMapConfigurationXml_LoadsBackWithItsTileSource()
        {
            var settings = new MapViewSettings
            {
                Name = "Stand-in tiles",
                Description = "local tile server",
                Uid = Guid.NewGuid(),
                ShowRuler = false,
                ShowBackgroundTiles = false,
                MeasurementIndex = 2,
                ImageSizeIndex = 1,
                GroupImages = false,
                SelectedLayersList = new ObservableCollection<WmsLayer> { new WmsLayer { Name = "roads", CRS = new List<string> { "EPSG:3857" } } }
            };
            // A custom tile source with a URL template and an expiry period checks that the nested
            // map options are written and read with the profile.
            settings.MapOptions.TileSource = TileSourceEnum.CUSTOM;
            settings.MapOptions.CustomMapURL = "http://127.0.0.1:8089/{z}/{x}/{y}.png";
            settings.MapOptions.ExpireTilesDays = 7;
            settings.GeocodingUrlParams = new List<GeocodingParam>
            {
                new GeocodingParam { Name = "local", UseGetCoordinates = true, UrlGetCoordinates = "http://127.0.0.1:8090/search?q={0}", GeoParser = GeoParser.Google }
            };

            MapViewSettings restored = SaveAndLoad(settings);

            Assert.Equal(settings.Name, restored.Name);
            Assert.Equal(settings.Description, restored.Description);
            Assert.Equal(settings.Uid, restored.Uid);
            Assert.False(restored.ShowRuler);
            Assert.False(restored.ShowBackgroundTiles);
            Assert.False(restored.GroupImages);
            Assert.Equal(2, restored.MeasurementIndex);
            Assert.Equal(1, restored.ImageSizeIndex);
            // ImageSize is compared with the original object's value rather than a fixed number,
            // so the check holds whatever size index 1 stands for.
            Assert.Equal(settings.ImageSize, restored.ImageSize);
            Assert.Equal(TileSourceEnum.CUSTOM, restored.MapOptions.TileSource);
            Assert.Equal("http://127.0.0.1:8089/{z}/{x}/{y}.png", restored.MapOptions.CustomMapURL);
            Assert.Equal(7, restored.MapOptions.ExpireTilesDays);
            var geocoder = Assert.Single(restored.GeocodingUrlParams);
            Assert.Equal(GeoParser.Google, geocoder.GeoParser);
            Assert.Equal("http://127.0.0.1:8090/search?q={0}", geocoder.UrlGetCoordinates);
            var layer = Assert.Single(restored.SelectedLayersList);
            Assert.Equal("roads", layer.Name);
            // The layer's CRS list must come back as the same single entry.
            Assert.Equal(new[] { "EPSG:3857" }, layer.CRS);
        }

        [Fact]
        public void Profile_WithoutLayerList_LoadsBackWithoutOne()
        {
            var settings = new MapViewSettings { Name = "No layers", SelectedLayersList = null };

            MapViewSettings restored = SaveAndLoad(settings);

            // A null list must not come back as an empty collection, so saving and restoring have
            // to keep the two cases apart.
            Assert.Null(restored.SelectedLayersList);
        }
    }
}
