using System.Linq;

namespace GALVETIX.AppFramework.UICore.HeirBaseClasses
{
    /// <summary>
    /// What the panels that widgets are dropped on do with the edited widgets.
    /// </summary>
    public static class DroppingPanelBase
    {
        /// <summary>
        /// Deletes the edited widgets that can be removed.
        /// </summary>
        public static void DeleteSelectedWidgets()
        {
            foreach (var widget in Widget.CurrentEditingWidgets.Where(w => w.IsRemovable).ToList())
                widget.OnExecuteDeleteCommand(null);
            DroppingWidgetBase.RaiseEditModeEvent(null);
        }
    }
}
