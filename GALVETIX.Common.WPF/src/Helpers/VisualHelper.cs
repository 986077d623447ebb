using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace GALVETIX.Common.WPF.Helpers
{
    /// <summary>
    /// Walks the visual tree (the logical tree where an element has no visual parent).
    /// </summary>
    public static class VisualHelper
    {
        /// <summary>
        /// The nearest ancestor of the type, the element itself excluded; null when there is none.
        /// </summary>
        public static T FindAncestor<T>(this DependencyObject d) where T : DependencyObject
        {
            return d == null ? null : d.EnumerateParents().OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The first descendant of the type, breadth first; null when there is none.
        /// </summary>
        public static T FindChild<T>(this DependencyObject d) where T : DependencyObject
        {
            return d == null ? null : d.EnumerateChildren().OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The first descendant of the type with the name, breadth first; null when there is none.
        /// </summary>
        public static T FindChild<T>(this DependencyObject d, string name) where T : FrameworkElement
        {
            return d == null ? null : d.EnumerateChildren().OfType<T>().FirstOrDefault(c => c.Name == name);
        }

        /// <summary>
        /// All descendants of the type, breadth first.
        /// </summary>
        public static IEnumerable<T> FindChildren<T>(this DependencyObject d) where T : DependencyObject
        {
            return d == null ? Enumerable.Empty<T>() : d.EnumerateChildren().OfType<T>();
        }

        /// <summary>
        /// The parents of the element, nearest first.
        /// </summary>
        public static IEnumerable<DependencyObject> EnumerateParents(this DependencyObject d)
        {
            var parent = GetParent(d);
            while (parent != null)
            {
                yield return parent;
                parent = GetParent(parent);
            }
        }

        /// <summary>
        /// The parents of the type, nearest first.
        /// </summary>
        public static IEnumerable<T> EnumerateParents<T>(this DependencyObject d) where T : DependencyObject
        {
            return d.EnumerateParents().OfType<T>();
        }

        /// <summary>
        /// The element itself, then its parents, nearest first.
        /// </summary>
        public static IEnumerable<DependencyObject> EnumerateSelfWithParents(this DependencyObject d)
        {
            if (d == null)
                yield break;
            yield return d;
            foreach (var parent in d.EnumerateParents())
                yield return parent;
        }

        /// <summary>
        /// The descendants of the element, breadth first.
        /// </summary>
        public static IEnumerable<DependencyObject> EnumerateChildren(this DependencyObject d)
        {
            var queue = new Queue<DependencyObject>();
            queue.Enqueue(d);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                foreach (var child in GetChildren(current))
                {
                    yield return child;
                    queue.Enqueue(child);
                }
            }
        }

        /// <summary>
        /// The descendants of the type, breadth first.
        /// </summary>
        public static IEnumerable<T> EnumerateChildren<T>(this DependencyObject d) where T : DependencyObject
        {
            return d.EnumerateChildren().OfType<T>();
        }

        private static DependencyObject GetParent(DependencyObject d)
        {
            if (d is Visual || d is System.Windows.Media.Media3D.Visual3D)
            {
                var parent = VisualTreeHelper.GetParent(d);
                if (parent != null)
                    return parent;
            }
            return LogicalTreeHelper.GetParent(d);
        }

        private static IEnumerable<DependencyObject> GetChildren(DependencyObject d)
        {
            if (d is Visual || d is System.Windows.Media.Media3D.Visual3D)
            {
                int count = VisualTreeHelper.GetChildrenCount(d);
                if (count > 0)
                {
                    for (int i = 0; i < count; i++)
                        yield return VisualTreeHelper.GetChild(d, i);
                    yield break;
                }
            }
            foreach (var child in LogicalTreeHelper.GetChildren(d).OfType<DependencyObject>())
                yield return child;
        }
    }
}
