/*
 * Base widget that links itself to the filter model of its enclosing WatchWidgetDockContainer and
 * to the default network, and offers tasks for load and XML readiness. The constructor creates
 * Load, which completes on the Loaded event, and LoadXml, which completes when the deserialization
 * paths raise e_xmlLoaded; LoadAll waits for both. Loaded also sets MyIsShown to true. Showing
 * attaches network, filter and mediator handlers that forward to the virtual hooks derived widgets
 * override, and hiding or deletion detaches them again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Diagram;
using DevExpress.Xpf.Printing;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;
using GALVETIX.AppFramework.UICore.Widgets;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.WPF.Framework.Mediator;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.Logger;
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Common;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.Base;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.CleanFilter;
using GALVETIX.Watch.UI.WPF.Controls.Filter.Conditions.ViewModels.FilterRules.ExecuteUserRule;
using GALVETIX.Watch.UI.WPF.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects;
using GALVETIX.Watch.UI.WPF.Network.Objects.Network;
using GALVETIX.Watch.UI.WPF.Network.Objects.Visitors;
using GALVETIX.Watch.WidgetFactory.Widgets.DeviceExplorer;
using GALVETIX.Watch.WidgetFactory.Widgets.TopologyView;

namespace GALVETIX.Watch.WidgetFactory.Widgets
{
    /// <summary>
    /// Base class to work with filterContext. 
    /// Every WatchWidget posses filterContext when inserted into Visual Tree.
    /// Then WatchWidget will be able to find accompanying FilterModel by call "GetContextFilter" 
    /// </summary>
    public abstract class WatchWidget : DroppingWidgetBase, IWatchModeWidget
    {
        private object m_dataObject;
        private bool m_isDeserialized;
        /// <summary>
        /// Cached after the first non-null lookup; while the widget has no container ancestor it
        /// stays null and each call searches again.
        /// </summary>
        private FilterModel m_filter;
        private bool m_myIsShown;
        /// <summary>
        /// Kept so Unsubscribe unregisters with the same keys that Subscribe registered, even if
        /// the ancestor container has changed since.
        /// </summary>
        private Tuple<WidgetDockContainer, string> m_selectionKey;
        private Tuple<WidgetDockContainer, string> m_checkedKey;

        //entity used to wait for event during deserialization (OnDeserialize)
        private EventHandler m_waitXmlhandler;
        /// <summary>
        /// Raised by both DeserializeLogic and DeserializeProperties, so LoadXml completes on
        /// whichever of the two runs.
        /// </summary>
        private event EventHandler e_xmlLoaded;

        public virtual object DataObject
        {
            get => m_dataObject;
            set
            {
                m_dataObject = value;
                OnPropertyChanged(nameof(DataObject));
            }
        }

        public Task Load { get; }
        public Task LoadXml { get; }
        public Task LoadAll { get; }

        public WatchWidget()
        {
            // Both tasks are created during construction, before any XML has been read, so LoadXml
            // always starts out waiting on e_xmlLoaded.
            Load = WaitLoad(CancellationToken.None);
            LoadXml = WaitXmlLoad();
            LoadAll = Task.WhenAll(Load, LoadXml);
            DependencyPropertyHelper2.AddPropertyChangedCallback(FrameworkElement.WidthProperty, typeof(WatchWidget),
                (o, args) => { });
        }

        public FilterModel GetContextFilter()
        {
            // Only a null result is retried, so a widget moved to another container keeps the
            // first filter it found.
            if (m_filter == null)
            {
                var container = FindAncestor<WatchWidgetDockContainer>(this);
                m_filter = container?.FilterModel;
            }
            return m_filter;
        }

        public Desktop AssociatedDesktop => WidgetRepository.FindParent<Desktop>(this);

        /// <summary>
        /// The widget is shown only while it is loaded; before that, setting it to true is ignored,
        /// and WaitLoad sets it to true once Loaded fires. Hiding applies at any time.
        /// </summary>
        private bool MyIsShown
        {
            get => m_myIsShown;
            set
            {
                if (!IsLoaded && value)
                    return;
                if (value != m_myIsShown)
                {
                    m_myIsShown = value;
                    if (value)
                    {
                        // Detaching before attaching guarantees each handler is attached exactly
                        // once, even if a previous show left handlers in place.
                        Unsubscribe();
                        Subscribe();
                        OnShow2();
                    }
                    else
                    {
                        Unsubscribe();
                        OnHide2();
                    }
                }
            }
        }

        private void Subscribe()
        {
            Envr.DefaultNetwork.Changed += DefaultNetwork_Changed;
            // Requires a filter to be found; showing a widget outside a WatchWidgetDockContainer
            // throws here.
            GetContextFilter().ObjectParams.Changed += ObjectParams_Changed;

            // Each key pairs the enclosing container with the event name. Tuple compares component
            // values, so a key rebuilt later for the same container and name equals this one.
            m_selectionKey = GetWidgetEventKey(EventNames.LeftTreeSelectionChanged);
            m_checkedKey = GetWidgetEventKey(EventNames.HierarchyNodeCheckedChanged);
            Mediator.Instance.RegisterHandler<INode<IMonitoringObject>>(m_selectionKey, OnLeftTreeSelectionChanged);
            Mediator.Instance.RegisterHandler<INode<IMonitoringObject>>(m_checkedKey, OnLeftTreeIsCheckedChanged);
        }

        private void Unsubscribe()
        {
            Envr.DefaultNetwork.Changed -= DefaultNetwork_Changed;
            var filter = GetContextFilter();
            // Guarded because Unsubscribe also runs on the first show and on deletion, when no
            // filter may have been found yet.
            if (filter?.ObjectParams != null)
                filter.ObjectParams.Changed -= ObjectParams_Changed;

            // Before the first Subscribe the stored keys are null, so keys are computed from the
            // current container instead.
            Mediator.Instance.UnregisterHandler<INode<IMonitoringObject>>(m_selectionKey ?? GetWidgetEventKey(EventNames.LeftTreeSelectionChanged), OnLeftTreeSelectionChanged);
            Mediator.Instance.UnregisterHandler<INode<IMonitoringObject>>(m_checkedKey ?? GetWidgetEventKey(EventNames.HierarchyNodeCheckedChanged), OnLeftTreeIsCheckedChanged);
        }

        protected override void OnWidgetDeleted()
        {
            // Hiding first detaches every handler before the base class tears the widget down.
            MyIsShown = false;
            base.OnWidgetDeleted();
        }

        protected override void IsShownChanged()
        {
            base.IsShownChanged();
            // Mirrors the base visibility, but the MyIsShown setter ignores true until the widget
            // is loaded.
            MyIsShown = IsShown;
        }

        public virtual void OnShow2() { }
        public virtual void OnHide2() { }

        private void ObjectParams_Changed(object sender, ModelItemChangedEventArgs e)
        {
            // Assumes the filter raises SeKeysChangedEventArgs; any other args type makes the cast
            // throw.
            OnFilteredObjectsChanged(GetContextFilter().ObjectParams, (SeKeysChangedEventArgs)e);
        }

        private void DefaultNetwork_Changed(object sender, NetworkChangedEventArgs e)
        {
            // Each hook is called only when its list is non-empty, so a change that only adds
            // objects calls neither hook.
            if (e.OldNewPairs.Any())
                OnObjectsReplaced(e.OldNewPairs);
            if (e.Removed.Any())
                OnObjectsRemoved(e.Removed);
        }

        public override bool DeserializeLogic(XmlNode propertiesNode)
        {
            //here we call OnDeserializeLogic
            var wasCalled = base.DeserializeLogic(propertiesNode);
            // The event is raised before the flag is set, so handlers still see IsDeserialized as
            // false.
            e_xmlLoaded?.Invoke(this, EventArgs.Empty);
            m_isDeserialized = true;
            return wasCalled;
        }

        //this method will not be called, if OnDeserializeLogic have been called before it
        public override void DeserializeProperties(XmlNode propertiesNode)
        {
            // Raising here too lets LoadXml complete when only property deserialization runs.
            base.DeserializeProperties(propertiesNode);
            e_xmlLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsDeserialized
        {
            get => m_isDeserialized;
            set
            {
                // Setting the property to true the first time runs DeserializeLogic, which raises
                // e_xmlLoaded and sets the flag. Setting it back to false only clears the flag.
                if (value != m_isDeserialized)
                {
                    if (!m_isDeserialized && value)
                    {
                        //here we call OnDeserializeLogic when WatchWidget have inserted
                        XmlDocument doc = new XmlDocument();
                        // A bare XML declaration of a new empty document is passed, so no
                        // properties are read from it.
                        var node = doc.CreateXmlDeclaration("1.0", "utf-8", null);
                        DeserializeLogic(node);
                    }
                    m_isDeserialized = value;
                }
            }
        }

        protected static T FindAncestor<T>(DependencyObject d) where T : DependencyObject
        {
            return VisualHelper.FindAncestor<T>(d);
        }

        protected static T FindChild<T>(DependencyObject d) where T : DependencyObject
        {
            return VisualHelper.FindChild<T>(d);
        }

        protected Tuple<WidgetDockContainer, string> GetWidgetEventKey(string eventName)
        {
            // If the widget is not yet inside a WidgetDockContainer, the key is (null, eventName).
            return new Tuple<WidgetDockContainer, string>(FindAncestor<WidgetDockContainer>(this), eventName);
        }

        public bool TryGetDesktopPanel(out DesktopPanel panel)
        {
            panel = null;
            // Returns the first panel whose Desktops contain this widget's desktop, and false when
            // no panel does.
            var desktop = FindAncestor<Desktop>(this);
            foreach (var p in DesktopManager.Manager.GetDesktopPanels())
            {
                if (p.Desktops.Contains(desktop))
                {
                    panel = p;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns false because WatchWidget cannot enter edit mode
        /// </summary>
        protected override bool OnCanEnterEditMode ()
        {
            return false;
        }

        protected Task WaitLoad(CancellationToken ct)
        {
            TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();
            // When the widget is already loaded the task completes at once, and MyIsShown is not
            // touched here.
            if (IsLoaded)
            {
                // After TrySetCanceled, the following TrySetResult has no effect, so a cancelled
                // token yields a cancelled task rather than a completed one.
                if (ct.IsCancellationRequested)
                    tcs.TrySetCanceled();

                tcs.TrySetResult(null);
                return tcs.Task;
            }
            // This handler is never removed, so every later Loaded event sets MyIsShown to true
            // again and resubscribes a widget that was unloaded and reloaded.
            Loaded += (e, a) =>
            {
                if (ct.IsCancellationRequested)
                    tcs.TrySetCanceled();

                tcs.TrySetResult(null);
                MyIsShown = true;
            };
            return tcs.Task;
        }

        private Task WaitXmlLoad()
        {
            TaskCompletionSource<object> tcs = new TaskCompletionSource<object>();
            //if Xml has been already loaded return completed task
            if (IsDeserialized)
            {
                tcs.TrySetResult(null);
                return tcs.Task;
            }

            // The handler is stored in a field so it can detach itself on the first raise; later
            // deserializations no longer reach this task.
            m_waitXmlhandler += (e, a) =>
            {
                e_xmlLoaded -= m_waitXmlhandler;
                m_waitXmlhandler = null;
                tcs.TrySetResult(null);
            };
            e_xmlLoaded += m_waitXmlhandler;

            return tcs.Task;
        }

        /// <summary>
        /// Gets left tree widget 
        /// </summary>
        public HierarchyViewWidget GetLeftTreeWidget()
        {
            var container = FindAncestor<WidgetDockContainer>(this);
            return FindChild<HierarchyViewWidget>(container);
        }

        public bool TryGetObject(WatchKey wid, out IMonitoringObject obj)
        {
            obj = default(IMonitoringObject);
            bool result = Envr.DefaultNetwork.TryGetByKey(wid, out obj);

            return result;
        }

        public bool TryGetObjectParent(IMonitoringObject obj, out IMonitoringObject parent)
        {
            parent = null; 
            // Succeeds only when the object has a node in the network whose parent carries data,
            // so a root object returns false.
            if (Envr.DefaultNetwork.TryGetNode(obj, out var tmpNode) && tmpNode.Parent != null && tmpNode.Parent.Data != null)
            {
                parent = tmpNode.Parent.Data;
                return true;
            }

            return false;
        }

        public void IterateObjects(Func<IMonObjectVisitor> factory)
        {
            Envr.DefaultNetwork.Accept(factory);
        }

        public void IterateFilteredObjects(Func<IMonObjectVisitor> factory)
        {
            // Keys in the filter that no longer resolve in the default network are skipped
            // silently.
            foreach (var wid in GetContextFilter().ObjectParams.WatchKeys)
            {
                IMonitoringObject obj;
                if (Envr.DefaultNetwork.TryGetByKey(wid, out obj))
                {
                    obj.Accept(factory);
                }
            }
        }

        public virtual void OnLeftTreeIsCheckedChanged(INode<IMonitoringObject> node)
        {
        }

        public virtual void OnLeftTreeSelectionChanged(INode<IMonitoringObject> node)
        {
        }

        public virtual void OnFilteredObjectsChanged(StructureModel model, SeKeysChangedEventArgs ea)
        {
        }

        /// <summary>
        /// Called when monitoring objects wat replaced
        /// Mostly works together with virtualization
        /// </summary>
        public virtual void OnObjectsReplaced(List<Tuple<IMonitoringObject, IMonitoringObject>> oldNewPairs)
        {
        }

        /// <summary>
        /// Called when monitoring objects from the current network were removed
        /// Mostly works together with virtualization
        /// </summary>
        public virtual void OnObjectsRemoved(List<IMonitoringObject> items)
        {
        }

        /// <summary>
        /// Uses the default equality comparer; an equal value leaves the field unchanged, raises no
        /// notification and returns false.
        /// </summary>
        protected bool SetField<T>(ref T field, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
