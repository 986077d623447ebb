using System;
using System.Collections.Generic;
using System.Windows;

namespace GALVETIX.Common.WPF.Helpers
{
    /// <summary>
    /// Adds a change callback for a dependency property on a type: the callback joins the ones the
    /// property already has. A property and type pair is registered once, so calling this from
    /// every constructor of the type adds it only the first time.
    /// </summary>
    public static class DependencyPropertyHelper2
    {
        private static readonly HashSet<Tuple<DependencyProperty, Type>> s_registered = new HashSet<Tuple<DependencyProperty, Type>>();

        public static void AddPropertyChangedCallback(DependencyProperty property, Type ownerType, PropertyChangedCallback callback)
        {
            lock (s_registered)
            {
                if (!s_registered.Add(Tuple.Create(property, ownerType)))
                    return;
            }
            property.OverrideMetadata(ownerType, new FrameworkPropertyMetadata(callback));
        }
    }
}
