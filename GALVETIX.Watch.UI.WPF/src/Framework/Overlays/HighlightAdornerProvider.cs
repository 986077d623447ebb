/*
 * Builds an adorner that darkens a container except for a cut-out around one element inside it,
 * with overlay content centered on top. The grid stacks a dark rectangle and a content presenter.
 * The rectangle is clipped by a geometry made of the container's bounds plus the element's bounds
 * grown by OverlayMargin. The clip is built once in the constructor and rebuilt on every size
 * change of the rectangle, because sizes before layout may be zero. The adorner is created lazily
 * and reused. Dispose unhooks the size handler and drops all references.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;
using GALVETIX.Watch.UI.WPF.ViewModels;

namespace GALVETIX.Watch.UI.WPF.Framework.Overlays {
    using Grid = System.Windows.Controls.Grid;

    public class HighlightAdornerProvider : IAdornerProvider, IDisposable {
        private Grid m_grid;
        private Rectangle m_rect;
        private ContentPresenter m_contentPresenter;
        private FrameworkElement m_container;
        private FrameworkElement m_adornedElement;
        private OverlayAdorner m_adorner;
        public bool IsAdornerCreated {
            get { return m_adorner != null; }
        }

        public UIElement AdornerLayerRelatedElement {
            get { return m_container; }
        }

        public Adorner Adorner {
            get {
                if (m_adorner == null) {
                    m_adorner = new OverlayAdorner(m_container) { Child = m_grid, IsClipEnabled = true, ClipToBounds = true };
                }

                return m_adorner;
            }
        }

        /// <summary>
        /// Margin in device-independent pixels around the cut-out. It is read only when the mask is
        /// built, so a change shows at the next size change.
        /// </summary>
        public int OverlayMargin { get; set; } = 4;

        public HighlightAdornerProvider(FrameworkElement container, FrameworkElement adornedElement, OverlayViewModel content) {
            if (container == null) {
                throw new ArgumentNullException("container");
            }
            m_container = container;
            if (adornedElement == null) {
                throw new ArgumentNullException("adornedElement");
            }
            m_adornedElement = adornedElement;

            m_contentPresenter = new ContentPresenter();
            m_contentPresenter.Content = content;
            m_contentPresenter.HorizontalAlignment = HorizontalAlignment.Center;
            m_contentPresenter.VerticalAlignment = VerticalAlignment.Center;

            m_grid = new Grid();
            m_rect = new Rectangle();
            m_rect.Fill = new SolidColorBrush(Color.FromArgb(153, 31, 31, 31));
            // Builds the mask right away. If layout has not yet run, the sizes may be zero and the
            // cut-out empty, until rect_SizeChanged replaces it.
            m_rect.Clip = CreateClipMask(m_container, m_adornedElement);
            // Unsubscribed in Dispose, which also nulls the fields that the handler checks.
            m_rect.SizeChanged += rect_SizeChanged;           

            m_grid.Children.Add(m_rect);
            m_grid.Children.Add(m_contentPresenter);
        }

        private void rect_SizeChanged(object sender, SizeChangedEventArgs e) {
            // When the rectangle's size is calculated, it can apply the correct clip geometry
            if (m_rect == null || m_container == null || m_adornedElement == null) return;
                m_rect.Clip = CreateClipMask(m_container, m_adornedElement);
        }

        private Geometry CreateClipMask(UIElement container, UIElement adornedElement) {
            if (container == null) {
                throw new ArgumentNullException("container");
            }

            if (adornedElement == null) {
                throw new ArgumentNullException("adornedElement");
            }

            // A GeometryGroup fills with the EvenOdd rule by default, so the area covered by both
            // rectangles is left unfilled. The element's rectangle therefore becomes a hole in the
            // container's rectangle.
            GeometryGroup combinedGeometry = new GeometryGroup();

            RectangleGeometry containerBounds = new RectangleGeometry(new Rect(container.RenderSize));
            Rect adornedElementBounds = new Rect(adornedElement.RenderSize);
            // Maps the element's origin into container coordinates. This requires container to be
            // a visual ancestor of adornedElement; TransformToAncestor throws otherwise.
            Point adornedElementTopLeft = adornedElement.TransformToAncestor(container).Transform(new Point(0, 0));
            Point elementRectTopLeft = new Point(adornedElementTopLeft.X, adornedElementTopLeft.Y);
            Point elementRectBottomRight = new Point(elementRectTopLeft.X + adornedElementBounds.Size.Width,
                elementRectTopLeft.Y + adornedElementBounds.Size.Height);

            // Account for the given margin
            elementRectTopLeft.X -= OverlayMargin;
            elementRectTopLeft.Y -= OverlayMargin;
            elementRectBottomRight.X += OverlayMargin;
            elementRectBottomRight.Y += OverlayMargin;

            // Calculate the final element rect
            var elementRect = new RectangleGeometry(new Rect(elementRectTopLeft, elementRectBottomRight));

            // Add the given geometries to the geometry group so the element rect is cut out of the container bounds.
            combinedGeometry.Children.Add(containerBounds);
            combinedGeometry.Children.Add(elementRect);

            return combinedGeometry;
        }

        public void Dispose() {
            if (m_grid != null) {
                m_grid.Children.Clear();
            }
            m_grid = null;

            if (m_rect != null) {
                m_rect.SizeChanged -= rect_SizeChanged;
            }
            m_rect = null;

            if (m_contentPresenter != null) {
                m_contentPresenter.Content = null;
            }
            m_contentPresenter = null;
            m_container = null;
            m_adornedElement = null;
            m_adorner = null;
        }
    }
}
