/*
 * Draws a ring-shaped progress arc in a templated control. Setting Percentage converts it to
 * Angle, and changes to Angle, Angle0 or Radius each call RenderArc, which rewrites the template's
 * path figure and arc segment in place. The three template parts are looked up in OnApplyTemplate,
 * and until all of them exist every render request returns without drawing. Values set before the
 * template is applied therefore appear only when it is applied. Angles are in degrees, measured
 * clockwise from the top of the circle.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GALVETIX.Watch.UI.WPF.Controls.ProgressBar
{
    /// <summary>
    /// Круглый прогресс.
    /// </summary>
    public class CircularProgressBar : Control
    {
        /// <summary>
        /// Angle0Property.
        /// </summary>
        public static readonly DependencyProperty Angle0Property = DependencyProperty.Register(
            "Angle0", typeof(double), typeof(CircularProgressBar), new PropertyMetadata(0.0, OnAngle0Changed));

        /// <summary>
        /// AngleProperty.
        /// </summary>
        public static readonly DependencyProperty AngleProperty = DependencyProperty.Register(
            "Angle", typeof(double), typeof(CircularProgressBar), new PropertyMetadata(0.0, OnAngleChanged));

        /// <summary>
        /// PercentageProperty.
        /// </summary>
        public static readonly DependencyProperty PercentageProperty = DependencyProperty.Register(
            "Percentage", typeof(double), typeof(CircularProgressBar), new PropertyMetadata(0.0, OnPercentageChanged));

        /// <summary>
        /// StrokeThicknessProperty.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty = DependencyProperty.Register(
            "StrokeThickness", typeof(double), typeof(CircularProgressBar), new PropertyMetadata(5.0));

        /// <summary>
        /// SegmentColorProperty.
        /// </summary>
        public static readonly DependencyProperty SegmentColorProperty = DependencyProperty.Register(
            "SegmentColor", typeof(Brush), typeof(CircularProgressBar), new PropertyMetadata(new SolidColorBrush(Colors.Red)));

        /// <summary>
        /// RadiusProperty.
        /// </summary>
        public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register(
            "Radius", typeof(int), typeof(CircularProgressBar), new PropertyMetadata(25, OnAngleChanged));

        /// <summary>
        /// Template parts filled by OnApplyTemplate; each stays null when the template has no
        /// element of that name and type.
        /// </summary>
        private Path    PART_pathRoot;      // Корневой путь.
        private PathFigure PART_pathFigure; // Фигура пути.
        private ArcSegment PART_arcSegment; // Сегмент дуги.

        /// <summary>
        /// Конструктор.
        /// </summary>
        public CircularProgressBar()
        {
        }

        /// <summary>
        /// Переопределение при применении шаблона.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // The as-casts leave a field null rather than throwing when a part is missing or has
            // the wrong type, and RenderArc then does nothing.
            PART_pathRoot   = Template.FindName("PART_pathRoot",   this) as Path;
            PART_pathFigure = Template.FindName("PART_pathFigure", this) as PathFigure;
            PART_arcSegment = Template.FindName("PART_arcSegment", this) as ArcSegment;

            // Renders at once so that values set before the template was applied are shown.
            RenderArc();
        }

        /// <summary>
        /// Начальное значение угла.
        /// </summary>
        public double Angle0
        {
            get => (double)GetValue(Angle0Property);
            set => SetValue(Angle0Property, value);
        }

        private static void OnAngle0Changed(DependencyObject sender, DependencyPropertyChangedEventArgs args) =>
            (sender as CircularProgressBar)?.RenderArc();

        /// <summary>
        /// Рассчитанный угол.
        /// </summary>
        public double Angle
        {
            get => (double)GetValue(AngleProperty);
            set => SetValue(AngleProperty, value);
        }


        private static void OnAngleChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args) =>
            (sender as CircularProgressBar)?.RenderArc();

        /// <summary>
        /// Процент для отображения.
        /// </summary>
        public double Percentage
        {
            get => (double)GetValue(PercentageProperty);
            set => SetValue(PercentageProperty, value);
        }

        /// <summary>
        /// Percentage is not drawn directly: it is mapped onto Angle, whose own callback redraws.
        /// For example 25 gives 25 * 360 / 100 = 90 degrees and 100 gives 360. Values outside
        /// 0..100 are not clamped.
        /// </summary>
        private static void OnPercentageChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            var control = sender as CircularProgressBar;
            if (control != null)
                control.Angle = control.Percentage * 360 / 100;
        }

        /// <summary>
        /// Толщина сегмента.
        /// </summary>
        public double StrokeThickness
        {
            get => (double)GetValue(StrokeThicknessProperty);
            set => SetValue(StrokeThicknessProperty, value);
        }

        /// <summary>
        /// Цвет сегмента.
        /// </summary>
        public Brush SegmentColor
        {
            get => (Brush)GetValue(SegmentColorProperty);
            set => SetValue(SegmentColorProperty, value);
        }

        /// <summary>
        /// Радиус описывающей окружности.
        /// </summary>
        public int Radius
        {
            get => (int)GetValue(RadiusProperty);
            set => SetValue(RadiusProperty, value);
        }

        /// <summary>
        /// Recomputes the arc from Angle0, Angle, Radius and StrokeThickness. StrokeThickness has
        /// no change callback, so a new thickness reaches the geometry only on the next render
        /// triggered by an angle, radius or template change.
        /// </summary>
        private void RenderArc()
        {
            if (PART_arcSegment == null || PART_pathRoot == null || PART_pathFigure == null)
                return;

            // The arc follows the middle of the stroke, so its radius is Radius minus half the
            // thickness: with Radius 25 and StrokeThickness 5 it is 22.5. Adding Radius moves the
            // centre from the origin to the middle of the 2*Radius square, so angle 0 maps to (25,
            // 2.5).
            Point _startPoint = ComputeCartesianCoordinate(this.Angle0, Radius - (StrokeThickness / 2));
            _startPoint.X += Radius;
            _startPoint.Y += Radius;

            // Angle is an absolute end position on the circle, not a sweep added to Angle0.
            Point _endPoint = ComputeCartesianCoordinate(this.Angle, Radius - (StrokeThickness / 2));
            _endPoint.X += Radius;
            _endPoint.Y += Radius;

            PART_pathRoot.Width  = Radius * 2;
            PART_pathRoot.Height = Radius * 2;

            // The large-arc flag follows the sweep: with Angle0 at 0, an Angle of 270 takes the
            // longer way round and 90 the shorter.
            bool largeArc = ((Angle - Angle0) > 180.0);

            Size outerArcSize = new Size(Radius - (StrokeThickness / 2),
                                         Radius - (StrokeThickness / 2));

            PART_pathFigure.StartPoint = _startPoint;

            // Если дуга большая, то получается для равных Raduys сегмент на самой дуге, его не отображает и получается устали.
            if (Math.Abs(_startPoint.X - _endPoint.X) < 0.001 && Math.Abs(_startPoint.Y - _endPoint.Y) < 0.001)
                _endPoint.X -= 0.01;
            
            // With Angle0 at 0 and Angle at 360 the two points coincide and the end was nudged
            // above; since the sweep exceeds 180, the large-arc flag turns this into a nearly full
            // ring.
            PART_arcSegment.Point       = _endPoint;
            PART_arcSegment.Size        = outerArcSize;
            PART_arcSegment.IsLargeArc  = largeArc;
        }

        /// <summary>
        /// Subtracts 90 degrees so that 0 points up. Because WPF's y axis points down, growing
        /// angles move clockwise: 90 gives (radius, 0), right of centre, and 180 gives (0, radius),
        /// below it. The result is relative to the centre.
        /// </summary>
        private Point ComputeCartesianCoordinate(double angle, double radius)
        {
            var degRad = Math.PI / 180 * (angle - 90);

            double x = radius * Math.Cos(degRad);
            double y = radius * Math.Sin(degRad);

            return new Point(x, y);
        }
    }
}
