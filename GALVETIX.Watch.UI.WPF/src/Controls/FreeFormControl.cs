/*
 * Content control that carries a bindable Geometry dependency property and takes its look from a
 * default style keyed to its own type.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF.Controls
{
    public class FreeFormControl : ContentControl
    {
        /// <summary>
        /// Defaults to null until a style, binding or caller assigns a geometry.
        /// </summary>
        public static readonly DependencyProperty FormGeometryProperty = DependencyProperty.Register("FormGeometry", typeof(Geometry), typeof(FreeFormControl), new UIPropertyMetadata(null));
        public Geometry FormGeometry
        {
            get { return (Geometry)GetValue(FormGeometryProperty); }
            set { SetValue(FormGeometryProperty, value); }
        }

        static FreeFormControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FreeFormControl), new FrameworkPropertyMetadata(typeof(FreeFormControl)));
        }

    }
}
