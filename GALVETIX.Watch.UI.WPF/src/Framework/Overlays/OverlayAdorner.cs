/*
 * An adorner hosting one optional FrameworkElement child that is stretched over the adorner's
 * arranged area. The child is registered as a visual child so it renders inside the adorner, and
 * the child count is 1 or 0 depending on whether Child is set. Setting Child removes the previous
 * visual child before adding the new one.
 */
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Framework.Overlays {
    public class OverlayAdorner : Adorner {
        FrameworkElement m_child;
        public OverlayAdorner(UIElement adornedElement)
            : base(adornedElement) {
        }

        protected override int VisualChildrenCount {
            get {
                if (m_child != null) {
                    return 1;
                } else {
                    return 0;
                }
            }
        }

        protected override Visual GetVisualChild(int index) {
            if (index != 0) {
                throw new ArgumentOutOfRangeException();
            }

            return m_child;
        }

        public FrameworkElement Child {
            get {
                return m_child;
            }
            set {
                if (m_child != null) {
                    RemoveVisualChild(m_child);
                }

                m_child = value;

                if (m_child != null) {
                    AddVisualChild(m_child);
                }
            }
        }

        protected override Size ArrangeOverride(Size finalSize) {
            // Places the child at the origin with the full final size, so Child must be set before
            // arrange.
            m_child.Arrange(new Rect(new Point(0, 0), finalSize));
            return base.ArrangeOverride(finalSize);
        }
    }
}
