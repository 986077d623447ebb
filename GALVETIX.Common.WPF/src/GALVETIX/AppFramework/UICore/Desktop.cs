using System.Xml;

namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// A desktop: the widgets of one tab of a <see cref="DesktopPanel"/>.
    /// </summary>
    public class Desktop : WidgetContainer
    {
        /// <summary>
        /// Name of the root element of an exported desktop.
        /// </summary>
        public const string ExportElementName = "ExportDesktop";

        /// <summary>
        /// Version of the desktop's content; a layout saved under another version may be rebuilt
        /// (DesktopFactory.CheckForDeserialization).
        /// </summary>
        public virtual int CurrentVersion => 1;

        /// <summary>
        /// The panel the desktop is a tab of; null while it is in none.
        /// </summary>
        public DesktopPanel DesktopPanel { get; internal set; }

        /// <summary>
        /// The desktop with its widgets as layout XML; for export the desktop element is put into
        /// an <see cref="ExportElementName"/> element.
        /// </summary>
        public XmlDocument GetSerializedDesktop(bool forExport)
        {
            var doc = new XmlDocument();
            XmlNode parent = doc;
            if (forExport)
                parent = doc.AppendChild(doc.CreateElement(ExportElementName));
            var element = DesktopManager.Manager.SerializeWidget(doc, this);
            if (element != null)
                parent.AppendChild(element);
            return doc;
        }
    }
}
