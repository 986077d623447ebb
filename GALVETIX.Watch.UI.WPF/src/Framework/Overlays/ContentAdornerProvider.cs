/*
 * Supplies an adorner that covers a container with a semi-transparent dark grid, with the given
 * content centered on it. The grid and content presenter are built in the constructor. The adorner
 * is built only when Adorner is first read, and later reads reuse it. IsAdornerCreated lets a
 * caller tell whether anything was ever handed out for an adorner layer before it disposes the
 * provider. Dispose detaches the content and drops every reference.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Framework.Overlays {
    using Grid = System.Windows.Controls.Grid;

    public class ContentAdornerProvider : IAdornerProvider, IDisposable {
        private Grid m_grid;
        private FrameworkElement m_container;
        private OverlayAdorner m_adorner;
        private ContentPresenter m_contentPresenter;

        public ContentAdornerProvider(FrameworkElement container, object content) {
            if (container == null) {
                throw new ArgumentNullException("container");
            }
            m_container = container;

            m_contentPresenter = new ContentPresenter();
            m_contentPresenter.Content = content;
            m_contentPresenter.HorizontalAlignment = HorizontalAlignment.Center;
            m_contentPresenter.VerticalAlignment = VerticalAlignment.Center;

            m_grid = new Grid();
            // Alpha 153 of 255 makes the dark grey about 60% opaque.
            m_grid.Background = new SolidColorBrush(Color.FromArgb(153, 31, 31, 31));
            m_grid.Children.Add(m_contentPresenter);
        }

        public void Dispose() {
            if (m_grid != null) {
                m_grid.Children.Clear();
            }
            m_grid = null;

            if (m_contentPresenter != null) {
                m_contentPresenter.Content = null;
            }
            m_contentPresenter = null;
            m_container = null;
            m_adorner = null;
        }

        public Adorner Adorner {
            get {
                if (m_adorner == null) {
                    // The adorner decorates the container itself, so the grid spans the
                    // container's area.
                    m_adorner = new OverlayAdorner(m_container) { Child = m_grid, IsClipEnabled = false, ClipToBounds = true };
                }

                return m_adorner;
            }
        }

        public bool IsAdornerCreated {
            get { return m_adorner != null; }
        }

        /// <summary>
        /// Callers look up the adorner layer from this element, which is the same container the
        /// adorner decorates.
        /// </summary>
        public UIElement AdornerLayerRelatedElement {
            get { return m_container; }
        }
    }
}
