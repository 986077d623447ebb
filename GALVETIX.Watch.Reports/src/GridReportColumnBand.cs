/*
 * Holds one header text and a growable list of report table cells grouped under it.
 */
using System.Collections.Generic;
using DevExpress.XtraReports.UI;

namespace GALVETIX.Watch.Reports
{
    public class GridReportColumnBand
    {
        public string Header { get; set; }

        public IList<XRTableCell> Columns { get; } = new List<XRTableCell>();
    }
}
