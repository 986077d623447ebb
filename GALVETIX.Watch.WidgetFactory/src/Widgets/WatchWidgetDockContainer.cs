/*
 * Dock container that owns the FilterModel its WatchWidget children find through GetContextFilter.
 * At construction the filter is cleaned against the network's tree, marked as the last active
 * filter, and the container joins WidgetRepository until it is deleted. Each network change reruns
 * the clean action and then the user-rule action using the hierarchy view's blueprint. The filter
 * is written as a constructor parameter under "Filter" and read back by the registered
 * deserializer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Health;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.Base;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.CleanFilter;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.ExecuteUserRule;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;
using ComboBox = System.Windows.Controls.ComboBox;

namespace GALVETIX.Watch.WidgetFactory.Widgets
{
    /// <summary>
    /// Widget which contains other widget.
    /// Widget name should be appropriate. It is not just abstraction for widgets in the PageContainer
    /// </summary>
    public class WatchWidgetDockContainer : WidgetDockContainer
    {
        public FilterModel FilterModel { get; }

        static WatchWidgetDockContainer()
        {
            // The coerce callback returns Floating for any value, so this container's dock type
            // can never be set to anything else.
            DockTypeProperty.OverrideMetadata(typeof(WatchWidgetDockContainer),
                new FrameworkPropertyMetadata((o, args) => { }, (o, value) => DockType.Floating));
            // Registered so that restored layouts rebuild the container through the params
            // constructor, with the filter read from XML.
            DesktopManager.RegisterConstructorParamtersDeserializer<WatchWidgetDockContainer>(DeserializeCtrParams);
        }

        private readonly RuleEngine m_ruleEngine; 
        public WatchWidgetDockContainer() : this(new FilterModel("Default Filter", Guid.Empty)) {}
        /// <summary>
        /// args[0] must be a FilterModel, as DeserializeCtrParams supplies; otherwise filter is
        /// null and Subscribe throws when it dereferences it.
        /// </summary>
        public WatchWidgetDockContainer(params object[] args) : this(args[0] as FilterModel) {  }
        public WatchWidgetDockContainer(FilterModel filter) : base()
        {
            m_ruleEngine = new RuleEngine();
            // The filter is cleaned against the network tree before it is published and before any
            // widget can read it.
            m_ruleEngine.Process(new CleanFilterAction(Envr.DefaultNetwork.TreeData, filter));
            FilterModel = filter;
            Envr.LastActiveFilter = filter;

            Background = new SolidColorBrush(Colors.Transparent);
            Loaded += (s, e) =>
            { 
                //re-apply the current zoom to set correct zoom for the current widget position
                bool editMode = ContainerEditMode;
                // Edit mode is forced on only while the zoom command runs, then restored to its
                // earlier value.
                ContainerEditMode = true;
                OnExecuteSetZoomCommand(Zoom);
                ContainerEditMode = editMode;
            };
            Subscribe();
            // Removed again in OnWidgetDeleted along with the event handlers.
            WidgetRepository.Default.Items.Add(this);
        }

        private void Subscribe()
        {
            FilterModel.ObjectParams.Changed += ObjectParams_Changed;
            Envr.DefaultNetwork.Changed += Network_Changed;
        }

        private void Unsubscribe()
        {
            FilterModel.ObjectParams.Changed -= ObjectParams_Changed;
            Envr.DefaultNetwork.Changed -= Network_Changed;
        }

        private void Network_Changed(object sender, NetworkChangedEventArgs ea)
        {
            // Cleaning runs before the user rules, so the rules see the cleaned filter. Without a
            // hierarchy view the blueprint passed is null.
            m_ruleEngine.Process(new CleanFilterAction(ea, FilterModel));
            m_ruleEngine.Process(new ExecuteUserRuleAction(ea, FindHierarchyView()?.LoadedBlueprint, FilterModel, this));
        }

        private void ObjectParams_Changed(object sender, ModelItemChangedEventArgs e)
        {
            Envr.LastActiveFilter = FilterModel;
        }

        private HierarchyViewWidget FindHierarchyView()
        {
            return this.Widgets.OfType<HierarchyViewWidget>().FirstOrDefault();
        }

        /// <summary>
        /// There is no need that child widgets each time when the edit mode is off will be switched off also.
        /// </summary>
        protected override void ChangeEditMode(bool NewValue)
        {
            // NewValue is ignored. When the container is not in edit mode every child is forced
            // out of it, and when it is, children keep their own state.
            if (!ContainerEditMode)
            {
                foreach (Widget childWidget in Widgets)
                    childWidget.IsInEditMode = false;
            }
        }

        /// <summary>
        /// watch widget container cannot be moveable. this widget is like a pivot for another widgets
        /// </summary>
        public override bool IsMovable
        {
            get
            {
                // The setter discards assignments, so the value stays false.
                return false;
            }
            set
            {
            }
        }

        protected override void OnWidgetDeleted()
        {
            base.OnWidgetDeleted();
            Unsubscribe();
            WidgetRepository.Default.Items.Remove(this);
        }

        private static object[] DeserializeCtrParams(XmlNode node)
        {
            // Each call creates a filter with a fresh Guid. It serves as the helper's default
            // factory and also as the fallback when the "Filter" element cannot be read.
            Func<FilterModel> getDefaultFilter = () => new FilterModel("New filter", Guid.NewGuid());
            if(!Xml_Helper.TryGetXmlObject(node, "Filter", getDefaultFilter, out FilterModel filter))
                filter = getDefaultFilter();
            return new object[] { filter };
        }

        public override void SerializeConstructorParameters(XmlNode node)
        {
            // The node is cleared first so repeated serialization does not pile up Filter
            // elements, and the filter is appended after the base parameters.
            node.RemoveAll();
            base.SerializeConstructorParameters(node);
            Xml_Helper.AddXmlObject(node, FilterModel.SerializeXml("Filter"));
        }
    }
}
