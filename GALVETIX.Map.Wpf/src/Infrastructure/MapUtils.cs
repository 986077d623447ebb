using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using GALVETIX.Map.Objects;
using GALVETIX.Shared.Geocoding;
using Newtonsoft.Json.Linq;

namespace GALVETIX.Map.Wpf.Infrastructure
{
    /// <summary>
    /// Look-ups of the map that go to the geocoding services of the settings.
    /// </summary>
    public static class MapUtils
    {
        /// <summary>
        /// Asks the enabled coordinate services of the list, in order, for the places of the address and
        /// returns the places of the first one that finds any. {0} in a service's URL takes the address.
        /// A Google service is signed with the client id and the signature key when they are given.
        /// </summary>
        public static List<Place> GetCoordinatesByPlaceNameOnline(List<GeocodingParam> geocodingParams, string address,
                                                                  IWebProxy proxy, string googleClientId, string googleSignature)
        {
            List<Place> result = new List<Place>();
            if (geocodingParams == null || string.IsNullOrWhiteSpace(address))
                return result;

            foreach (GeocodingParam parm in geocodingParams.Where(p => p != null && p.Enabled && p.UseGetCoordinates && !string.IsNullOrEmpty(p.UrlGetCoordinates)))
            {
                try
                {
                    string url = string.Format(CultureInfo.InvariantCulture, parm.UrlGetCoordinates, Uri.EscapeDataString(address));
                    if (parm.GeoParser == GeoParser.Google && !string.IsNullOrEmpty(googleClientId) && !string.IsNullOrEmpty(googleSignature))
                        url = signGoogleUrl(url, googleClientId, googleSignature);

                    string answer;
                    using (WebClient client = new WebClient())
                    {
                        client.Proxy = proxy;
                        client.Encoding = Encoding.UTF8;
                        answer = client.DownloadString(url);
                    }

                    result = parm.GeoParser == GeoParser.Google ? parseGoogle(answer) : parseNominatim(answer);
                    if (result.Count > 0)
                        return result;
                }
                catch (Exception ex)
                {
                    GALVETIX.Logger.Settings.Logger.WriteLog(ex);
                }
            }
            return result;
        }

        private static List<Place> parseNominatim(string answer)
        {
            List<Place> places = new List<Place>();
            foreach (JToken item in JArray.Parse(answer))
            {
                JArray box = item["boundingbox"] as JArray;
                if (box == null || box.Count < 4)
                    continue;
                // boundingbox: south, north, west, east
                places.Add(new Place((string)item["display_name"],
                                     new BoundingBox(toDouble(box[0]), toDouble(box[2]), toDouble(box[1]), toDouble(box[3]))));
            }
            return places;
        }

        private static List<Place> parseGoogle(string answer)
        {
            List<Place> places = new List<Place>();
            JArray results = JObject.Parse(answer)["results"] as JArray;
            if (results == null)
                return places;
            foreach (JToken item in results)
            {
                JToken viewport = item["geometry"]?["viewport"];
                if (viewport == null)
                    continue;
                places.Add(new Place((string)item["formatted_address"],
                                     new BoundingBox(toDouble(viewport["southwest"]["lat"]), toDouble(viewport["southwest"]["lng"]),
                                                     toDouble(viewport["northeast"]["lat"]), toDouble(viewport["northeast"]["lng"]))));
            }
            return places;
        }

        private static double toDouble(JToken token)
        {
            return Convert.ToDouble((string)token, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds the client id and the HMAC-SHA1 signature of path and query, made with the URL-safe
        /// base64 key, as Google's signed requests take them.
        /// </summary>
        private static string signGoogleUrl(string url, string clientId, string signatureKey)
        {
            UriBuilder builder = new UriBuilder(url + (url.Contains("?") ? "&" : "?") + "client=" + Uri.EscapeDataString(clientId));
            string pathAndQuery = builder.Uri.PathAndQuery;
            byte[] key = Convert.FromBase64String(signatureKey.Replace('-', '+').Replace('_', '/'));
            using (HMACSHA1 hmac = new HMACSHA1(key))
            {
                string signature = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(pathAndQuery))).Replace('+', '-').Replace('/', '_');
                return builder.Uri.GetLeftPart(UriPartial.Authority) + pathAndQuery + "&signature=" + signature;
            }
        }
    }
}
