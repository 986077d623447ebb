/*
 * Holds one highlighted region as a time span, a horizontal pixel placement, or both, depending on
 * the constructor used; fields that are not passed keep their default values.
 */
using GALVETIX.Time;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl.Annotations
{
    public class RegionAnnotation
    {
        public DateTimeEx Start { get; set; }
        public DateTimeEx Stop { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double StartCoordX { get; set; }
        /// <summary>
        /// Computed on each read, so it follows later changes to StartCoordX or Width.
        /// </summary>
        public double EndCoordX => StartCoordX + Width;

        public RegionAnnotation(DateTimeEx start, DateTimeEx stop)
        {
            this.Start = start;
            this.Stop = stop;
        }

        public RegionAnnotation(double startCoord, double width)
        {
            this.StartCoordX = startCoord;
            this.Width = width;
        }

        public RegionAnnotation(DateTimeEx start, DateTimeEx end, double startCoord, double width)
		{
		    this.Start = start;
		    this.Stop = end;
		    this.StartCoordX = startCoord;
		    this.Width = width;

		}
    }
}
