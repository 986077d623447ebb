/*
 * Builds a printable report from WPF views: a grid becomes a table section, and visual elements
 * become an image section. The report object is created once, on the first read of Report, from
 * the header settings (title, filter time range, channels, senders and recipients). Those
 * properties must therefore be set before AddGrid or AddFe is first called, because later changes
 * do not reach the header. AddGrid turns grid columns into proportionally sized table cells
 * grouped by band, wires up data bindings or per-cell converters, and passes columns and rows to
 * the report. AddFe renders elements to a PNG and passes the image on.
 */
using DevExpress.Xpf.Grid;
using DevExpress.XtraReports.UI;
using GALVETIX.Common.WPF.Framework;
using GALVETIX.Grid.WPF;
using GALVETIX.Watch.Objects;
using GALVETIX.Watch.Objects.Config;
using GALVETIX.Watch.Objects.Filter;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time;
using GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Utils;
using GALVETIX.Watch.Reports;
using GALVETIX.Watch.UI.WPF.Converters.Reports;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace  GALVETIX.Watch.UI.WPF.Reports.Common
{
    public class WatchReportBuilder
    {
        public string Title { get; set; }
        public FilterModel Filter { get; set; }
        public string Channels { get; set; }
        public bool ShowObjects { get; set; }
        public bool ShowSubscribersSource { get; set; }
        public bool ShowSubscribersTarget { get; set; }
        public WatchReportSettings ReportSettings { get; set; }
        public bool ShowTimeParams { get; set; } = true;
        public DurationFormat DurationFormat { get; set; } = DurationFormat.Hours;

        private WatchReport m_report;

        /// <summary>
        /// Later reads return the same instance, so every AddGrid and AddFe call feeds one report.
        /// </summary>
        public WatchReport Report => m_report ?? (m_report = CreateReportTemplate());

        /// <summary>
        /// Настройка отчета, добавление табличных данных
        /// </summary>
        /// <param name="g">Грид</param>
        /// <param name="ignoreHiddenColumns">игнорировать скрытые колонки</param>
        public void AddGrid(GALVETIX.Grid.WPF.XGridControl g, int? rowsLimit = null, string customTitle = null, bool showPages = true, string pageFormat = null, bool pageBreakBefore = false, bool ignoreHiddenColumns = false)
        {                      
            // Holds one GridReportColumnBand for each run of adjacent columns that share a band.
            List<GridReportColumnBand> columns = new List<GridReportColumnBand>();

            // колонки, которые можно показывать в отчете
            var vcolumns = ((GridControl)(g)).Columns.OfType<GridColumn>().Where(c => (c.AllowPrinting)).ToList();

            // колонки в относительные ширины 
            var rcolumns = new Dictionary<GridColumn, double>();
            // Each column's weight comes from the first available source: the rendered header
            // width, then the declared Width, then the measured header text, then a fixed 100.
            // These numbers are only relative weights. When ignoreHiddenColumns is false, hidden
            // printable columns still take a share.
            foreach (GridColumn c in vcolumns)
            {
                // для скрытых колонок сохраняется ширина без учета AutoWidth
                if (ignoreHiddenColumns && !c.Visible) continue;

                if (!double.IsNaN(c.ActualHeaderWidth))
                {
                    rcolumns[c] = c.ActualHeaderWidth;
                }
                else
                {
                    var width = c.Width;

                    if (!double.IsNaN(width.Value))
                    {
                        rcolumns[c] = c.Width.Value;
                        continue;
                    }

                    if (!string.IsNullOrWhiteSpace(c.Header?.ToString()))
                    {
                        var label = new TextBlock
                        {
                            Text = c.Header.ToString()
                        };

                        // Measuring against an infinite size gives the natural single-line width
                        // of the header text. Arrange is needed so that ActualWidth holds that
                        // width.
                        label.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
                        label.Arrange(new Rect(label.DesiredSize));

                        rcolumns[c] = label.ActualWidth;
                    }
                    else
                    {
                        rcolumns[c] = 100;
                    }
                }
            }

            // The total turns the weights into percentages below.
            var rwidth = rcolumns.Sum(x => x.Value);

            // группировка колонок
            GridColumn pc = null;
            foreach (GridColumn c in vcolumns)
            {
                // для скрытых колонок сохраняется ширина без учета AutoWidth
                if (ignoreHiddenColumns && !c.Visible) continue;

                XRTableCell cell = new XRTableCell();
                cell.Text = c.Header?.ToString();
                // For example, two columns weighing 150 and 50 sum to 200 and get widths 75 and
                // 25, so the cell widths add up to 100 whatever units the weights came in.
                cell.WidthF = (float)((rcolumns[c] * 100) / rwidth);
                cell.Multiline = true;

                    // priority: Binding
                    if ((c.Binding as Binding) != null)
                    {
                        var b = c.Binding as Binding;

                        var field = b.Path.Path;

                        // Grid bindings reach the row through "RowData.Row.", and the prefix is
                        // removed so the field matches a data member. For example,
                        // "RowData.Row.Name" becomes the expression "[Name]".
                        if (field.StartsWith("RowData.Row."))
                        {
                            field = field.Substring("RowData.Row.".Length);
                        }


                        cell.ExpressionBindings.Add(new ExpressionBinding("Text", $"[{field}]"));

                    //при печати bindings колонок типа даты и продолжительности не работают
                    //bindings для них нужно смапить вручную - конвертация в соотв. способ отображения даты и продолжительности в отчете
                        var converter = b.Converter;

                        // Columns tagged PrintDuration get a DurationConverter in place of the
                        // binding's converter, and take the builder's DurationFormat as the
                        // parameter.
                        if(c.Tag?.ToString()== "PrintDuration")
                        {
                            converter = new Converters.Reports.DurationConverter();
                        }
                        

                    // A converter whose type name ends in DisplayMemberBindingConverter gets no
                    // print handler, so the cell keeps only the expression binding for its text.
                    if (converter != null && !converter.GetType().Name.EndsWith("DisplayMemberBindingConverter"))
                    {
                    // остальные типы конвертеров выполняем в рантайме
                    var converter1 = converter;
                        // The parameter, culture, field and converter are captured as locals so
                        // each cell's handler keeps its own column's values.
                        object converterArgument = b.ConverterParameter;

                        if (c.Tag?.ToString() == "PrintDuration")
                            {
                                converterArgument = DurationFormat;
                            }

                            var converterCulture = b.ConverterCulture;

                            // Runs for each printed row and overwrites the text produced by the
                            // expression binding with the converter's output.
                            cell.BeforePrint += new PrintEventHandler((xs, xe) =>
                            {
                                var cell1 = (XRTableCell)xs;

                                var key = "RowData.Row";
                                object value;

                                // A path of exactly "RowData.Row" has no trailing dot, so it was
                                // not shortened. It stands for the whole row, and the converter
                                // receives the current row object rather than a single column
                                // value.
                                if (string.Equals(field, key))
                                {
                                    value = cell1.Report.GetCurrentRow();
                                }
                                else
                                {
                                    value = cell1.Report.GetCurrentColumnValue(field);
                                }

                                var text = converter1.Convert(value, typeof(string), converterArgument, converterCulture);

                                // Null, UnsetValue and DoNothing all print as an empty cell rather
                                // than as the text of those objects.
                                if (text == null || text == DependencyProperty.UnsetValue || text == Binding.DoNothing)
                                {
                                    cell1.Value = cell1.Text = "";
                                    return;
                                }

                                cell1.Value = cell1.Text = text.ToString();
                            });
                    }

                    }
                    else
                    {
                        // Columns without a Binding are bound by FieldName.
                        cell.ExpressionBindings.Add(new ExpressionBinding("Text", $"[{c.FieldName}]"));
                    }

                // A column joins the previous group only when it has a band and that band equals
                // the band of the column processed just before it. Two columns of the same band
                // separated by another column yield two groups. Columns without a band each start
                // their own group with no header.
                if (columns.Count > 0 && c.ParentBand != null && c.ParentBand == pc?.ParentBand)
                    {
                         columns[columns.Count - 1].Columns.Add(cell);
                    }
                    else
                    {
                         columns.Add(
                                 new GridReportColumnBand()
                             {
                                 Header = c.ParentBand?.Header?.ToString(),
                                 Columns = { cell }
                            });
                    }
                    // Tracks the last column that produced a cell, so hidden columns skipped above
                    // do not break a run.
                    pc = c;
            }

            IList rows = g.VisibleItems;
            // Keeps the first rowsLimit items. For example, a limit of 3 on 10 visible rows gives
            // 3, and a limit of 0 gives an empty table. Without a limit, all visible items are
            // passed, and a null list is passed as it is.
            if (rowsLimit.HasValue && rows != null)
            {
                var limitedRows = new List<object>();
                for (var i = 0; i < rowsLimit.Value && i < rows.Count; i++)
                {
                    limitedRows.Add(rows[i]);
                }
                rows = limitedRows;
            }

            // If this is the first call, reading Report here creates the report with its header.
            Report.CreateTableReport(columns, rows, customTitle, showPages, pageFormat, pageBreakBefore);
        }
        /// <summary>
        /// Настройка отчета, добавление отображений
        /// </summary>
        /// <param name="elements">Отображения</param>
        public void AddFe(bool scaleY = true, string customTitle = null, bool showPages = true, string pageFormat = null, bool pageBreakBefore = false, params FrameworkElement[] elements)
        {
            // elements must hold at least one element. The first element alone sets the bitmap
            // size, the rest are drawn onto the same surface with later ones over earlier ones,
            // and anything outside the first element's bounds is cropped.
            var firstElement = elements[0];
            var dpi = VisualTreeHelper.GetDpi(firstElement);
            var dpiScale = new DpiScale(300, 300);

            // Converts device-independent units (1/96 inch) to pixels at 300 DPI. For example, an
            // element 480 wide becomes 1500 pixels.
            var bitmapSurface = new RenderTargetBitmap(
                                (int)(firstElement.ActualWidth / 96 * dpiScale.DpiScaleX),
                                (int)(firstElement.ActualHeight / 96 * dpiScale.DpiScaleY),
                                dpiScale.DpiScaleX,
                                dpiScale.DpiScaleY,
                                PixelFormats.Pbgra32);

            foreach (var element in elements)
            {
                bitmapSurface.Render(element);
            }

            var pngBitmapEncoder = new PngBitmapEncoder();
            pngBitmapEncoder.Frames.Add(BitmapFrame.Create(bitmapSurface));

            // The report keeps the image past this block, so it gets a copy that does not need the
            // stream.
            using (var ms = new MemoryStream())
            {
                pngBitmapEncoder.Save(ms);
                using (var src = System.Drawing.Image.FromStream(ms))
                {
                    var img = new System.Drawing.Bitmap(src);
                    img.SetResolution(src.HorizontalResolution, src.VerticalResolution);
                    // scaleY is handed to the report together with the image.
                    Report.CreateChartReport(img, customTitle, showPages, pageFormat, scaleY, pageBreakBefore);
                }
            }
        }

        private WatchReport CreateReportTemplate()
        {
            string timeParams = string.Empty;
            // With a null Filter, or with ShowTimeParams turned off, the header carries no time
            // range.
            if (ShowTimeParams && Filter != null)
            {
                var timeParam = Filter.TimeParams;
                // A preset supplies its own range, and otherwise the explicit date range is used.
                // The text reads "from Begin to End", using the localized words in lower case and
                // the default formatting of Begin and End.
                Period range = timeParam.Type == TimeParamsType.Presets
                    ? timeParam.Preset.Range
                    : timeParam.DateRange.Range;
                timeParams = $"{GALVETIX.Watch.UI.WPF.Properties.Resources.Instance.txt_From.ToLower()} {range.Begin} {GALVETIX.Watch.UI.WPF.Properties.Resources.Instance.txt_To.ToLower()} {range.End}";
            }

            string channelParams = string.Empty;
            if (ShowObjects)
            {
                // An explicit Channels string takes precedence over the filter. Otherwise a
                // channel is named only when the structure condition is enabled and selects
                // exactly one key, so several keys leave the text blank.
                if(!string.IsNullOrWhiteSpace(Channels))
                {
                    // The trailing spaces separate this part from the next header part.
                    channelParams = Resources.Instance.Filtering_Channels + ": " + Channels + "        ";
                }
                else
                {
                    var structModel = Filter.GetStructureModel();

                    if(structModel.IsEnabled)
                    {
                        var watchKeys = structModel.WatchKeys;
                        if (watchKeys.Count() == 1)
                        {
                            channelParams = $"{Resources.Instance.Filtering_Channels}: {watchKeys.First()}" + "        ";
                        }
                    }
                }
            }

            string subscribersSource = string.Empty;
            if (ShowSubscribersSource)
            {
                // The source text gets its trailing spacing even when SubscriberCondition returns
                // an empty string.
                subscribersSource += SubscriberCondition(Filter.SubscribersSourceParams, Resources.Instance.Filtering_SubscribersSource) + "     ";
            }

            string subscribersTarget = string.Empty;
            if (ShowSubscribersTarget)
            {
                subscribersTarget += SubscriberCondition(Filter.SubscribersTargetParams, Resources.Instance.Filtering_SubscribersTarget);
            }

            return new WatchReport
            {
                Title = Title,
                PageFormat = Resources.Instance.Report_PageNumberFormat,
                TimeParams = timeParams,
                ChannelParams = channelParams,
                SendersParams = subscribersSource,
                RecipientsParams = subscribersTarget,
                Settings = this.ReportSettings
            };
        }

        /// <summary>
        /// Renders at 96 DPI at the element's RenderSize. Drawing through a VisualBrush into a
        /// rectangle at the origin captures the element regardless of where it sits within its
        /// parent.
        /// </summary>
        private RenderTargetBitmap RenderVisual(UIElement chart)
        {
            var bitmap = new RenderTargetBitmap((int)chart.RenderSize.Width, (int)chart.RenderSize.Height, 96d, 96d, PixelFormats.Pbgra32);

            var dv = new VisualBrush(chart);
            var drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawRectangle(dv, null, new Rect(new System.Windows.Point(0, 0), new System.Windows.Point(chart.RenderSize.Width, chart.RenderSize.Height)));
            }

            bitmap.Render(drawingVisual);

            return bitmap;
        }

        private string SubscriberCondition(GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers.SubscribersParams sub, string field)
        {
            // Produces "Label: a, b" for single subscribers, "Label: 1-5, 10-20" for ranges and
            // "Label: mask" for a mask. Any other type yields an empty string.
            if (sub.Type == GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers.SubscriberType.Single)
            {
                return field + ": " + string.Join(", ", sub.Singles);
            }
            else if (sub.Type == GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers.SubscriberType.Range)
            {
                return field + ": " + string.Join(", ", sub.Ranges.Select(z => $"{z.From}-{z.To}"));
            }
            else if (sub.Type == GALVETIX.Watch.Objects.Filter.Conditions.Models.Subscribers.SubscriberType.Mask)
            {
                return field + ": " + sub.Mask;
            }
            return string.Empty;
        }
    }
}
