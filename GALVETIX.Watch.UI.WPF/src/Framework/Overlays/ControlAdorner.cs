/*
 * An adorner with exactly one Control child, laid out over the adorned element. After layout it
 * can shift itself by applying a render transform. That transform is computed from the adorner to
 * an AdornedPlaceholder inside the child, which registers itself while it measures. Because
 * VisualChildrenCount always reports 1 and measure and arrange use the child directly, Child must
 * be set before the adorner takes part in layout or rendering.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Framework.Overlays {

    public class ControlAdorner : Adorner {
        private Control m_child;

        /// <summary>
        /// Set by AdornedPlaceholder.MeasureOverride; while it is null, UpdateLocation does
        /// nothing.
        /// </summary>
        public AdornedPlaceholder Placeholder { get; set; }

        public ControlAdorner(UIElement adornedElement)
            : base(adornedElement) {
        }

        protected override int VisualChildrenCount {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index) {
            if (index != 0) {
                throw new ArgumentOutOfRangeException();
            }

            return m_child;
        }

        public Control Child {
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

        protected override Size MeasureOverride(Size constraint) {
            // The child's desired size under the full constraint becomes the adorner's own desired
            // size.
            m_child.Measure(constraint);
            return m_child.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize) {
            m_child.Arrange(new Rect(new Point(0, 0), finalSize));
            UpdateLocation();
            return new Size(m_child.ActualWidth, m_child.ActualHeight);
        }

        private void UpdateLocation() {
            if (Placeholder == null) {
                return;
            }

            // TransformToDescendant returns a GeneralTransform; the cast assumes it is an affine
            // Transform.
            Transform transform = (Transform)this.TransformToDescendant(Placeholder);
            // The comparison is by reference, so only the shared Transform.Identity instance skips
            // the update.
            if (transform == Transform.Identity) {
                return;
            }

            Transform existingTransform = RenderTransform;
            if (existingTransform == null || existingTransform == Transform.Identity) {
                RenderTransform = transform;
            } else {
                // Composes the existing transform followed by the new one into one matrix. For
                // example, an existing translate of (10,0) plus a new translate of (5,0) gives a
                // translate of (15,0). Each arrange pass that finds a non-identity offset adds
                // onto the current one.
                var transformGroup = new TransformGroup();
                transformGroup.Children.Add(existingTransform);
                transformGroup.Children.Add(transform);
                RenderTransform = new MatrixTransform(transformGroup.Value);
            }
        }
    }
}
