/*
 * A single shared instance, made in the static constructor, maps fixed Guid keys to widget types
 * and holds a list of widget instances. It also offers a helper that walks up the WPF visual tree
 * to find an ancestor of a given type.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using GALVETIX.AppFramework.UICore;

namespace GALVETIX.Watch.WidgetFactory
{
    //repository of all widgets used
    public class WidgetRepository
    {
        /// <summary>
        /// Nothing in this class adds to this list; it starts empty, and Items hands out the same
        /// mutable list.
        /// </summary>
        private readonly List<Widget> m_items = new List<Widget>();

        /// <summary>
        /// This is a public mutable field, so callers can add to or change the key-to-type map
        /// after it is built.
        /// </summary>
        public Dictionary<Guid, Type> DicWidgetTypes = new Dictionary<Guid, Type>();

        public List<Widget> Items
        {
            get { return m_items; }
        }

        /// <summary>
        /// The constructor is private, so the only instance is Default, and the dictionary is
        /// filled exactly once, when that instance is made.
        /// </summary>
        private WidgetRepository()
        {
            InitializeWidgetsDictionary();
        }

        public static WidgetRepository Default
        {
            get;
            private set;
        }

        static WidgetRepository()
        {
            Default = new WidgetRepository();
        }

        /// <summary>
        /// The search starts at the control's parent, never at the control itself. It goes up until
        /// it finds a type equal to T or derived from T, and returns null for a null control or
        /// when the root is passed.
        /// </summary>
        public static T FindParent<T>(FrameworkElement control)
            where T : FrameworkElement
        {
            if (control == null)
            {
                return null;
            }

            DependencyObject parent = control;
            Type parentType;
            do
            {
                parent = VisualTreeHelper.GetParent(parent);
                if (parent == null)
                {
                    return null;
                }

                parentType = parent.GetType();
            }
            while (!parentType.IsSubclassOf(typeof(T)) && parentType != typeof(T));

            return parent as T;
        }
        

        /// <summary>
        /// Dictionary.Add throws when a key is repeated. Because this runs during static
        /// initialization, a duplicate Guid would surface as a TypeInitializationException the
        /// first time WidgetRepository is touched, so every key below must be unique.
        /// </summary>
        private void InitializeWidgetsDictionary()
        {
            Action<Guid, Type> addWidget = (key, type) =>
            {
                DicWidgetTypes.Add(key, type);
            };

            // The keys share one prefix and differ only in the last group. Values missing from the
            // sequence, such as 2 or 6, simply have no entry, so looking them up finds nothing.
            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-000000000001"),
                typeof(Widgets.Dummy.DummyWidget));
            
            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-000000000003"),
                typeof(Widgets.DeviceExplorer.HierarchyViewWidget));
            
            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-000000000004"),
                typeof(Widgets.MultiChannelView.MultiChannelViewWidget));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-000000000005"),
                typeof(Widgets.RdacView.RdacViewWidget));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-000000000007"),
                typeof(Widgets.DiagMototrboPeersWidget.DiagMototrboPeersWidget));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-000000000008"),
                typeof(Widgets.WatchWidgetDockContainer));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-000000000009"),
                typeof(Widgets.Dummy.DummyRepeaterWidget));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-00000000000A"),
                typeof(Widgets.FilterWidget.FilterWidget));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-00000000000C"),
                typeof(Widgets.MapView.MonitoringMapWidget));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-00000000000E"),
                typeof(Widgets.Analysis.AnalyticsWidget));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-00000000000F"),
                typeof(Widgets.Configuration.ConfigurationWidget));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-000000000010"),
                typeof(Widgets.IM.IncidentManagementWidget));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-000000000012"),
                typeof(Widgets.TopologyView.TopologyViewWidget));

            addWidget(
                new Guid("BBB1444C-9E24-FFFF-0001-000000000013"),
                typeof(Widgets.Dashboard.DashboardWidget));
        }
    }
}
