/*
 * Report page settings that default to A4 paper in landscape orientation.
 */
using System.Drawing.Printing;

namespace GALVETIX.Watch.Reports
{
    public class WatchReportSettings
    {
        public PaperKind PaperKind { get; set; } = PaperKind.A4;
        public bool IsLandscape { get; set; } = true;
    }
}
