/*
 * Tests the tile maths, the tile URL building and the bulk tile downloader. The first two classes
 * check pure calculations: slippy-map tile numbers and their inverse, screen-to-geographic
 * conversion around a map centre, and the URL each tile source yields. The download tests start a
 * local tile server process on a free port for every test and point a map's custom tile source and
 * cache root at it. They run BulkDownloadsManager and read its static counters once it reports
 * Finished. Dispose kills the server and removes the cache.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Common.Tiles.Loading;
using Xunit;

namespace GALVETIX.Tests.MapTiles
{
    public class TilesCalculatorTests
    {
        [Fact]
        public void TileNumbers_OfKnownPlaces()
        {
            // London at zoom 10 lies in tile 511/340; the map has 2^zoom tiles a side.
            Assert.Equal(511, TilesCalculator.GetTileNumX(-0.1278, 10));
            // X traced: (−0.1278 + 180) / 360 × 1024 ≈ 511.6, floored to 511. Y traced by the Web
            // Mercator formula (1 − ln(tan φ + sec φ) / π) / 2 × 2^zoom: for 51.5074° this is
            // about 0.3325 × 1024 ≈ 340.5, floored to 340.
            Assert.Equal(340, TilesCalculator.GetTileNumY(51.5074, 10));
            Assert.Equal(1024, TilesCalculator.GetMaxTileNum(10));
            // The edges of the map stay inside the tile range.
            Assert.Equal(0, TilesCalculator.GetTileNumY(89.9, 3));
            Assert.Equal(7, TilesCalculator.GetTileNumY(-89.9, 3));
            // Longitude 180 gives exactly 2^3 = 8, one past the last tile, so the expected 7
            // requires clamping to 2^zoom − 1.
            Assert.Equal(7, TilesCalculator.GetTileNumX(180, 3));
        }

        [Fact]
        public void GeoToTileAndBack()
        {
            double x = TilesCalculator.GetTilePosX(37.6173, 12);
            double y = TilesCalculator.GetTilePosY(55.7558, 12);
            Assert.Equal(37.6173, TilesCalculator.GetLongitudeFromX(x, 12), 9);
            // Nine decimal places of agreement require the inverse functions to undo fractional
            // tile positions, not just whole tile numbers.
            Assert.Equal(55.7558, TilesCalculator.GetLatitudeFromY(y, 12), 9);
            // The corners of tile 0/0 are the north-west edge of the map.
            Assert.Equal(-180, TilesCalculator.GetLongitudeFromX(0, 5), 9);
            Assert.Equal(TilesCalculator.MaxLatitude, TilesCalculator.GetLatitudeFromY(0, 5), 6);
        }

        [Fact]
        public void ScreenToGeoAndBack_AndOffTheMap()
        {
            var centre = new MapCentre { Zoom = 4, Latitude = 48.85, Longitude = 2.35, ControlWidth = 800, ControlHeight = 600 };
            centre.Calculate();

            // The control's middle pixel, (400, 300) of 800 × 600, must map back to the centre
            // coordinates.
            Assert.Equal(48.85, centre.LatitudeFromY(300).Value, 9);
            Assert.Equal(2.35, centre.LongitudeFromX(400).Value, 9);
            double x = centre.LongitudeToX(30.0);
            double y = centre.LatitudeToY(60.0);
            Assert.Equal(30.0, centre.LongitudeFromX(x).Value, 9);
            Assert.Equal(60.0, centre.LatitudeFromY(y).Value, 9);
            // 4096 px of map at zoom 4: far above the north edge there is no latitude.
            Assert.Null(centre.LatitudeFromY(-3000));
        }
    }

    public class MapEnvironmentTests
    {
        [Fact]
        public void TileUrls_PerSource()
        {
            var options = new MapOptions { Key = "k y" };

            // The arguments are zoom 3, x 3, y 5. For the quadkey, x is 011 and y is 101 in
            // binary, and each digit is the x bit plus 2 × the y bit, read from the top: 0+2, 1+0,
            // 1+2, giving 213. The key's space is percent-escaped.
            Assert.Equal("https://tile.openstreetmap.org/3/3/5.png",
                         MapEnvironment.GetSourceUri(options.GetUrl(TileSourceEnum.OPEN_STREET_MAP), 3, 3, 5, options));
            // Quadkey sources number a tile by its path from the top: tile 3/5 at level 3 is 213.
            Assert.Equal("http://ecn.t1.tiles.virtualearth.net/tiles/r213.png?g=1&key=k%20y",
                         MapEnvironment.GetSourceUri(options.GetUrl(TileSourceEnum.MAX_ROAD), 3, 3, 5, options));
            Assert.Equal(string.Empty, MapEnvironment.GetSourceUri(options.GetUrl(TileSourceEnum.Offline), 3, 3, 5, options));
        }
    }

    public class BulkDownloadTests : IDisposable
    {
        class TestTileParameters : TileParametersBase
        {
            public TestTileParameters(MapEnvironment environment, int zoom, int tileX, int tileY)
                : base(environment, zoom, tileX, tileY)
            {
            }

            public override TileImageBase CreateTile() => null;
        }

        class TestMapRender : MapRenderBase
        {
            /// <summary>
            /// The render only supplies an Environment and tile parameters for the downloader;
            /// drawing and invalidation do nothing.
            /// </summary>
            public override TileParametersBase CreateileParameters(MapEnvironment environment, int zoom, int tileX, int tileY)
                => new TestTileParameters(environment, zoom, tileX, tileY);

            protected override TileImageBase drawTile(object drawing, int x, int y, int tileSize) => null;

            public override void Invalidate()
            {
            }
        }

        readonly Process m_server;
        readonly string m_cacheRoot;
        readonly int m_port;

        public BulkDownloadTests()
        {
            // Listening on port 0 lets the system choose a free port, which is read and then
            // released so the server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            m_port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(BulkDownloadTests).Assembly.CodeBase).LocalPath), "TileServer.exe");
            // Under Mono the executable runs through the mono command, with its quoted path placed
            // before the port argument.
            bool mono = Type.GetType("Mono.Runtime") != null;
            m_server = Process.Start(new ProcessStartInfo(mono ? "mono" : exe, (mono ? "\"" + exe + "\" " : "") + m_port)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            });
            // The server writes its first line once it listens.
            Assert.StartsWith("TileServer listening", m_server.StandardOutput.ReadLine());
            // Draining the rest of standard output keeps the server from blocking once the
            // redirected pipe's buffer fills.
            m_server.StandardOutput.BaseStream.CopyToAsync(Stream.Null);

            m_cacheRoot = Path.Combine(Path.GetTempPath(), "tiles-" + Guid.NewGuid().ToString("N"));
        }

        public void Dispose()
        {
            m_server.Kill();
            m_server.WaitForExit();
            if (Directory.Exists(m_cacheRoot))
                Directory.Delete(m_cacheRoot, true);
        }

        MapRenderBase createMap()
        {
            var map = new TestMapRender();
            // CustomMapName becomes the cache subfolder, as the first download test asserts.
            // ExpirePeriod with 30 days lets tiles just downloaded count as fresh on the next run.
            var options = map.Environment.CloneMapOptions();
            options.RootCacheDirectory = m_cacheRoot;
            options.TileSource = TileSourceEnum.CUSTOM;
            options.CustomMapName = "standin";
            options.CustomMapURL = "http://127.0.0.1:" + m_port + "/{z}/{x}/{y}.png";
            options.TileOperability = TileOperabilityEnum.ExpirePeriod;
            options.ExpireTilesDays = 30;
            map.Environment.UpdateMapOptions(options);
            return map;
        }

        static void run(BulkDownloadsTask task, int endZoom)
        {
            // BulkDownloadsManager is static, so the counters read afterwards describe only the
            // latest run. Polling stops at Finished or after 60 s, and in the timeout case the
            // status assert fails.
            Assert.True(BulkDownloadsManager.Start(task, 0, endZoom));
            var watch = Stopwatch.StartNew();
            while (BulkDownloadsManager.Status == BulkDownloadsManagerStatusEnum.Progress && watch.Elapsed < TimeSpan.FromSeconds(60))
                Thread.Sleep(20);
            Assert.Equal(BulkDownloadsManagerStatusEnum.Finished, BulkDownloadsManager.Status);
        }

        [Fact]
        public void SmallArea_IsDownloadedIntoTheCache_ThenCountedAndSkipped()
        {
            MapRenderBase map = createMap();
            var task = new BulkDownloadsTask(map);
            task.SetRegion(2.2, 2.5, 48.9, 48.8); // Paris
            long total = task.CalcTotalTilesCount(0, 8);

            run(task, 8);
            Assert.Equal(total, BulkDownloadsManager.TotalTilesCount);
            Assert.Equal(total, BulkDownloadsManager.LoadedWeb);
            Assert.Equal(0, BulkDownloadsManager.Failed);

            string cache = map.Environment.CacheDirectory;
            Assert.Equal(Path.Combine(m_cacheRoot, "standin"), cache);
            // Longitude 2.35 at zoom 8 gives 182.35 / 360 × 256 ≈ 129.7 and latitude 48.85 gives ≈
            // 88.1, so this is the region's middle tile, stored as zoom/x/y.png.
            Assert.True(File.Exists(Path.Combine(cache, "8", "129", "88.png")));
            using (var analyzer = new TilesCacheAnalyzer())
            {
                analyzer.Analyze(cache, false);
                Assert.Equal(total, analyzer.TilesCount);
                Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, analyzer.Zooms);
            }

            // Fresh tiles are not loaded again; a redownload task loads them all.
            run(new BulkDownloadsTask(task), 8);
            Assert.Equal(total, BulkDownloadsManager.LoadedLocal);
            Assert.Equal(0, BulkDownloadsManager.LoadedWeb);

            run(new BulkDownloadsTask(task) { Redownload = true }, 8);
            // With Redownload set, every tile is fetched again and counted as updated even though
            // the cached copies are still fresh.
            Assert.Equal(total, BulkDownloadsManager.LoadedUpdated);
        }

        [Fact]
        public void TileMissingAtTheSource_CountsAsFailed()
        {
            MapRenderBase map = createMap();
            var options = map.Environment.CloneMapOptions();
            options.CustomMapURL = "http://127.0.0.1:" + m_port + "/{z}/{x}/{y}.jpg"; // the server has only .png
            map.Environment.UpdateMapOptions(options);
            var task = new BulkDownloadsTask(map);
            task.SetRegion(2.2, 2.5, 48.9, 48.8);

            run(task, 1);
            // At zoom 0 the world is one tile, and at zoom 1 the region lies in a single quarter
            // (east of 0°, north of the equator), so exactly two requests fail.
            Assert.Equal(2, BulkDownloadsManager.Failed);
            Assert.False(Directory.Exists(map.Environment.CacheDirectory));
        }
    }
}
