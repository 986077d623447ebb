using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml;
using GALVETIX.AppFramework.UICore.Helpers;
using GALVETIX.Common.Helpers;

namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// Keeps the desktop panels of the application, the edit mode and the widget kinds, and saves
    /// and restores the layout of windows, desktops and widgets as XML.
    /// </summary>
    /// <remarks>
    /// Layout: DesignLayout / Window (Left, Top, Width, Height, State) / Panel (Selected) / Widget;
    /// a Widget element has the kind key and the version as attributes, and the elements
    /// Properties, Logic, Constructor, Place (what its container keeps of it) and Widgets.
    /// </remarks>
    public class DesktopManager
    {
        public const string LayoutElementName = "DesignLayout";
        public const string WindowElementName = "Window";
        public const string PanelElementName = "Panel";
        public const string WidgetElementName = "Widget";
        private const string c_widgetsElementName = "Widgets";
        private const string c_propertiesElementName = "Properties";
        private const string c_logicElementName = "Logic";
        private const string c_constructorElementName = "Constructor";
        private const string c_placeElementName = "Place";
        private const string c_keyAttribute = "Key";
        private const string c_versionAttribute = "Version";
        private const string c_selectedAttribute = "Selected";

        private static readonly DesktopManager s_manager = new DesktopManager();
        private static readonly Dictionary<Type, Func<XmlNode, object[]>> s_ctorParamsDeserializers = new Dictionary<Type, Func<XmlNode, object[]>>();

        private readonly List<DesktopPanel> m_panels = new List<DesktopPanel>();
        private readonly Dictionary<string, Type> m_widgetTypes = new Dictionary<string, Type>();
        private bool m_isAppEditMode;
        private XmlDocument m_backup;

        private DesktopManager()
        {
            DesktopFactory = new DesktopFactory();
            Desktops = new DesktopCollection(this);
        }

        public static DesktopManager Manager => s_manager;

        /// <summary>
        /// Raised when the edit mode of the application changed.
        /// </summary>
        public event Action AppEditModeChangedEvent;

        public FrameworkApplication Application => System.Windows.Application.Current as FrameworkApplication;

        public DesktopFactory DesktopFactory { get; set; }

        /// <summary>
        /// The desktops of all panels.
        /// </summary>
        public DesktopCollection Desktops { get; }

        /// <summary>
        /// The layout of the application is being edited; the state passes down to every desktop.
        /// Entering it starts a new edit session of the <see cref="WidgetsStateManager"/>.
        /// </summary>
        public bool IsAppEditMode
        {
            get { return m_isAppEditMode; }
            set
            {
                if (m_isAppEditMode == value)
                    return;
                m_isAppEditMode = value;
                if (value)
                    WidgetsStateManager.BeginEditSession();
                foreach (var desktop in Desktops)
                    desktop.TunnelEditModeState(value);
                AppEditModeChangedEvent?.Invoke();
            }
        }

        public IEnumerable<DesktopPanel> GetDesktopPanels()
        {
            return m_panels.ToList();
        }

        internal void AddDesktopPanel(DesktopPanel panel)
        {
            if (!m_panels.Contains(panel))
                m_panels.Add(panel);
        }

        internal void RemoveDesktopPanel(DesktopPanel panel)
        {
            m_panels.Remove(panel);
        }

        #region widget kinds

        /// <summary>
        /// Registers the kind key a widget type is saved under.
        /// </summary>
        /// <param name="overwrite">a key registered before is given to this type; otherwise a key
        /// registered twice is an error</param>
        public void RegisterWidgetKey(string key, Type type, bool overwrite)
        {
            if (!typeof(Widget).IsAssignableFrom(type))
                throw new ArgumentException(type + " is not a widget", nameof(type));
            if (overwrite)
                m_widgetTypes[key] = type;
            else
                m_widgetTypes.Add(key, type);
        }

        /// <summary>
        /// Registers how the constructor arguments of a widget type are read from the layout; the
        /// widget writes them in <see cref="Widget.SerializeConstructorParameters"/>.
        /// </summary>
        public static void RegisterConstructorParamtersDeserializer<T>(Func<XmlNode, object[]> deserializer) where T : Widget
        {
            s_ctorParamsDeserializers[typeof(T)] = deserializer;
        }

        private string GetWidgetKey(Type type)
        {
            return m_widgetTypes.FirstOrDefault(p => p.Value == type).Key;
        }

        #endregion

        #region layout

        /// <summary>
        /// The layout of all windows that show a desktop panel.
        /// </summary>
        public XmlDocument SaveLayout()
        {
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
            var root = doc.AppendChild(doc.CreateElement(LayoutElementName));
            WriteWindows(doc, root);
            return doc;
        }

        /// <summary>
        /// Puts the current layout into an existing document in place of the layout it holds; the
        /// rest of the document stays. False when the document holds no layout.
        /// </summary>
        public bool UpdateLayout(XmlDocument document)
        {
            var root = document?.DocumentElement;
            if (root == null || root.Name != LayoutElementName)
                return false;
            foreach (var window in root.ChildNodes.OfType<XmlElement>().Where(e => e.Name == WindowElementName).ToList())
                root.RemoveChild(window);
            WriteWindows(document, root);
            return true;
        }

        /// <summary>
        /// Keeps the current layout in memory for <see cref="LoadLayoutFromPreviousSaved"/>.
        /// </summary>
        public void BackupLayout()
        {
            m_backup = SaveLayout();
        }

        /// <summary>
        /// Restores the layout kept by <see cref="BackupLayout"/>; false when there is none or it
        /// could not be restored.
        /// </summary>
        public bool LoadLayoutFromPreviousSaved()
        {
            return m_backup != null && LoadLayout(m_backup);
        }

        /// <summary>
        /// Opens a window for every window of the layout and fills its panel with the desktops of
        /// the layout; false when the layout has no window.
        /// </summary>
        public bool LoadLayout(XmlDocument document)
        {
            var root = document?.DocumentElement;
            if (root == null || root.Name != LayoutElementName)
                return false;
            var app = Application;
            if (app == null)
                return false;
            bool loaded = false;
            foreach (var windowElement in root.ChildNodes.OfType<XmlElement>().Where(e => e.Name == WindowElementName))
            {
                var panelElement = windowElement.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name == PanelElementName);
                if (panelElement == null)
                    continue;
                DesktopPanel panel;
                var window = app.CreateWindowWithDesktopPanel(out panel);
                ReadPanel(panel, panelElement);
                ReadWindowPlacement(window, windowElement);
                window.Show();
                loaded = true;
            }
            return loaded;
        }

        private void WriteWindows(XmlDocument doc, XmlNode root)
        {
            foreach (var panel in m_panels)
            {
                var window = Window.GetWindow(panel);
                if (window == null)
                    continue;
                var windowElement = (XmlElement)root.AppendChild(doc.CreateElement(WindowElementName));
                var bounds = window.WindowState == WindowState.Normal ? new Rect(window.Left, window.Top, window.Width, window.Height) : window.RestoreBounds;
                windowElement.SetAttribute("Left", XmlConvert.ToString(bounds.Left));
                windowElement.SetAttribute("Top", XmlConvert.ToString(bounds.Top));
                windowElement.SetAttribute("Width", XmlConvert.ToString(bounds.Width));
                windowElement.SetAttribute("Height", XmlConvert.ToString(bounds.Height));
                windowElement.SetAttribute("State", window.WindowState.ToString());

                var panelElement = (XmlElement)windowElement.AppendChild(doc.CreateElement(PanelElementName));
                panelElement.SetAttribute(c_selectedAttribute, XmlConvert.ToString(panel.Desktops.IndexOf(panel.SelectedDesktop)));
                foreach (var desktop in panel.Desktops)
                {
                    var element = SerializeWidget(doc, desktop);
                    if (element != null)
                        panelElement.AppendChild(element);
                }
            }
        }

        private void ReadPanel(DesktopPanel panel, XmlElement panelElement)
        {
            foreach (var element in panelElement.ChildNodes.OfType<XmlElement>().Where(e => e.Name == WidgetElementName))
            {
                try
                {
                    if (DeserializeWidget(element) is Desktop desktop)
                        panel.Desktops.Add(desktop);
                }
                catch (Exception e)
                {
                    Logger.Settings.Logger.WriteLog(e);
                }
            }
            int selected;
            if (int.TryParse(panelElement.GetAttribute(c_selectedAttribute), out selected) && selected >= 0 && selected < panel.Desktops.Count)
                panel.SelectedDesktop = panel.Desktops[selected];
        }

        private static void ReadWindowPlacement(Window window, XmlElement element)
        {
            double value;
            if (double.TryParse(element.GetAttribute("Width"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) && value > 0)
                window.Width = value;
            if (double.TryParse(element.GetAttribute("Height"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) && value > 0)
                window.Height = value;
            if (double.TryParse(element.GetAttribute("Left"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                window.WindowStartupLocation = WindowStartupLocation.Manual;
                window.Left = value;
            }
            if (double.TryParse(element.GetAttribute("Top"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                window.Top = value;
            WindowState state;
            if (Enum.TryParse(element.GetAttribute("State"), out state) && state != WindowState.Minimized)
                window.WindowState = state;
        }

        /// <summary>
        /// The widget, and the widgets it holds, as a Widget element; null for a widget of a kind
        /// without a registered key.
        /// </summary>
        public XmlElement SerializeWidget(XmlDocument doc, Widget widget)
        {
            string key = GetWidgetKey(widget.GetType());
            if (key == null)
                return null;
            var element = doc.CreateElement(WidgetElementName);
            element.SetAttribute(c_keyAttribute, key);
            if (widget is Desktop desktop)
                element.SetAttribute(c_versionAttribute, XmlConvert.ToString(desktop.CurrentVersion));
            widget.SerializeProperties(Xml_Helper.AddNode(element, c_propertiesElementName));
            widget.SerializeLogic(Xml_Helper.AddNode(element, c_logicElementName));
            widget.SerializeConstructorParameters(Xml_Helper.AddNode(element, c_constructorElementName));
            if (widget.ParentContainer != null)
                widget.ParentContainer.SerializeChildProperties(widget, Xml_Helper.AddNode(element, c_placeElementName));
            if (widget is WidgetContainer container)
            {
                var widgets = Xml_Helper.AddNode(element, c_widgetsElementName);
                foreach (var child in container.Widgets)
                {
                    var childElement = SerializeWidget(doc, child);
                    if (childElement != null)
                        widgets.AppendChild(childElement);
                }
            }
            return element;
        }

        /// <summary>
        /// Creates the widget of a Widget element with the widgets it holds. A desktop whose
        /// content the <see cref="DesktopFactory"/> does not let be read keeps the content it built.
        /// </summary>
        public Widget DeserializeWidget(XmlElement element)
        {
            Type type;
            string key = element.GetAttribute(c_keyAttribute);
            if (!m_widgetTypes.TryGetValue(key, out type))
                throw new XmlException("Unknown widget kind " + key);

            Func<XmlNode, object[]> ctorParams;
            var ctorNode = Child(element, c_constructorElementName);
            // the widget type's static constructor registers its reader
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            var widget = s_ctorParamsDeserializers.TryGetValue(type, out ctorParams) && ctorNode != null
                ? (Widget)Activator.CreateInstance(type, ctorParams(ctorNode))
                : (Widget)Activator.CreateInstance(type);

            if (widget is Desktop desktop)
            {
                int version;
                if (!int.TryParse(element.GetAttribute(c_versionAttribute), out version))
                    version = 0;
                if (!DesktopFactory.CanDeserialize(desktop, version))
                    return desktop;
            }

            widget.DeserializeProperties(Child(element, c_propertiesElementName));
            var logic = Child(element, c_logicElementName);
            if (logic != null)
                widget.DeserializeLogic(logic);

            var widgets = Child(element, c_widgetsElementName);
            if (widget is WidgetContainer container && widgets != null)
            {
                foreach (var childElement in widgets.ChildNodes.OfType<XmlElement>().Where(e => e.Name == WidgetElementName))
                {
                    var child = DeserializeWidget(childElement);
                    var place = Child(childElement, c_placeElementName);
                    if (place != null)
                        container.DeserializeChildProperties(child, place);
                    container.AddWidget(child, true);
                }
            }
            return widget;
        }

        private static XmlElement Child(XmlElement element, string name)
        {
            return element.ChildNodes.OfType<XmlElement>().FirstOrDefault(e => e.Name == name);
        }

        #endregion

        /// <summary>
        /// The desktops of all panels; the virtual ones are desktops alive outside any panel.
        /// </summary>
        public class DesktopCollection : IEnumerable<Desktop>
        {
            private readonly DesktopManager m_manager;

            internal DesktopCollection(DesktopManager manager)
            {
                m_manager = manager;
            }

            public int Count => this.Count<Desktop>();

            public IEnumerable<Desktop> VirtualDesktops => Widget.AllWidgets.OfType<Desktop>().Where(d => d.DesktopPanel == null).ToList();

            public IEnumerator<Desktop> GetEnumerator()
            {
                return m_manager.m_panels.SelectMany(p => p.Desktops).ToList().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
