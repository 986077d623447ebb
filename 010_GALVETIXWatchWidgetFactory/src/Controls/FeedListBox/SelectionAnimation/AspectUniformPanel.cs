using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace GALVETIX.Watch.WidgetFactory.Controls.FeedListBox.SelectionAnimation
{
    /// <summary>
    /// A uniform grid that picks its column count so that its cells come closest to the
    /// ItemAspect ratio (width over height) in the space it gets.
    /// </summary>
    public class AspectUniformPanel : UniformGrid
    {
        public static readonly DependencyProperty ItemAspectProperty = DependencyProperty.Register("ItemAspect", typeof(double), typeof(AspectUniformPanel),
            new FrameworkPropertyMetadata(1.0, FrameworkPropertyMetadataOptions.AffectsMeasure));

        public double ItemAspect
        {
            get { return (double)GetValue(ItemAspectProperty); }
            set { SetValue(ItemAspectProperty, value); }
        }

        protected override Size MeasureOverride(Size constraint)
        {
            var count = InternalChildren.Cast<UIElement>().Count(c => c.Visibility != Visibility.Collapsed);
            if (count > 0 && !double.IsInfinity(constraint.Width) && !double.IsInfinity(constraint.Height) && constraint.Height > 0)
            {
                Columns = Enumerable.Range(1, count)
                    .OrderBy(columns =>
                    {
                        var rows = (int)Math.Ceiling(count / (double)columns);
                        var aspect = (constraint.Width / columns) / (constraint.Height / rows);
                        return Math.Abs(Math.Log(aspect / ItemAspect));
                    })
                    .First();
            }
            return base.MeasureOverride(constraint);
        }
    }
}
