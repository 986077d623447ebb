/*
 * Builds a table report with one bound column and 50 rows, exports it to PDF, XLSX and RTF in a
 * temporary folder, and checks each file. The PDF is checked for its page count and page
 * numbering, the worksheet for its row layout, and the RTF for its paragraph count. The folder is
 * removed whether or not the asserts pass.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using ClosedXML.Excel;
using DevExpress.XtraReports.UI;
using GALVETIX.Watch.Reports;
using PdfSharp.Pdf.IO;
using Xunit;

namespace GALVETIX.Tests.DevExpress
{
    public class ReportExportTests
    {
        [Fact]
        public void TableReport_IsWrittenToPdfXlsxAndRtf()
        {
            var name = new GridReportColumnBand { Header = "Name" };
            var cell = new XRTableCell { Text = "Name", WidthF = 100 };
            // The binding fills the cell from each data item's Name, so every table row shows its
            // own "radio N" text.
            cell.ExpressionBindings.Add(new ExpressionBinding("Text", "[Name]"));
            name.Columns.Add(cell);
            var report = new WatchReport { Title = "Calls" };
            report.CreateTableReport(new[] { name }, Enumerable.Range(0, 50).Select(i => new { Name = "radio " + i }).ToList());
            // The workbook check below looks the worksheet up by this name, so the two must stay
            // equal.
            report.ExportOptions.Xlsx.SheetName = report.Title;
            var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                report.ExportToPdf(Path.Combine(dir, "r.pdf"));
                // the header's page number info as drawn on the last page
                var pageInfos = report.Bands.OfType<DetailReportBand>().Single().Bands.First().Controls.SelectMany(c => c.Controls).OfType<XRPageInfo>();
                Assert.Equal("Page 2 of 2", pageInfos.Last().Text);
                report.ExportToXlsx(Path.Combine(dir, "r.xlsx"));
                report.ExportToRtf(Path.Combine(dir, "r.rtf"));

                // the title and the header band, then 50 rows of 23 hundredths of an inch: two letter pages
                Assert.Equal(2, PdfReader.Open(Path.Combine(dir, "r.pdf"), PdfDocumentOpenMode.Import).PageCount);
                using (var workbook = new XLWorkbook(Path.Combine(dir, "r.xlsx")))
                {
                    var sheet = workbook.Worksheet("Calls");
                    // Four rows sit above the data: the timestamp, the title, the page info and
                    // the column header. The 50 items then take rows 5 to 54.
                    Assert.Equal(54, sheet.LastRowUsed().RowNumber());
                    Assert.Matches(@"^\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d$", sheet.Cell(1, 1).GetString());
                    Assert.Equal(new[] { "Calls", "Page 1 of 1", "Name", "radio 0" }, new[] { 2, 3, 4, 5 }.Select(r => sheet.Cell(r, 1).GetString()));
                    Assert.Equal("radio 49", sheet.Cell(54, 1).GetString());
                }
                var rtf = File.ReadAllText(Path.Combine(dir, "r.rtf"));
                Assert.StartsWith(@"{\rtf1", rtf);
                // The \b keeps longer control words such as \pard out of the count, so only \par
                // itself is matched; the expected 54 equals the sheet's used rows.
                Assert.Equal(54, Regex.Matches(rtf, @"\\par\b").Count);
                Assert.Contains("radio 49", rtf);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
