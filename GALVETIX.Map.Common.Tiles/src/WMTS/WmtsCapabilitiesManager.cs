/*
 * Downloads a WMTS GetCapabilities document asynchronously and parses its tile matrix sets and
 * layers into WmtsCapabilities. It also turns the selected layer into a GetTile URL template with
 * {z}, {x} and {y}. LoadCapabilitiesFromService stores the service URL and starts the download.
 * The completion handler replaces Capabilities, clears the selection and raises DownloadCompleted.
 * After that, SetSelectedLayer picks a layer by index and CreateGetTileUrl reads it together with
 * the stored URL. Parse matches elements by local name.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

using GALVETIX.Map.Common.Options;
using GALVETIX.Map.Common.WMS;

namespace GALVETIX.Map.Common.WMTS
{
    /// <summary>
    /// Запрос GetCapabilities сервиса WMTS (asynchronous: DownloadCompleted is raised when the
    /// answer is read) and the GetTile template of the selected layer.
    /// </summary>
    public class WmtsCapabilitiesManager
    {
        private string m_serviceUrl;
        /// <summary>
        /// -1 means nothing is selected.
        /// </summary>
        private int m_selectedIndex = -1;

        /// <summary>
        /// Raised on the download's thread after Capabilities was read from the answer (or left
        /// null on an error, which the arguments carry).
        /// </summary>
        public event DownloadDataCompletedEventHandler DownloadCompleted;

        public WmtsCapabilities Capabilities { get; private set; }

        public WmtsLayer SelectedLayer
        {
            get
            {
                // Any index outside the layer list, as well as a missing description, yields null;
                // that is why SetSelectedLayer stores the index unchecked.
                if (Capabilities == null || m_selectedIndex < 0 || m_selectedIndex >= Capabilities.Contents.Layers.Count)
                    return null;
                return Capabilities.Contents.Layers[m_selectedIndex];
            }
        }

        public void SetSelectedLayer(int index)
        {
            m_selectedIndex = index;
        }

        public void LoadCapabilitiesFromService(string serviceUrl)
        {
            m_serviceUrl = (serviceUrl ?? string.Empty).Trim();
            // The client is disposed inside its own completion handler, not here.
            var client = new WebClient();
            client.DownloadDataCompleted += (sender, e) =>
            {
                try
                {
                    // Cleared first, so a failed, cancelled or unparsable download leaves
                    // Capabilities null and no layer selected.
                    Capabilities = null;
                    m_selectedIndex = -1;
                    if (e.Error == null && !e.Cancelled)
                        Capabilities = Parse(XDocument.Parse(Encoding.UTF8.GetString(e.Result)));
                }
                catch (Exception ex)
                {
                    // Parse errors are only logged. The event below still fires, and Capabilities
                    // is then null.
                    GALVETIX.Logger.Settings.Logger.WriteLog(ex);
                }
                finally
                {
                    client.Dispose();
                }
                // Raised after the client is disposed, for success, error and cancellation alike.
                DownloadCompleted?.Invoke(this, e);
            };
            client.DownloadDataAsync(new Uri(WmsCapabilitiesManager.appendQuery(m_serviceUrl, "SERVICE=WMTS&REQUEST=GetCapabilities&VERSION=1.0.0")));
        }

        /// <summary>
        /// Template of the selected layer with {z}, {x} and {y}, in a Web Mercator tile matrix set;
        /// the RESTful ResourceURL template when restful is set and the service gives one, else a
        /// KVP request. Empty without a selected layer.
        /// </summary>
        public string CreateGetTileUrl(bool restful)
        {
            WmtsLayer layer = SelectedLayer;
            if (layer == null)
                return string.Empty;

            // Takes the first linked set that is Web Mercator, else the first linked set, else an
            // empty string.
            string set = layer.TileMatrixSets.FirstOrDefault(s => Capabilities.Contents.WebMercatorSets.Contains(s)) ?? layer.TileMatrixSets.FirstOrDefault() ?? string.Empty;
            string matrix = "{z}";
            if (Capabilities.Contents.TileMatrixSets.TryGetValue(set, out var matrices) && matrices.Count > 0)
            {
                // identifiers such as "EPSG:3857:5" keep their prefix before the level
                string first = matrices[0];
                // Trailing digits are stripped from the first matrix identifier: "EPSG:3857:0"
                // becomes "EPSG:3857:" and then "EPSG:3857:{z}", while "0" becomes just "{z}".
                int digits = first.Length;
                while (digits > 0 && char.IsDigit(first[digits - 1]))
                    digits--;
                // The template thus presumes every level's identifier is this prefix followed by
                // the zoom number.
                matrix = first.Substring(0, digits) + "{z}";
            }

            if (restful && !string.IsNullOrEmpty(layer.ResourceUrl))
            {
                // Replace is case-sensitive, so only these exact placeholders are filled. The row
                // maps to {y}, the column to {x}, and a missing style becomes "default".
                return layer.ResourceUrl.Replace("{TileMatrixSet}", set).Replace("{TileMatrix}", matrix)
                    .Replace("{TileRow}", "{y}").Replace("{TileCol}", "{x}").Replace("{Style}", layer.Style ?? "default");
            }

            // The matrix is left unescaped so its {z} placeholder survives; the other values are
            // escaped.
            return WmsCapabilitiesManager.appendQuery(m_serviceUrl, string.Format(CultureInfo.InvariantCulture,
                "SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER={0}&STYLE={1}&TILEMATRIXSET={2}&TILEMATRIX={3}&TILEROW={{y}}&TILECOL={{x}}&FORMAT={4}",
                Uri.EscapeDataString(layer.Identifier ?? string.Empty), Uri.EscapeDataString(layer.Style ?? "default"),
                Uri.EscapeDataString(set), matrix, Uri.EscapeDataString(layer.Format ?? "image/png")));
        }

        internal static WmtsCapabilities Parse(XDocument document)
        {
            var result = new WmtsCapabilities();
            XElement root = document.Root;
            result.ServiceIdentification.Title = value(child(root, "ServiceIdentification"), "Title");

            XElement contents = child(root, "Contents");
            if (contents == null)
                return result;

            foreach (XElement set in contents.Elements().Where(e => e.Name.LocalName == "TileMatrixSet"))
            {
                string identifier = value(set, "Identifier");
                // Sets without an Identifier are skipped; a repeated identifier overwrites the
                // earlier entry.
                if (identifier == null)
                    continue;
                // Matrix identifiers are kept in document order, the order CreateGetTileUrl takes
                // its first entry from.
                result.Contents.TileMatrixSets[identifier] = set.Elements().Where(e => e.Name.LocalName == "TileMatrix").Select(m => value(m, "Identifier")).ToList();
                string crs = value(set, "SupportedCRS") ?? string.Empty;
                // Suffix test: a CRS such as "urn:ogc:def:crs:EPSG::3857" matches, and so does the
                // well-known set name itself.
                if (crs.EndsWith("3857") || crs.EndsWith("900913") || identifier == "GoogleMapsCompatible")
                    result.Contents.WebMercatorSets.Add(identifier);
            }

            foreach (XElement element in contents.Elements().Where(e => e.Name.LocalName == "Layer"))
            {
                var layer = new WmtsLayer
                {
                    Identifier = value(element, "Identifier"),
                    Title = value(element, "Title"),
                    Format = value(element, "Format"),
                };
                // Sorting on the boolean puts a style marked isDefault="true" first; otherwise the
                // first style in the document wins. With no Style element, style is null and the
                // layer's Style becomes null.
                XElement style = element.Elements().Where(e => e.Name.LocalName == "Style")
                    .OrderByDescending(e => (string)e.Attribute("isDefault") == "true").FirstOrDefault();
                layer.Style = value(style, "Identifier");
                foreach (XElement link in element.Elements().Where(e => e.Name.LocalName == "TileMatrixSetLink"))
                    layer.TileMatrixSets.Add(value(link, "TileMatrixSet"));
                // Only a ResourceURL of type tile counts; its template attribute feeds the RESTful
                // URL.
                XElement resource = element.Elements().FirstOrDefault(e => e.Name.LocalName == "ResourceURL" && (string)e.Attribute("resourceType") == "tile");
                layer.ResourceUrl = (string)resource?.Attribute("template");

                XElement box = child(element, "WGS84BoundingBox");
                // A missing box or corner falls back to the whole Web Mercator world. Each corner
                // is split on spaces into longitude then latitude.
                string[] lower = (value(box, "LowerCorner") ?? "-180 -85.05112878").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                string[] upper = (value(box, "UpperCorner") ?? "180 85.05112878").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                layer.BoundingBox = new MapBoundingBox
                {
                    LowerCornerLon = number(lower[0]),
                    LowerCornerLat = number(lower[1]),
                    UpperCornerLon = number(upper[0]),
                    UpperCornerLat = number(upper[1]),
                };
                result.Contents.Layers.Add(layer);
            }
            return result;
        }

        /// <summary>
        /// Matches by local name in any namespace, and passes a null element through as null.
        /// </summary>
        static XElement child(XElement element, string localName)
        {
            return element?.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        static string value(XElement element, string localName)
        {
            return child(element, localName)?.Value.Trim();
        }

        static double number(string text)
        {
            // Uses invariant culture; non-numeric corner text throws out of Parse.
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
