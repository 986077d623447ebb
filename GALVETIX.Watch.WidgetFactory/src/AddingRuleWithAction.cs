/*
 * Adds a widget of the given type to a container in edit mode, lets the container accept or refuse
 * it, places it at the cursor, shows it and then passes it to an optional callback.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using GALVETIX.Common.WPF.Helpers;
using GALVETIX.AppFramework.Helpers;
using GALVETIX.AppFramework.UICore;
using GALVETIX.AppFramework.UICore.HeirBaseClasses;

namespace GALVETIX.Watch.WidgetFactory
{
  public class AddingRuleWithAction : CommonAddWidgetRule
  {
    private readonly Action<Widget> m_onAdd;

    /// <summary>
    /// Creates a rule with no path and no callback.
    /// </summary>
    public AddingRuleWithAction(Type widgetType) : this(widgetType, null, null)
    {}

    public AddingRuleWithAction(Type widgetType, Geometry path, Action<Widget> onAdd) : base(widgetType, path)
    {
      m_onAdd = onAdd;
    }

    public override void AddToContainer(WidgetContainer container)
    {
      var panel = container.FindChild<Panel>();
      if (panel == null)
      {
        return;
      }
      var newWidget = Activator.CreateInstance(widgetType) as Widget;
      newWidget.IsInEditMode = true;
      if (!container.AddWidget(newWidget))
      {
        return;
      }

      // Runs only after AddWidget succeeds, because the cursor position is measured against the
      // widget's visual parent.
      newWidget.Location = DroppingHelper.GetCursorPosRelativeToVisualParent(newWidget);
      newWidget.IsShown = true;
      m_onAdd?.Invoke(newWidget);
    }

    public override bool CanAddToContainer(WidgetContainer container)
    {
      return base.CanAddToContainer(container);
    }

    public override CommonAddWidgetRule GetCopy()
    {
      // The copy shares the same callback and keeps the rule name.
      return new AddingRuleWithAction(widgetType, icon, m_onAdd) { RuleName = RuleName };
    }
  }

}
