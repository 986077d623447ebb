/*
 * Marks a spot inside an adorner's content. It finds the enclosing adorner by walking up the
 * visual tree. During measure it registers itself with a ControlAdorner, so that adorner can
 * offset itself relative to this element, and it asks for the adorned element's current rendered
 * size.
 */
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Framework.Overlays {

    public class AdornedPlaceholder : FrameworkElement {
        public Adorner Adorner {
            get {
                Visual current = this;
                // Stops at the first Adorner ancestor, or returns null if the top of the tree is
                // reached without one.
                while (current != null && !(current is Adorner)) {
                    current = (Visual)VisualTreeHelper.GetParent(current);
                }
                return (Adorner)current;
            }
        }

        public FrameworkElement AdornedElement {
            get {
                if (Adorner != null) {
                    return Adorner.AdornedElement as FrameworkElement;
                }
                     
                return null;
            }
        }

        protected override Size MeasureOverride(Size availableSize) {
            var adorner = Adorner as ControlAdorner;
            if (adorner != null) {
                adorner.Placeholder = this;
            }

            var adornee = AdornedElement;
            // Uses the adorned element's ActualWidth and ActualHeight from its last layout pass
            // and ignores availableSize.
            return new Size(adornee.ActualWidth, adornee.ActualHeight);
        }
    }
}
