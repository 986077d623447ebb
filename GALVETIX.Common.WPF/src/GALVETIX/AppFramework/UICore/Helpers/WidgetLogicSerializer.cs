using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GALVETIX.AppFramework.UICore.Helpers
{
    /// <summary>
    /// Keeps the working settings (logic) of widgets in files, one file for each widget named after
    /// its <see cref="Widget.WidgetId"/>.
    /// </summary>
    public class WidgetLogicSerializer
    {
        private const string c_rootElementName = "Logic";

        public static WidgetLogicSerializer Instance { get; } = new WidgetLogicSerializer();

        private WidgetLogicSerializer()
        { }

        public void SerialiazeAllLogic(IEnumerable<Widget> widgets, string directory)
        {
            Directory.CreateDirectory(directory);
            foreach (var widget in widgets)
            {
                try
                {
                    var doc = new XmlDocument();
                    var root = doc.AppendChild(doc.CreateElement(c_rootElementName));
                    widget.SerializeLogic(root);
                    doc.Save(GetFileName(widget, directory));
                }
                catch (Exception e)
                {
                    Logger.Settings.Logger.WriteLog(e);
                }
            }
        }

        /// <summary>
        /// Gives every widget that has a file its settings back; a widget without one is left as is.
        /// </summary>
        public void DeserialiazeAllLogic(IEnumerable<Widget> widgets, string directory)
        {
            foreach (var widget in widgets)
            {
                string fileName = GetFileName(widget, directory);
                if (!File.Exists(fileName))
                    continue;
                try
                {
                    var doc = new XmlDocument();
                    doc.Load(fileName);
                    widget.DeserializeLogic(doc.DocumentElement);
                }
                catch (Exception e)
                {
                    Logger.Settings.Logger.WriteLog(e);
                }
            }
        }

        private static string GetFileName(Widget widget, string directory)
        {
            return Path.Combine(directory, widget.WidgetId.ToString("N") + ".xml");
        }
    }
}
