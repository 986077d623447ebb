/*
 * Adorner that hosts one Control as its only visual child and stretches it across the adorned
 * element, so a template can be drawn on top of that element. Setting Child registers the control
 * with the visual tree, and measure and arrange then size it to the element's rendered size.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Auxillary
{
    public class ControlAdorner : Adorner
    {
        Control m_child;

        public ControlAdorner(UIElement adornedElement) : base(adornedElement)
        {
        }

        protected override Visual GetVisualChild(int index)
        {
            if (index != 0) throw new ArgumentOutOfRangeException();
            return m_child;
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        public Control Child
        {
            get
            {
                return m_child;
            }

            // The old control is removed from the visual tree before the new one is added, so the
            // adorner never holds two children; assigning null only removes.
            set
            {
                if (m_child != null)
                {
                    RemoveVisualChild(m_child);
                }

                m_child = value;

                if (m_child != null)
                {
                    AddVisualChild(m_child);
                }
            }
        }

        /// <summary>
        /// Child must be set before layout runs, because measuring and arranging use it directly.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            m_child.Measure(constraint);
            // The size is fixed to the element's rendered size, so a 120x30 element gets a 120x30
            // child.
            m_child.Width = AdornedElement.RenderSize.Width;
            m_child.Height = AdornedElement.RenderSize.Height;
            InvalidateVisual();
            return m_child.DesiredSize;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            m_child.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
            return new Size(m_child.ActualWidth, m_child.ActualHeight);
        }
    }
}
