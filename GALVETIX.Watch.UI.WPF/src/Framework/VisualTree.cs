/*
 * Recursive lookups over the visual tree only, all built on VisualTreeHelper with no logical-tree
 * fallback. One method climbs to the nearest ancestor of a given type. The others search
 * descendants depth-first in child-index order, either lazily yielding every match of a type or
 * returning the first element that matches a type or a Name.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Framework
{
    public static class VisualTree
    {
        /// <summary>
        /// Starts at the visual parent, so child itself is never returned even when it is a T.
        /// Returns null once the walk passes the root.
        /// </summary>
        public static T FindParent<T>(DependencyObject child) where T : DependencyObject
        {

            var parentObject = VisualTreeHelper.GetParent(child);
            switch (parentObject)
            {
                case null:
                    return null;
                case T parent:
                    return parent;
                default:
                    return FindParent<T>(parentObject);
            }
        }

        /// <summary>
        /// Enumerates lazily in pre-order. A matching child is yielded before its own descendants,
        /// and the search continues beneath matches, so nested elements of the same type all
        /// appear; for example, a Grid inside a Grid yields the outer one and then the inner one.
        /// </summary>
        public static IEnumerable<T> FindElementByType<T>(DependencyObject parent) where T:FrameworkElement
        {
            if (parent is null)
            {
                yield break;
            }

            var children = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < children; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T curChild)
                {
                    yield return curChild;
                }

                var res = FindElementByType<T>(child);
                if (res is not null)
                {
                    foreach (var item in res)
                        yield return item;
                }
            }
        }

        /// <summary>
        /// Returns the first T found in pre-order, so a match in an earlier child's subtree beats a
        /// later direct child.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is T typedChild)
                {
                    return typedChild;
                }

                var childOfChild = FindVisualChild<T>(child);
                if (childOfChild is not null)
                {
                    return childOfChild;
                }
            }
            return null;
        }

        /// <summary>
        /// Compares FrameworkElement.Name with ordinal string equality, and the first hit in
        /// pre-order wins. Null means no descendant carries that name.
        /// </summary>
        public static FrameworkElement FindElementByName(this DependencyObject parent, string name)
        {
            var childrenCount = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < childrenCount; i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                if (child is FrameworkElement fe && fe.Name == name)
                {
                    return fe;
                }

                var childOfChild = FindElementByName(child, name);
                if (childOfChild != null)
                {
                    return childOfChild;
                }
            }
            return null;
        }
    }
}
