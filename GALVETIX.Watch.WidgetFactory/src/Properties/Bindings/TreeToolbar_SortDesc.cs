/*
 * Subclasses ResourcesBindingExtension with a parameterless constructor that presets ResourceKey
 * to one fixed key.
 */
using System.Windows;

namespace GALVETIX.Watch.WidgetFactory.Properties.Bindings
{
    public class TreeToolbar_SortDesc : ResourcesBindingExtension
    {
        //============================================================
        /// <summary>
        /// Ctor.
        /// </summary>
        public TreeToolbar_SortDesc()
        {
            // The key string matches the class name.
            ResourceKey = "TreeToolbar_SortDesc";
        }
    }
}
