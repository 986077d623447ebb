/*
 * Fetches a WMS service's GetCapabilities XML, reads it into a WmsCapabilities, and builds a
 * GetMap URL template from the chosen layers. LoadCapabilities should run before CreateUrl so that
 * the template uses the service's own version, parameter name and format. Before loading,
 * CreateUrl falls back to 1.3.0, CRS and image/png. Parse matches elements by local name only, so
 * documents with and without a namespace read alike. appendQuery is internal and is also used to
 * build the WMTS requests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;

using GALVETIX.Map.Common.Options;

namespace GALVETIX.Map.Common.WMS
{
    /// <summary>
    /// Запрос GetCapabilities сервиса WMS и построение адреса GetMap для выбранных слоев.
    /// </summary>
    public class WmsCapabilitiesManager
    {
        private readonly string m_serviceUrl;

        public WmsCapabilitiesManager(string serviceUrl)
        {
            m_serviceUrl = (serviceUrl ?? string.Empty).Trim();
            // An empty description until LoadCapabilities succeeds, so CreateUrl works before
            // loading and then uses its defaults.
            Capabilities = new WmsCapabilities();
        }

        public WmsCapabilities Capabilities { get; private set; }

        /// <summary>
        /// Loads and reads the capabilities; throws on a network error or an unreadable answer.
        /// </summary>
        public void LoadCapabilities()
        {
            using (var client = new WebClient())
            {
                // The call blocks, and it throws on network or XML errors before Capabilities is
                // assigned, so a failed load keeps the previous description.
                string xml = client.DownloadString(appendQuery(m_serviceUrl, "SERVICE=WMS&REQUEST=GetCapabilities"));
                Capabilities = Parse(XDocument.Parse(xml));
            }
        }

        /// <summary>
        /// GetMap template of the layers for 256x256 tiles in EPSG:3857; MapEnvironment puts the
        /// tile bounds in place of {bbox}.
        /// </summary>
        public string CreateUrl(List<WmsLayer> layers)
        {
            string version = string.IsNullOrEmpty(Capabilities.Version) ? "1.3.0" : Capabilities.Version;
            string crs = string.IsNullOrEmpty(Capabilities.CrsFormat) ? "CRS" : Capabilities.CrsFormat;
            string format = string.IsNullOrEmpty(Capabilities.ImageFormat) ? "image/png" : Capabilities.ImageFormat;
            // Names and styles are escaped and joined in the same layer order, so the n-th style
            // pairs with the n-th layer; a null becomes an empty entry.
            string names = string.Join(",", layers.Select(l => Uri.EscapeDataString(l.Name ?? string.Empty)));
            string styles = string.Join(",", layers.Select(l => Uri.EscapeDataString(l.SelectedStyleName ?? string.Empty)));
            // The doubled braces produce the literal {bbox} placeholder in the result.
            return appendQuery(m_serviceUrl, string.Format(CultureInfo.InvariantCulture,
                "SERVICE=WMS&REQUEST=GetMap&VERSION={0}&LAYERS={1}&STYLES={2}&{3}=EPSG:3857&BBOX={{bbox}}&WIDTH=256&HEIGHT=256&FORMAT={4}&TRANSPARENT=TRUE",
                version, names, styles, crs, Uri.EscapeDataString(format)));
        }

        internal static WmsCapabilities Parse(XDocument document)
        {
            XElement root = document.Root;
            var result = new WmsCapabilities();
            result.Version = (string)root.Attribute("version");
            // Ordinal string comparison: "1.1.1" sorts below "1.3.0", giving SRS; a missing
            // version (null) also sorts below, giving SRS.
            result.CrsFormat = string.CompareOrdinal(result.Version, "1.3.0") >= 0 ? "CRS" : "SRS";

            XElement service = child(root, "Service");
            result.Name = value(service, "Name");
            result.Title = value(service, "Title");
            result.Abstract = value(service, "Abstract");

            // child passes null through, so a missing Capability, Request or GetMap gives null
            // here and an empty format list.
            XElement getMap = child(child(child(root, "Capability"), "Request"), "GetMap");
            List<string> formats = getMap == null ? new List<string>() : getMap.Elements().Where(e => e.Name.LocalName == "Format").Select(e => e.Value.Trim()).ToList();
            // image/png is preferred, then the first listed format; null when none is listed,
            // which CreateUrl replaces with image/png.
            result.ImageFormat = formats.FirstOrDefault(f => f == "image/png") ?? formats.FirstOrDefault();

            XElement capability = child(root, "Capability");
            if (capability != null)
            {
                // Descendants flattens nested layers at any depth, so a grouping layer without a
                // Name is skipped while its named children are still read.
                foreach (XElement layer in capability.Descendants().Where(e => e.Name.LocalName == "Layer"))
                {
                    string name = value(layer, "Name");
                    if (string.IsNullOrEmpty(name))
                        continue;
                    result.Layers.Add(parseLayer(layer, name, result.CrsFormat));
                }
            }
            return result;
        }

        static WmsLayer parseLayer(XElement layer, string name, string crsFormat)
        {
            var result = new WmsLayer
            {
                Name = name,
                Title = value(layer, "Title"),
                Abstract = value(layer, "Abstract"),
                Opaque = (string)layer.Attribute("opaque") == "1",
                CRS = new List<string>(),
                Styles = new List<WmsLayerStyle>(),
            };

            // Coordinate systems, bounds and styles are inherited from the parent layers.
            for (XElement e = layer; e != null && e.Name.LocalName == "Layer"; e = e.Parent)
            {
                // The loop climbs through the enclosing Layer elements and stops at the first
                // parent that is not a Layer. It reads CRS or SRS elements according to the
                // version and keeps each trimmed value once.
                foreach (XElement crs in e.Elements().Where(x => x.Name.LocalName == crsFormat))
                {
                    if (!result.CRS.Contains(crs.Value.Trim()))
                        result.CRS.Add(crs.Value.Trim());
                }
                // The nearest level that has bounds wins, whether that is the layer itself or an
                // ancestor.
                if (result.Bounds == null)
                    result.Bounds = parseBounds(e);
                // Styles from every level are appended, the layer's own first, without removing
                // duplicates.
                foreach (XElement style in e.Elements().Where(x => x.Name.LocalName == "Style"))
                {
                    result.Styles.Add(new WmsLayerStyle { Name = value(style, "Name"), Title = value(style, "Title"), Abstract = value(style, "Abstract") });
                }
            }
            // Without bounds at any level, the layer covers the whole Web Mercator world.
            if (result.Bounds == null)
                result.Bounds = new MapBoundingBox { LowerCornerLat = -C_MAX_LATITUDE, LowerCornerLon = -180, UpperCornerLat = C_MAX_LATITUDE, UpperCornerLon = 180 };
            // Picks the first collected style, the layer's own when it has one; empty when there
            // are none.
            result.SelectedStyleName = result.Styles.Count > 0 ? result.Styles[0].Name : string.Empty;
            return result;
        }

        const double C_MAX_LATITUDE = GALVETIX.Map.Common.Tiles.TilesCalculator.MaxLatitude;

        static MapBoundingBox parseBounds(XElement layer)
        {
            // The 1.3.0 element EX_GeographicBoundingBox is preferred over the attributes of
            // LatLonBoundingBox; null when neither exists.
            XElement geographic = child(layer, "EX_GeographicBoundingBox");
            if (geographic != null)
            {
                return new MapBoundingBox
                {
                    LowerCornerLon = number(value(geographic, "westBoundLongitude")),
                    UpperCornerLon = number(value(geographic, "eastBoundLongitude")),
                    LowerCornerLat = number(value(geographic, "southBoundLatitude")),
                    UpperCornerLat = number(value(geographic, "northBoundLatitude")),
                };
            }
            XElement latLon = child(layer, "LatLonBoundingBox");
            if (latLon != null)
            {
                return new MapBoundingBox
                {
                    LowerCornerLon = number((string)latLon.Attribute("minx")),
                    LowerCornerLat = number((string)latLon.Attribute("miny")),
                    UpperCornerLon = number((string)latLon.Attribute("maxx")),
                    UpperCornerLat = number((string)latLon.Attribute("maxy")),
                };
            }
            return null;
        }

        static XElement child(XElement element, string localName)
        {
            // Returns the first child with that local name in any namespace; null for a null
            // element.
            return element?.Elements().FirstOrDefault(e => e.Name.LocalName == localName);
        }

        static string value(XElement element, string localName)
        {
            // Null when the child is missing, so callers can use ?? for defaults.
            return child(element, localName)?.Value.Trim();
        }

        static double number(string text)
        {
            // Uses invariant culture, so "12.5" parses the same on every locale; null or
            // non-numeric text throws.
            return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        internal static string appendQuery(string url, string query)
        {
            // A URL already ending in ? or & gets the query directly; otherwise & is added if it
            // has a query, else ?.
            if (url.EndsWith("?") || url.EndsWith("&"))
                return url + query;
            return url + (url.Contains("?") ? "&" : "?") + query;
        }
    }
}
