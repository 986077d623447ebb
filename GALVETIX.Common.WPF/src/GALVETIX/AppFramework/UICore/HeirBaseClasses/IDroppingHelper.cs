using System;

namespace GALVETIX.AppFramework.UICore.HeirBaseClasses
{
    /// <summary>
    /// Tells which dropped widget is edited now.
    /// </summary>
    public static class IDroppingHelper
    {
        /// <summary>
        /// Raised when a widget entered edit mode, or with null when editing ended.
        /// </summary>
        public static event Action<IDropping> WgtInEditModeEvent;

        internal static void Raise(IDropping widget)
        {
            WgtInEditModeEvent?.Invoke(widget);
        }
    }
}
