using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using GALVETIX.Map.Objects;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Map.Wpf.GpsMonitoring.MapWidget.Map2D;
using GALVETIX.Map.Wpf.Infrastructure;
using GALVETIX.Shared.Geocoding;
using Xunit;

namespace GALVETIX.Tests.Map
{
    public class MapUtilsTests
    {
        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The address search asks the enabled coordinate service of the settings, with the address in
        /// its URL, and turns its answer into places; a disabled service is not asked.
        /// </summary>
        [Fact]
        public void AddressSearch_AsksTheConfiguredService_AndReadsItsPlaces()
        {
            int port = FreePort();
            string prefix = "http://127.0.0.1:" + port + "/";
            string askedQuery = null;
            using (var http = new HttpListener())
            {
                http.Prefixes.Add(prefix);
                http.Start();
                Task serve = Task.Run(() =>
                {
                    HttpListenerContext context = http.GetContext();
                    askedQuery = context.Request.QueryString["q"];
                    byte[] body = Encoding.UTF8.GetBytes("[{\"display_name\":\"Main Street 1\",\"boundingbox\":[\"50.1\",\"50.2\",\"8.3\",\"8.4\"]}]");
                    context.Response.ContentType = "application/json";
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });

                var services = new List<GeocodingParam>
                {
                    new GeocodingParam { Enabled = false, UseGetCoordinates = true, UrlGetCoordinates = prefix + "disabled?q={0}" },
                    new GeocodingParam { UseGetCoordinates = true, UrlGetCoordinates = prefix + "search?q={0}", GeoParser = GeoParser.Nominatim }
                };

                List<Place> places = MapUtils.GetCoordinatesByPlaceNameOnline(services, "Main Street 1", null, null, null);
                serve.Wait(TimeSpan.FromSeconds(10));

                Assert.Equal("Main Street 1", askedQuery);
                Place place = Assert.Single(places);
                Assert.Equal("Main Street 1", place.Name);
                Assert.Equal(50.1, place.Bounds.Bottom);
                Assert.Equal(50.2, place.Bounds.Top);
                Assert.Equal(8.3, place.Bounds.Left);
                Assert.Equal(8.4, place.Bounds.Right);
            }
        }

        /// <summary>
        /// A map refresh that ends after the scheduler's check still counts as the last one: a refresh
        /// asked for within 2 s of it waits until it is due instead of running at once.
        /// </summary>
        [Fact]
        public void MapScheduler_RefreshSoonAfterAnother_WaitsUntilDue()
        {
            var scheduler = new UpdateMapScheduler();
            scheduler.Start();
            try
            {
                scheduler.AddTask(new MapSchedulerTask(() => Thread.Sleep(50), TimeSpan.Zero));
                Thread.Sleep(400);
                var ran = new ManualResetEventSlim();
                scheduler.AddTask(new MapSchedulerTask(ran.Set, TimeSpan.FromSeconds(1)));

                Assert.False(ran.Wait(500));
                Assert.True(ran.Wait(3000));
            }
            finally
            {
                scheduler.Stop();
            }
        }

        /// <summary>
        /// A circle's bounds are the box round its centre and radius: 1000 m at the equator is about
        /// 0.009 degrees each way.
        /// </summary>
        [Fact]
        public void Circle_RecalculateBounds_BoxesCentreAndRadius()
        {
            var circle = new Circle { Center = new MapPoint(0, 10), Radius = 1000 };
            circle.RecalculateBounds();

            Assert.Equal(-0.009, circle.Bounds.Bottom, 3);
            Assert.Equal(0.009, circle.Bounds.Top, 3);
            Assert.Equal(9.991, circle.Bounds.Left, 3);
            Assert.Equal(10.009, circle.Bounds.Right, 3);
        }
    }
}
