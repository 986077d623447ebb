using System;
using System.Windows.Media;

namespace GALVETIX.AppFramework.UICore.HeirBaseClasses
{
    /// <summary>
    /// Toolbox entry that adds a new widget of one type, in edit mode, to a container in edit mode.
    /// </summary>
    public class CommonAddWidgetRule : AddWidgetRule
    {
        protected readonly Type widgetType;
        protected readonly Geometry icon;

        public CommonAddWidgetRule(Type widgetType, Geometry icon)
        {
            if (!typeof(Widget).IsAssignableFrom(widgetType))
                throw new ArgumentException(widgetType + " is not a widget", nameof(widgetType));
            this.widgetType = widgetType;
            this.icon = icon;
        }

        public Type WidgetType => widgetType;

        public Geometry Icon => icon;

        public override bool CanAddToContainer(WidgetContainer container)
        {
            return container != null && container.ContainerEditMode;
        }

        public override void AddToContainer(WidgetContainer container)
        {
            if (!CanAddToContainer(container))
                return;
            var widget = (Widget)Activator.CreateInstance(widgetType);
            if (container.AddWidget(widget))
                widget.IsInEditMode = true;
        }

        /// <summary>
        /// A new entry for the same widget type, with the same name.
        /// </summary>
        public virtual CommonAddWidgetRule GetCopy()
        {
            return new CommonAddWidgetRule(widgetType, icon) { RuleName = RuleName };
        }
    }
}
