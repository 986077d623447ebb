using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml;

namespace GALVETIX.AppFramework.UICore
{
    /// <summary>
    /// A widget that holds widgets. Its edit mode passes down to the containers inside it, unless
    /// it is locked.
    /// </summary>
    public class WidgetContainer : Widget
    {
        public static readonly DependencyProperty ContainerEditModeProperty =
            DependencyProperty.Register("ContainerEditMode", typeof(bool), typeof(WidgetContainer),
                new PropertyMetadata(false, (o, args) => ((WidgetContainer)o).ChangeEditMode((bool)args.NewValue)));

        public static readonly DependencyProperty IsInEditingNameModeProperty =
            DependencyProperty.Register("IsInEditingNameMode", typeof(bool), typeof(WidgetContainer), new PropertyMetadata(false));

        public static readonly DependencyProperty ZoomProperty =
            DependencyProperty.Register("Zoom", typeof(double), typeof(WidgetContainer), new PropertyMetadata(1.0));

        private readonly Panel m_panel;
        private bool m_isEditModeLocked;
        private readonly List<Widget> m_shownWidgets = new List<Widget>();

        public WidgetContainer() : this(new System.Windows.Controls.Grid())
        { }

        /// <param name="panel">the panel the widgets are shown in</param>
        protected WidgetContainer(Panel panel)
        {
            m_panel = panel;
            Content = panel;
            Widgets = new ObservableCollection<Widget>();
            Widgets.CollectionChanged += Widgets_CollectionChanged;
            AllowDrop = true;
        }

        /// <summary>
        /// The widgets the container holds directly.
        /// </summary>
        public ObservableCollection<Widget> Widgets { get; }

        /// <summary>
        /// The widgets the container holds, those of the containers inside it included.
        /// </summary>
        public IEnumerable<Widget> AllIncludedWidgets
        {
            get
            {
                foreach (var widget in Widgets.ToList())
                {
                    yield return widget;
                    if (widget is WidgetContainer container)
                    {
                        foreach (var inner in container.AllIncludedWidgets)
                            yield return inner;
                    }
                }
            }
        }

        /// <summary>
        /// The layout of the container can be edited.
        /// </summary>
        public bool ContainerEditMode
        {
            get { return (bool)GetValue(ContainerEditModeProperty); }
            set { SetValue(ContainerEditModeProperty, value); }
        }

        /// <summary>
        /// The header of the container is being renamed.
        /// </summary>
        public bool IsInEditingNameMode
        {
            get { return (bool)GetValue(IsInEditingNameModeProperty); }
            set { SetValue(IsInEditingNameModeProperty, value); }
        }

        public double Zoom
        {
            get { return (double)GetValue(ZoomProperty); }
            set { SetValue(ZoomProperty, value); }
        }

        /// <summary>
        /// Adds the widget; false when it is in a container already or the container refuses it.
        /// </summary>
        /// <param name="isDefaultContent">the widget is a part of the container's own content, not
        /// one the user added</param>
        public bool AddWidget(Widget widget, bool isDefaultContent = false)
        {
            if (widget == null || widget.ParentContainer != null || !CanAddWidget(widget))
                return false;
            Widgets.Add(widget);
            if (!isDefaultContent)
                Helpers.WidgetsStateManager.AddNewWidgetReference(widget);
            return true;
        }

        /// <summary>
        /// Takes the widget out; false when the container does not hold it.
        /// </summary>
        public bool RemoveWidget(Widget widget)
        {
            return Widgets.Remove(widget);
        }

        /// <summary>
        /// Whether the widget may be added; any widget by default.
        /// </summary>
        protected virtual bool CanAddWidget(Widget widget)
        {
            return true;
        }

        /// <summary>
        /// The container itself when it is of the type, else the first container of the type inside
        /// it (nearest first); null when there is none.
        /// </summary>
        public T GetRequiredContainer<T>() where T : class
        {
            if (this is T self)
                return self;
            var level = Widgets.OfType<WidgetContainer>().ToList();
            while (level.Count > 0)
            {
                var found = level.OfType<T>().FirstOrDefault();
                if (found != null)
                    return found;
                level = level.SelectMany(c => c.Widgets.OfType<WidgetContainer>()).ToList();
            }
            return null;
        }

        /// <summary>
        /// Sets the edit mode of this container and of the containers inside it; a locked container
        /// keeps its state and passes nothing down.
        /// </summary>
        public void TunnelEditModeState(bool editMode)
        {
            if (m_isEditModeLocked)
                return;
            ContainerEditMode = editMode;
            foreach (var container in Widgets.OfType<WidgetContainer>())
                container.TunnelEditModeState(editMode);
        }

        /// <summary>
        /// Fixes the current edit mode state: later <see cref="TunnelEditModeState"/> calls leave it.
        /// </summary>
        public void LockEditMode()
        {
            m_isEditModeLocked = true;
        }

        /// <summary>
        /// The container's edit mode changed; leaving it ends the editing of its widgets.
        /// </summary>
        protected virtual void ChangeEditMode(bool NewValue)
        {
            if (!NewValue)
            {
                foreach (Widget widget in Widgets)
                    widget.IsInEditMode = false;
            }
        }

        /// <summary>
        /// Scales the container's content; the zoom changes only in edit mode.
        /// </summary>
        public void OnExecuteSetZoomCommand(double zoom)
        {
            if (!ContainerEditMode || zoom <= 0)
                return;
            Zoom = zoom;
            m_panel.LayoutTransform = zoom == 1.0 ? Transform.Identity : new ScaleTransform(zoom, zoom);
        }

        /// <summary>
        /// A toolbox entry dragged over the container can be dropped when it may add its widget here.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            // A container that may not add the widget leaves the event to the containers around it.
            var rule = e.Data.GetData(typeof(AddWidgetRule)) as AddWidgetRule;
            if (rule == null || !rule.CanAddToContainer(this))
                return;
            e.Effects = DragDropEffects.Copy;
            e.Handled = true;
        }

        /// <summary>
        /// A toolbox entry dropped on the container adds its widget here.
        /// </summary>
        protected override void OnDrop(DragEventArgs e)
        {
            base.OnDrop(e);
            var rule = e.Data.GetData(typeof(AddWidgetRule)) as AddWidgetRule;
            if (rule == null || !rule.CanAddToContainer(this))
                return;
            rule.AddToContainer(this);
            e.Handled = true;
        }

        internal override void Delete()
        {
            foreach (var widget in Widgets.ToList())
                widget.Delete();
            base.Delete();
        }

        /// <summary>
        /// Writes the settings the container keeps for the widget (its place in the container).
        /// </summary>
        public virtual void SerializeChildProperties(Widget child, XmlNode node)
        {
        }

        /// <summary>
        /// Reads back what <see cref="SerializeChildProperties"/> wrote.
        /// </summary>
        public virtual void DeserializeChildProperties(Widget child, XmlNode node)
        {
        }

        private void Widgets_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // The widgets shown are kept apart from the collection, so that a reset, which names
            // no removed items, still takes every widget out.
            foreach (var widget in m_shownWidgets.Where(w => !Widgets.Contains(w)).ToList())
            {
                m_shownWidgets.Remove(widget);
                widget.ParentContainer = null;
                OnWidgetRemoved(widget);
            }
            foreach (var widget in Widgets.Where(w => !m_shownWidgets.Contains(w)).ToList())
            {
                m_shownWidgets.Add(widget);
                widget.ParentContainer = this;
                OnWidgetAdded(widget);
            }
        }

        /// <summary>
        /// Shows a widget that was added; by default it is put into the panel.
        /// </summary>
        protected virtual void OnWidgetAdded(Widget widget)
        {
            m_panel.Children.Add(widget);
        }

        /// <summary>
        /// Takes a removed widget off the screen.
        /// </summary>
        protected virtual void OnWidgetRemoved(Widget widget)
        {
            m_panel.Children.Remove(widget);
        }

        protected Panel WidgetsPanel => m_panel;
    }
}
