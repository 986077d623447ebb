/*
 * Checks WatchReport, a DevExpress XtraReport. Its Settings should give the report its paper kind
 * and orientation and take back changes made through the printing system's page settings. Null
 * settings should leave A4 landscape. CreateTableReport should build a two-row grouped header, and
 * CreateChartReport should keep a picture's aspect ratio across repeated document builds.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using DevExpress.XtraReports.UI;
using GALVETIX.Watch.Reports;
using Xunit;

namespace GALVETIX.Tests.WatchReports
{
    public class WatchReportSettingsTests
    {
        [Fact]
        public void Settings_GiveThePageAndTakeBackThePrintDialogsChoice()
        {
            var settings = new WatchReportSettings { PaperKind = PaperKind.A5, IsLandscape = false };
            var report = new WatchReport { Settings = settings };

            Assert.Equal(PaperKind.A5, report.PaperKind);
            Assert.False(report.Landscape);

            // the print dialog changes the page of the report's printing system
            report.PrintingSystem.PageSettings.PaperKind = PaperKind.A3;
            report.PrintingSystem.PageSettings.Landscape = true;

            Assert.Equal(PaperKind.A3, report.PaperKind);
            Assert.True(report.Landscape);
            // The change reaches the same settings object that was assigned, not only the report.
            Assert.Equal(PaperKind.A3, settings.PaperKind);
            Assert.True(settings.IsLandscape);
        }

        [Fact]
        public void NullSettings_LeaveThePageAsItIs()
        {
            var report = new WatchReport { Settings = new WatchReportSettings() };

            report.Settings = null;

            // Clearing Settings leaves the page at A4 landscape rather than resetting it.
            Assert.Equal(PaperKind.A4, report.PaperKind);
            Assert.True(report.Landscape);
        }
    
        [Fact]
        public void TableReport_GroupsTheHeadersOfABandWithSeveralColumns()
        {
            var name = new GridReportColumnBand { Header = "Name" };
            name.Columns.Add(new XRTableCell { Text = "Name", WidthF = 40 });
            var calls = new GridReportColumnBand { Header = "Calls" };
            calls.Columns.Add(new XRTableCell { Text = "In", WidthF = 30 });
            calls.Columns.Add(new XRTableCell { Text = "Out", WidthF = 30 });
            var report = new WatchReport { Title = "Calls" };

            // No data rows are given, so only the header structure is checked.
            report.CreateTableReport(new[] { name, calls }, new object[0]);

            var detail = report.Bands.OfType<DetailReportBand>().Single();
            var header = detail.Bands.OfType<GroupHeaderBand>().Single().Controls.OfType<XRTable>().Single();
            var rows = header.Rows.ToList();
            Assert.Equal(new[] { "Name", "Calls" }, rows[0].Cells.Select(c => c.Text));
            // a band whose one column has the band's own header spans both header rows
            Assert.Equal(new[] { 2, 1 }, rows[0].Cells.Select(c => c.RowSpan));
            // The second row lists every column in band order, Name included, with the two columns
            // of Calls under its header.
            Assert.Equal(new[] { "Name", "In", "Out" }, rows[1].Cells.Select(c => c.Text));
        }

        [Fact]
        public void ChartReport_WithoutScaleY_KeepsThePicturesProportionsOnEveryBuild()
        {
            var report = new WatchReport { Title = "Chart" };
            // The 400 by 200 bitmap has a 2:1 ratio, so the height must stay half the width.
            report.CreateChartReport(new Bitmap(400, 200), scaleY: false);
            var picture = report.Bands.OfType<DetailReportBand>().Single().Bands.OfType<DetailBand>().Single().Controls.OfType<XRPictureBox>().Single();

            // a changed page in the print dialog builds the document again
            report.CreateDocument();
            Assert.Equal(picture.WidthF / 2, picture.HeightF, 3);
            // Repeating the check shows that a later build must not rescale a picture an earlier
            // build already sized.
            report.CreateDocument();
            Assert.Equal(picture.WidthF / 2, picture.HeightF, 3);
        }
    }
}
