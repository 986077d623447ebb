using System.Linq;
using System.Xml;

namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// Decides how the desktops of a layout are restored.
    /// </summary>
    public class DesktopFactory
    {
        /// <summary>
        /// Whether the content of a desktop saved under the version is read from the layout; by
        /// default always.
        /// </summary>
        protected virtual bool CheckForDeserialization(Desktop desktop, int version)
        {
            return true;
        }

        internal bool CanDeserialize(Desktop desktop, int version)
        {
            return CheckForDeserialization(desktop, version);
        }

        /// <summary>
        /// Replaces the content of the desktop by that of an exported desktop of the same kind; the
        /// desktop keeps its place in its panel.
        /// </summary>
        public void SurrogateDesktop(Desktop desktop, XmlElement exportNode)
        {
            var element = exportNode.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name == DesktopManager.WidgetElementName);
            var source = element == null ? null : DesktopManager.Manager.DeserializeWidget(element) as Desktop;
            if (source == null || source.GetType() != desktop.GetType())
                throw new XmlException("The exported desktop does not fit this desktop.");

            foreach (var widget in desktop.Widgets.ToList())
            {
                desktop.RemoveWidget(widget);
                widget.OnExecuteDeleteCommand(null);
            }
            foreach (var widget in source.Widgets.ToList())
            {
                source.RemoveWidget(widget);
                desktop.AddWidget(widget, true);
            }
            source.OnExecuteDeleteCommand(null);
            desktop.TunnelEditModeState(desktop.ContainerEditMode);
        }
    }
}
