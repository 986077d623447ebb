/*
 * Groups the three settings objects that describe a map and writes them to an XML file. The
 * constructor creates one MapOptions, one MapFlags and one CoordinatesStringBuilder. The private
 * setters keep those instances for the object's life, so callers change settings inside them, for
 * example through their CopyFrom methods. XmlSaveToFile reads all three and writes them under a
 * MapConfiguration root in that order.
 */
using System.Xml;

using GALVETIX.Common.Helpers;

namespace GALVETIX.Map.Common.Options
{
    /// <summary>
    /// Полная конфигурация карты: источник тайлов, флаги отображения и формат координат.
    /// </summary>
    public class MapConfiguration
    {
        public MapConfiguration()
        {
            Options = new MapOptions();
            Flags = new MapFlags();
            CoordinatesBuilder = new CoordinatesStringBuilder();
        }

        public MapOptions Options { get; private set; }

        public MapFlags Flags { get; private set; }

        public CoordinatesStringBuilder CoordinatesBuilder { get; private set; }

        /// <summary>
        /// Пишет конфигурацию в XML-файл, replacing the file.
        /// </summary>
        public static void XmlSaveToFile(string fileName, MapConfiguration configuration)
        {
            // A null configuration throws NullReferenceException at the first property read below.
            var doc = new XmlDocument();
            XmlNode root = doc.CreateElement(nameof(MapConfiguration));
            doc.AppendChild(root);

            // Options is handed to the helper as a whole, while the flags and coordinate settings
            // below are written as one element per property.
            Xml_Helper.AddValue(root, nameof(Options), configuration.Options);

            // Element names come from nameof, so renaming a property renames its saved element.
            XmlNode flags = doc.CreateElement(nameof(Flags));
            root.AppendChild(flags);
            MapFlags f = configuration.Flags;
            Xml_Helper.AddUpdateValue(flags, nameof(f.ShowRuler), f.ShowRuler);
            Xml_Helper.AddUpdateValue(flags, nameof(f.ShowZoomLevel), f.ShowZoomLevel);
            Xml_Helper.AddUpdateValue(flags, nameof(f.ShowDownloadCounter), f.ShowDownloadCounter);
            Xml_Helper.AddUpdateValue(flags, nameof(f.ShowGlobeGrid), f.ShowGlobeGrid);
            Xml_Helper.AddUpdateValue(flags, nameof(f.ShowBorders), f.ShowBorders);
            Xml_Helper.AddUpdateValue(flags, nameof(f.ShowDebug), f.ShowDebug);
            Xml_Helper.AddUpdateValue(flags, nameof(f.ShowBoundingBox), f.ShowBoundingBox);
            Xml_Helper.AddUpdateValue(flags, nameof(f.ShowLowerTilesBackground), f.ShowLowerTilesBackground);
            Xml_Helper.AddUpdateValue(flags, nameof(f.ReadFilesAsynch), f.ReadFilesAsynch);
            // The enum is stored as its number: 0, 1 or 2.
            Xml_Helper.AddUpdateValue(flags, nameof(f.MeasurementSystem), (int)f.MeasurementSystem);

            XmlNode coordinates = doc.CreateElement(nameof(CoordinatesBuilder));
            root.AppendChild(coordinates);
            CoordinatesStringBuilder c = configuration.CoordinatesBuilder;
            Xml_Helper.AddUpdateValue(coordinates, nameof(c.NSEW), c.NSEW);
            Xml_Helper.AddUpdateValue(coordinates, nameof(c.NSEWFirst), c.NSEWFirst);
            Xml_Helper.AddUpdateValue(coordinates, nameof(c.Minutes), c.Minutes);
            Xml_Helper.AddUpdateValue(coordinates, nameof(c.Seconds), c.Seconds);
            Xml_Helper.AddUpdateValue(coordinates, nameof(c.Delimiter), c.Delimiter);
            Xml_Helper.AddUpdateValue(coordinates, nameof(c.NSEWDelimiter), c.NSEWDelimiter);
            Xml_Helper.AddUpdateValue(coordinates, nameof(c.DegreesSign), c.DegreesSign);
            Xml_Helper.AddUpdateValue(coordinates, nameof(c.MinutesSign), c.MinutesSign);
            Xml_Helper.AddUpdateValue(coordinates, nameof(c.SecondsSign), c.SecondsSign);
            Xml_Helper.AddUpdateValue(coordinates, nameof(c.SecondsDecimals), c.SecondsDecimals);

            // Save replaces an existing file of that name. Nothing is written until the whole
            // document is built.
            doc.Save(fileName);
        }
    }
}
