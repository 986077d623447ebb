/*
 * Builds printable DevExpress reports from sections. Each call to CreateTableReport or
 * CreateChartReport appends one section: a data table or a scaled chart image, under a header that
 * repeats on every page and shows the title, timestamp, page number and filter parameters. The
 * constructor sets a static font family shared by all instances and applies it to the designer
 * bands. It also subscribes to page-setting events, whose handler copies paper, orientation and
 * margins back into the report and its Settings and then regenerates the document. Each section
 * builds its own nested Header, which lays itself out from the report's current PageWidth and
 * Margins, so Title and the parameter strings are read at the moment of the call. The Header fits
 * its filter labels into the panel width through LayoutElement, and SetFont reaches every nested
 * control through GetAllControls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using GALVETIX.Common.WPF.Framework.UiResourceLoader;
using System.Linq;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Drawing;
using DevExpress.XtraReports.UI;
using GALVETIX.Watch.Reports.Properties;

namespace GALVETIX.Watch.Reports
{
    public class WatchReport : XtraReport
    {
        /// <summary>
        /// Заголовок отчета
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Расширенные параметры
        /// </summary>
        public string TimeParams { get; set; }

        /// <summary>
        /// Расширенные параметры
        /// </summary>
        public string ChannelParams { get; set; }

        /// <summary>
        /// Расширенные параметры
        /// </summary>
        public string SendersParams { get; set; }

        /// <summary>
        /// Расширенные параметры
        /// </summary>
        public string RecipientsParams { get; set; }

        /// <summary>
        /// Настройки страницы отчета
        /// </summary>
        public WatchReportSettings Settings
        {
            get
            {
                return m_settings;
            }
            set
            {
                m_settings = value;
                // A null value is stored but leaves the current paper kind and orientation
                // unchanged; a non-null one applies both to the report at once.
                if (m_settings != null)
                {
                    PaperKind = m_settings.PaperKind;
                    Landscape = m_settings.IsLandscape;
                }

            }
        }

        /// <summary>
        /// Показ номера страниц
        /// </summary>
        public bool ShowPages { get; set; }

        /// <summary>
        /// Форматирование строки для номера страницы
        /// </summary>
        public string PageFormat { get; set; }

        /// <summary>
        /// The page-settings handler writes paper kind and orientation back into the object held
        /// here, changing it in place without going through the setter.
        /// </summary>
        private WatchReportSettings m_settings;

        /// <summary>
        /// Семейство шрифтов
        /// </summary>
        private static FontFamily m_font;

        private IContainer components;
        private TopMarginBand TopMargin;
        private BottomMarginBand BottomMargin;
        private DetailBand Detail;
        /// <summary>
        /// Its height is subtracted when the chart image's printable height is computed in
        /// CreateChartReport.
        /// </summary>
        private PageFooterBand PageFooter;
        private XRPictureBox xrWatchLogo;
        private XRPictureBox xrPrinorenLogo;

        public WatchReport()
        {
            // The font family is static, so every new instance replaces it for all reports. Times
            // New Roman is used when the resource is null or has no families.
            if (UiResourceLoader.WinFormsOpenSans != null && UiResourceLoader.WinFormsOpenSans.Families.Any())
            {
                m_font = UiResourceLoader.WinFormsOpenSans.Families[0];
            }
            else
            {
                m_font = new FontFamily("Times New Roman");
            }
            
            // Both events share one handler, so a change of paper or of margins alike triggers a
            // full CreateDocument.
            PrintingSystem.PageSettingsChanged += PrintingSystem_PageSettingsChanged;
            PrintingSystem.AfterMarginsChange += PrintingSystem_PageSettingsChanged;
            InitializeComponent();
            // InitializeComponent sets zero margins, and these are then replaced by the printer's
            // minimum margins. The table and chart layouts subtract these margins from PageWidth.
            var minMargins = PageSettingsHelper.GetMinMargins(PageSettingsHelper.Instance.DefaultSettings);
            Margins = minMargins;
            // With no size given, SetFont multiplies each control's current size by 0.75, so a
            // 10-unit font becomes 7.5 pt.
            foreach (var band in Bands)
            {
                SetFont(band);
            }
        }

        /// <summary>
        /// The columns of all bands are flattened into one row, and each column's WidthF is read as
        /// a percentage of the width left after per-cell padding. The cells of the data row are the
        /// caller's own column cells, which are resized and given padding here.
        /// </summary>
        public void CreateTableReport(IList<GridReportColumnBand> bands, object dataSource,
            string customTitle = null, bool showPages = true, string pageFormat = null, bool pageBreakBefore = false)
        {
            var xrCells = bands.SelectMany(b => b.Columns).ToList();
            // Each column counts once no matter which band it belongs to; the band grouping only
            // affects the optional upper header row.
            var columnsCount = xrCells.Count;
            var leftRightMargin = 20;
            var cellMargin = 10;
            var cellPadding = 10;
            var cellUpDownPadding = 7;
            var cellLeftRightPadding = 7;
            // The four spacing values are combined into one pixel padding that is shared by every
            // header and data cell.
            var cellPaddingInfo = new PaddingInfo(cellMargin, cellPadding, cellUpDownPadding, cellLeftRightPadding, GraphicsUnit.Pixel);
            // With zero margins and PageWidth 850, tableWidth = 850 - 40 = 810. With 5 columns,
            // cellsWidth = 810 - 5 * 20 = 710, and a column with WidthF 20 gets 20 * 710 * 0.01 +
            // 20 = 162.
            var tableWidth = PageWidth - Margins.Left - Margins.Right - 2 * leftRightMargin;
            var cellsWidth = tableWidth - columnsCount * (cellMargin + cellPadding);
            var header = new XRTable
            {
                Borders = BorderSide.All,
                BackColor = Color.FromArgb(243, 243, 243),
                WidthF = tableWidth,
                AnchorHorizontal = HorizontalAnchorStyles.Both
            };

            header.BeginInit();
            var headerRow = new XRTableRow();

            var table = new XRTable
            {
                LocationF = new PointF(leftRightMargin, 0),
                Borders = BorderSide.Bottom | BorderSide.Left | BorderSide.Right,
                WidthF = tableWidth,
                AnchorHorizontal = HorizontalAnchorStyles.Both
            };
            table.BeginInit();
            var tableRow = new XRTableRow();


            // The header cell gets its width first, and the data cell copies it so the two tables
            // line up column by column. A column whose WidthF is NaN is treated as 9 percent.
            for (var i = 0; i < columnsCount; i++)
            {
                var headerCell = new XRTableCell
                {
                    Padding = cellPaddingInfo,
                    WidthF = ((double.IsNaN(xrCells[i].WidthF) ? 9 : xrCells[i].WidthF) * cellsWidth) * 0.01f + cellMargin + cellPadding,
                    TextAlignment = TextAlignment.MiddleCenter,
                    Text = xrCells[i].Text
                }; 
                var tableCell = xrCells[i];
                // This overwrites the caller's column width, which is why the band widths summed
                // later are already in final units.
                tableCell.WidthF = headerCell.WidthF;
                tableCell.Padding = cellPaddingInfo;
                headerRow.Cells.Add(headerCell);
                tableRow.Cells.Add(tableCell);
            }

            // The band row is added only when some band groups more than one column; otherwise the
            // header has just the column row.
            if (bands.Any(b => b.Columns.Count > 1))
            {
                var headerBandRow = new XRTableRow();
                foreach (var band in bands)
                {
                    var cell = new XRTableCell
                    {
                        Text = band.Header,
                        TextAlignment = TextAlignment.MiddleCenter,
                        Padding = cellPaddingInfo,
                        WidthF = band.Columns.Sum(c => c.WidthF)
                    };
                    if ((band.Columns.Count == 1) && band.Header == band.Columns[0].Text)
                    {
                        // Если заголовок band'а совпадает с заголовком единственной его колонки, то делаем
                        // заголовок колонки невидимым, а к заголовку band'а делаем объединение
                        cell.RowSpan = 2;
                    }

                    headerBandRow.Cells.Add(cell);
                }

                // It is added before the column row, so band captions sit above their columns.
                header.Rows.Add(headerBandRow);
            }
            header.Rows.Add(headerRow);

            // Шрифт для заголовка таблицы
            SetFont(header, 13);

            // AdjustSize runs between BeginInit and EndInit, after the rows and fonts are set, so
            // the height reflects the final content.
            header.AdjustSize();
            header.EndInit();

            table.Rows.Add(tableRow);
            SetFont(table);
            table.AdjustSize();
            table.EndInit();

            // RepeatEveryPage repeats the title panel and column header at the top of each page of
            // this section.
            var pageHeader = new GroupHeaderBand
            {
                RepeatEveryPage = true
            };

            var headerControls = new Header();
            headerControls.InitFromData(PrintingSystem, PageWidth, Margins, customTitle ?? Title, TimeParams, ChannelParams, SendersParams, RecipientsParams, showPages, pageFormat);
            // The column header table starts 10 units below the lowest edge of the header panels,
            // which is the title panel height plus the filter panel height.
            header.LocationF = new PointF(leftRightMargin, headerControls.GetBottomF() + 10);
            pageHeader.Controls.AddRange(headerControls.GetControls());
            pageHeader.Controls.Add(header);
            pageHeader.HeightF = header.HeightF;
            // With pageBreakBefore set, this section starts on a new page instead of following the
            // previous one.
            if (pageBreakBefore)
            {
                pageHeader.PageBreak = PageBreak.BeforeBand;
            }

            // The detail band holds the single data row, and the DetailReportBand repeats it for
            // each record of dataSource.
            var data = new DetailBand();
            data.Controls.Add(table);
            data.HeightF = table.HeightF;
            
            // Every call appends a new DetailReportBand, so repeated calls stack sections one
            // after another in the same report.
            DetailReportBand detailReport = new DetailReportBand();
            detailReport.DataSource = dataSource;
            detailReport.Bands.Add(pageHeader);
            detailReport.Bands.Add(data);
            this.Bands.Add(detailReport);
        }

        /// <summary>
        /// The image gets its own repeating header. Its final size is set in BeforePrint, from the
        /// page geometry at that time.
        /// </summary>
        public void CreateChartReport(Image pic, string customTitle = null, bool showPages = true, string pageFormat = null, bool scaleY = true, bool pageBreakBefore = false)
        {
            // The padding of 20 serves as the picture's padding and its top offset, and it is
            // subtracted twice from the usable width and height.
            var padding = 20;

            var pageHeader = new GroupHeaderBand
            {
                RepeatEveryPage = true
            };

            var headerControls = new Header();
            headerControls.InitFromData(PrintingSystem, PageWidth, Margins, customTitle ?? Title, TimeParams, ChannelParams, SendersParams, RecipientsParams, showPages, pageFormat);
            pageHeader.Controls.AddRange(headerControls.GetControls());
            
            // The initial size is the image's own pixel size; BeforePrint replaces it.
            var xrPic = new XRPictureBox
            {
                AnchorHorizontal = HorizontalAnchorStyles.Both,
                AnchorVertical = VerticalAnchorStyles.Both,
                Padding = padding,
                LocationF = new PointF(0, padding),
                HeightF = pic.Height,
                WidthF = pic.Width,
                ImageSource = new ImageSource(pic),
                Sizing = ImageSizeMode.ZoomImage,
                ImageAlignment = ImageAlignment.MiddleCenter
            };

            // ВАЖНО!
            // Перед печатью подгоняем размер под доступный размер
            // Если делать это ДО печати, то LocationF печатается не там где надо, т.к. он считается не по отношению к Band, а относительно страницы
            xrPic.BeforePrint += (sender, args) =>
            {
                var pictureBox = (XRPictureBox) sender;
                // This is the page width minus the margins and the padding on both sides. The
                // header bottom and PageFooter height are read at print time, so later margin
                // changes are taken into account.
                var usefulWidth = PageWidth - Margins.Left - Margins.Right - 2 * padding;
                var defaultUsefulHeight =
                    PageHeight
                    - headerControls.GetBottomF()
                    - PageFooter.HeightF
                    - Margins.Top - Margins.Bottom
                    - 2 * padding;

                // With scaleY false, a 1000×500 image and usefulWidth 800 give a height of 500 *
                // 800 / 1000 = 400, which keeps the 2:1 ratio.
                pictureBox.HeightF = scaleY
                    // Если scaleY, то картинка будет тянуть по высоте, так что делаем по usefulHeight
                    ? defaultUsefulHeight
                    // В противном случае сохраняем пропорции на основе usefulWidth
                    : pic.Height * (float)usefulWidth / pic.Width;
                
                // The width always fills the usable width; ZoomImage then fits the image inside
                // the box without distorting it.
                pictureBox.WidthF = usefulWidth;
                pictureBox.Sizing = ImageSizeMode.ZoomImage; 
            };

            var data = new DetailBand();
            data.Controls.Add(xrPic);
            
            if (pageBreakBefore)
            {
                pageHeader.PageBreak = PageBreak.BeforeBand;
            }

            var detailReport = new DetailReportBand();
            detailReport.Bands.Add(pageHeader);
            detailReport.Bands.Add(data);
            Bands.Add(detailReport);
        }

        /// <summary>
        /// Paper kind, orientation and margins are copied from the printing system into the report
        /// and into Settings when it is present. CreateDocument then regenerates the preview with
        /// them.
        /// </summary>
        private void PrintingSystem_PageSettingsChanged(object sender, EventArgs e)
        {
            var pss = (PrintingSystemBase)sender;
            this.PaperKind = pss.PageSettings.PaperKind;
            this.Landscape = pss.PageSettings.Landscape;
            this.Margins = pss.PageSettings.Margins;
            if (Settings != null)
            {
                Settings.PaperKind = PaperKind;
                Settings.IsLandscape = Landscape;
            }

            // Regenerating here makes BeforePrint handlers such as the chart's run again against
            // the new page size.
            CreateDocument();
        }
        
        /// <summary>
        /// Устанавливает шрифт в pt и заменяет начертание для указанного и всех дочерних контролов
        /// </summary>
        internal static void SetFont(XRControl control, float? fontSize = null, FontStyle? fontStyle = null)
        {
            // The walk covers the control and all its descendants. A given size is scaled by 0.75
            // into points, so 13 becomes 9.75 pt and 21 becomes 15.75 pt; without a size, each
            // control's current size is scaled instead. UseFont is turned off so this font wins
            // over any assigned style.
            foreach (var current in GetAllControls(control))
            {
                current.Font = new Font(m_font, fontSize * 0.75f ?? current.Font.Size * 0.75f, fontStyle ?? current.Font.Style, GraphicsUnit.Point);
                current.StylePriority.UseFont = false;
            }
        }

        /// <summary>
        /// Holds two panels. The title panel has the title, timestamp and page info; the filter
        /// panel has the time label and a panel of three parameter labels. The constructor gives
        /// them design-time positions and sizes, and InitFromData re-places them for the actual
        /// page width.
        /// </summary>
        private class Header
        {
            public XRLabel LbTimeParams;
            public XRPanel PnlParams;
            public XRLabel XrTitle;
            public XRPanel PnlFilter;
            public XRPanel XrTitlePanel;
            private XRLabel m_lbChannels;
            private XRLabel m_lbSenders;
            private XRLabel m_lbRecipients;
            private XRPageInfo m_xrTimestamp;
            private XRPageInfo m_xrPage;


            /// <summary>
            /// The positions and sizes set here are design values only; InitFromData overrides the
            /// ones that depend on width.
            /// </summary>
            public Header()
            {
                m_lbRecipients = new XRLabel();
                SetFont(m_lbRecipients, 13);
                m_lbRecipients.LocationFloat = new DevExpress.Utils.PointFloat(282.2917f, 0F);
                m_lbRecipients.Name = "lbRecipients";
                m_lbRecipients.StylePriority.UseFont = false;
                m_lbRecipients.TextTrimming = StringTrimming.EllipsisCharacter;
                m_lbRecipients.WordWrap = false;

                m_lbSenders = new XRLabel();
                SetFont(m_lbSenders, 13);
                m_lbSenders.LocationFloat = new DevExpress.Utils.PointFloat(151.0417F, 0F);
                m_lbSenders.StylePriority.UseFont = false;
                m_lbSenders.TextTrimming = StringTrimming.EllipsisCharacter;
                m_lbSenders.WordWrap = false;

                m_lbChannels = new XRLabel();
                SetFont(m_lbChannels, 13);
                m_lbChannels.LocationFloat = new DevExpress.Utils.PointFloat(0F, 0F);
                m_lbChannels.TextTrimming = StringTrimming.EllipsisCharacter;
                m_lbChannels.WordWrap = false;

                m_xrPage = new XRPageInfo();
                m_xrPage.AnchorHorizontal = HorizontalAnchorStyles.Right;
                m_xrPage.BorderColor = Color.Black;
                m_xrPage.BorderWidth = 0F;
                SetFont(m_xrPage, 13);
                m_xrPage.SizeF = new SizeF(216.6667F, 21.875F);
                m_xrPage.StylePriority.UseFont = false;
                m_xrPage.TextAlignment = TextAlignment.MiddleRight;
                // The page number format comes from resources unless InitFromData receives a
                // non-blank pageFormat.
                m_xrPage.TextFormatString = Reports.Properties.Resources.txtPageNfromM;

                m_xrTimestamp = new XRPageInfo();
                m_xrTimestamp.AnchorHorizontal = HorizontalAnchorStyles.Right;
                SetFont(m_xrTimestamp, 13);
                m_xrTimestamp.PageInfo = PageInfo.DateTime;
                m_xrTimestamp.SizeF = new SizeF(216.6667F, 21.875F);
                m_xrTimestamp.StylePriority.UseFont = false;
                m_xrTimestamp.TextAlignment = TextAlignment.MiddleRight;
                m_xrTimestamp.TextFormatString = "{0:dd.MM.yyyy HH:mm:ss}";

                XrTitle = new XRLabel();
                XrTitle.AnchorHorizontal = HorizontalAnchorStyles.Both;

                SetFont(XrTitle, 21, FontStyle.Bold);
                XrTitle.ForeColor = Color.FromArgb(53, 112, 242);
                XrTitle.Multiline = true;
                XrTitle.Name = "xrTitle";
                XrTitle.SizeF = new SizeF(600F, 39.58333F);
                XrTitle.StylePriority.UseFont = false;
                XrTitle.StylePriority.UseForeColor = false;
                XrTitle.StylePriority.UsePadding = false;
                XrTitle.StylePriority.UseTextAlignment = false;
                // The placeholder texts here and on the time label are always replaced in
                // InitFromData.
                XrTitle.Text = "Title";
                XrTitle.TextAlignment = TextAlignment.MiddleLeft;
                
                LbTimeParams = new XRLabel();
                LbTimeParams.AutoWidth = true;
                SetFont(LbTimeParams, 13);
                LbTimeParams.LocationFloat = new DevExpress.Utils.PointFloat(8.333333F, 6.25F);
                LbTimeParams.Name = "LbTimeParams";
                LbTimeParams.Padding = new PaddingInfo(2, 2, 0, 0, 100F);
                LbTimeParams.SizeF = new Size(100, 23);
                LbTimeParams.StylePriority.UseFont = false;
                LbTimeParams.Text = "lbTime gggg";
                LbTimeParams.WordWrap = false;
                
                PnlParams = new XRPanel();
                PnlParams.AnchorHorizontal = HorizontalAnchorStyles.Both;
                // The design X positions 0, 151 and 282 set the left-to-right order that
                // LayoutPnlParams keeps when it re-places the labels.
                PnlParams.Controls.AddRange(new XRControl[]{m_lbChannels, m_lbSenders, m_lbRecipients});
                PnlParams.LocationFloat = new DevExpress.Utils.PointFloat(8.333333F, 29.25F);
                PnlParams.Name = "pnlParams";
                PnlParams.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
                PnlParams.SizeF = new SizeF(822.9167F, 23F);
                PnlParams.StylePriority.UsePadding = false;
                
                PnlFilter = new XRPanel();
                PnlFilter.AnchorHorizontal = HorizontalAnchorStyles.Both;
                PnlFilter.BackColor = Color.FromArgb(243, 243, 243);
                PnlFilter.Controls.AddRange(new XRControl[]{PnlParams, LbTimeParams});
                PnlFilter.LocationFloat = new DevExpress.Utils.PointFloat(0F, 57.29167F);
                PnlFilter.Name = "pnlFilter";
                PnlFilter.Padding = new PaddingInfo(0, 0, 0, 0, 100F);
                PnlFilter.SizeF = new SizeF(850F, 92.70833F);

                XrTitlePanel = new XRPanel();
                XrTitlePanel.AnchorHorizontal = HorizontalAnchorStyles.Both;
                XrTitlePanel.BackColor = Color.FromArgb(225, 225, 225);
                XrTitlePanel.Controls.AddRange(new XRControl[] { XrTitle, m_xrTimestamp, m_xrPage });
            }

            /// <summary>
            /// Достаточно ненадежное устройство, тк ширину приходится задавать вручную
            /// </summary>
            public void InitFromData(PrintingSystemBase printingSystemBase, int pageWidth, Margins margins, string title, string timeParams, string channelParams,  string sendersParams, string recipientsParams, bool showPages, string pageFormat)
            {
                // Fills in texts, then positions everything inside the page width minus margins,
                // and finally shrinks the filter panel to its visible content.
                XrTitle.Text = title;
                LbTimeParams.Text = timeParams;
                m_xrPage.Visible = showPages;
                // A blank or null pageFormat keeps the format from resources.
                if (!string.IsNullOrWhiteSpace(pageFormat))
                {
                    m_xrPage.TextFormatString = pageFormat;
                }

                m_lbChannels.Text = channelParams;
                m_lbSenders.Text = sendersParams;
                m_lbRecipients.Text = recipientsParams;

                var width = pageWidth - margins.Left - margins.Right;
                XrTitlePanel.LocationFloat = new DevExpress.Utils.PointFloat(0, 0);
                XrTitlePanel.WidthF = width;
                XrTitlePanel.HeightF = 80;
                XrTitle.LocationFloat = new DevExpress.Utils.PointFloat(20, 19);
                // Timestamp and page info are right-aligned with a 20-unit inset, one above the
                // other inside the 80-unit title panel.
                m_xrTimestamp.Location = new Point((int)XrTitlePanel.WidthF - m_xrTimestamp.Size.Width - 20, 18);
                m_xrPage.Location = new Point((int)XrTitlePanel.WidthF - m_xrPage.Size.Width - 20, 40);
                // The title is narrowed to leave room for the wider of the two info fields. When
                // they are equal, the page info width is used.
                if (m_xrTimestamp.WidthF > m_xrPage.WidthF)
                {
                    XrTitle.WidthF = width - XrTitle.LocationF.X - 20 - m_xrTimestamp.WidthF;
                }
                else
                {
                    XrTitle.WidthF = width - XrTitle.LocationF.X - 20 - m_xrPage.WidthF;
                }

                // The filter panel starts directly below the title panel, at Y = 80.
                PnlFilter.LocationF = new PointF(0, XrTitlePanel.LocationF.Y + XrTitlePanel.HeightF);
                PnlFilter.WidthF = width;

                // An empty time string hides its label, and the parameter panel then moves up to Y
                // = 15. Otherwise the panel goes 10 units below the label, at 15 + 23 + 10 = 48
                // with the design height.
                if (string.IsNullOrEmpty(timeParams))
                {
                    LbTimeParams.Visible = false;
                }
                else
                {
                    LbTimeParams.LocationF = new Point(20, 15);
                    LbTimeParams.WidthF = width - 40;
                }
                PnlParams.LocationF = new Point(20, LbTimeParams.Visible ? (int)LbTimeParams.LocationF.Y + (int)LbTimeParams.HeightF + 10 : 15);
                PnlParams.WidthF = width - 40;
                // The labels are measured and laid out only when at least one parameter is
                // non-blank; otherwise the whole parameter panel is hidden and ignored by
                // AutoSizeHeight.
                if (!string.IsNullOrWhiteSpace(channelParams) || !string.IsNullOrWhiteSpace(sendersParams) || !string.IsNullOrWhiteSpace(recipientsParams))
                {
                    LayoutPnlParams(printingSystemBase, width - PnlParams.Location.X);
                }
                else
                {
                    PnlParams.Visible = false;
                }

                // Чтобы все нормально обновилось, а не было огромным
                AutoSizeHeight(PnlFilter, 15);
            }

            public XRControl[] GetControls() => new XRControl[] { PnlFilter, XrTitlePanel };

            /// <summary>
            /// Returns the lowest bottom edge of the two panels, which is 80 plus the filter
            /// panel's auto-sized height.
            /// </summary>
            public float GetBottomF() => GetControls().Select(x => x.LocationF.Y + x.HeightF).Max();

            /// <summary>
            /// Отвечает за то, чтобы группы фильтров каналов, получателей и тд. не заходили за pnlFilter
            /// </summary>
            private void LayoutPnlParams(PrintingSystemBase printingSystemBase, int width)
            {
                const int defaultMargin = 15; // Расположенные рядом группы фильтров, будут разделены этим расстоянием

                var elements = new List<LayoutElement>();
                foreach (var xrLabel in PnlParams.Controls.OfType<XRLabel>())
                {
                    xrLabel.StylePriority.UseFont = false;
                    // Measuring with the printing system's graphics gives the label text's
                    // rendered size; the height is applied directly and the width is kept for the
                    // fitting loop.
                    var graphics = printingSystemBase.Graph.MeasureString(xrLabel.Text, xrLabel.Font);
                    xrLabel.HeightF = graphics.Height;
                    elements.Add(new LayoutElement(xrLabel, graphics.Width, defaultMargin));
                }

                // Sorting by the design X keeps the channels, senders, recipients order whatever
                // order the panel's control collection has.
                elements = elements.OrderBy(x => x.Control.Location.X).ToList();

                if (elements.Any())
                {
                    // The last label needs no trailing gap, so it gets margin 0 and is not counted
                    // in the total.
                    elements.Last().Margin = 0;
                }

                float elementsWidth = elements.Sum(x => x.Width + x.Margin);
                if (elementsWidth > width)
                {
                    // Each pass takes the excess off the widest labels, split evenly, but never
                    // below the next smaller width. For widths 300, 200, 100 with gaps 15, 15 and
                    // a limit of 500: the total is 630, so 300 is cut to 200 (floored), giving
                    // 530. The two 200s then lose 15 each, giving 500, and the loop stops.
                    while (elementsWidth > width) // После уменьшения размера, отображаемой группы фильтров, возможно нужно будет еще уменьшить margin
                    {
                        var dif = elementsWidth - width; // Необходимо уменьшить расположение элементов на dif
                        var maxLength = elements.Max(x => x.Width);
                        var maxLengthItems = elements.Where(x => x.Width == maxLength).ToList();

                        var minLength = elements.Where(x => x.Width < maxLength).Select(x => x.Width)
                            .DefaultIfEmpty(0).Max();
                        foreach (var item in maxLengthItems) // Каждый элемент максимальной длины должен срезать
                        {
                            item.Width -= dif / maxLengthItems.Count;
                            if (item.Width < minLength)
                            {
                                item.Width = minLength;
                            }

                            // A label cut to nothing loses its gap too, so it does not leave empty
                            // space.
                            if (item.Width <= 0)
                            {
                                item.Margin = 0;
                            }
                        }

                        elementsWidth = elements.Sum(x => x.Width + x.Margin);
                    }
                }

                // Each element is placed at the running X, and the next X is returned; width 185
                // with gap 15 starting at 0 gives the next X 200.
                var totalWidth = 0;
                foreach (var layoutElement in elements)
                {
                    totalWidth = layoutElement.UpdateCtrl(totalWidth);
                }
            }
        }

        /// <summary>
        /// Pairs a control with its fitted width and trailing gap while LayoutPnlParams computes
        /// the layout, then writes the result back to the control.
        /// </summary>
        private class LayoutElement
        {
            public XRControl Control;

            public float Width;

            private int m_margin;

            public int Margin
            {
                // An element of exactly zero width reports no gap, so it adds nothing to the
                // summed width.
                get => Width == 0 ? 0 : m_margin;
                set => m_margin = value;
            }

            public LayoutElement(XRControl control, float width, int margin)
            {
                Control = control;
                Width = width;
                Margin = margin;
            }

            /// <summary>
            /// Widths are rounded up to whole units, and so is the returned next X, so neighbouring
            /// labels never overlap.
            /// </summary>
            public int UpdateCtrl(int x)
            {
                Control.Width = (int)Math.Ceiling(Width);
                Control.Location = new Point(x, 0);
                return (int)Math.Ceiling(x + Width + Margin);
            }
        }

        /// <summary>
        /// Sets the height to the lowest bottom edge of the visible children plus bottomMargin.
        /// With no visible children the height becomes 0 and no margin is added. A parameter panel
        /// at Y 48 with 20-unit labels gives 68 + 15 = 83.
        /// </summary>
        private static void AutoSizeHeight(XRControl control, int bottomMargin)
        {
            var height = control.Controls.OfType<XRControl>().Where(x => x.Visible)
                .Select(x => x.Location.Y + x.HeightF).DefaultIfEmpty().Max();

            control.HeightF = height + (height != 0 ? bottomMargin : 0);
        }

        /// <summary>
        /// Walks the tree depth-first with an explicit stack and lazy yield. Each control is
        /// returned after its children are pushed, and siblings come out in reverse collection
        /// order.
        /// </summary>
        private static IEnumerable<XRControl> GetAllControls(XRControl aControl)
        {
            Stack<XRControl> stack = new Stack<XRControl>();
            stack.Push(aControl);
            while (stack.Any())
            {
                XRControl next = stack.Pop();
                foreach (XRControl child in next.Controls)
                    stack.Push(child);
                yield return next;
            }
        }

        /// <summary>
        /// components is disposed only on an explicit dispose; the base class then releases the
        /// report's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the fixed bands and the footer with two logos. The zero margins set here are
        /// replaced by the constructor, and the footer height is used by the chart sizing.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WatchReport));
            TopMargin = new TopMarginBand();
            BottomMargin = new BottomMarginBand();
            Detail = new DetailBand();
            PageFooter = new PageFooterBand();
            xrWatchLogo = new XRPictureBox();
            xrPrinorenLogo = new XRPictureBox();
            ((ISupportInitialize)this).BeginInit();
            // 
            // TopMargin
            // 
            TopMargin.HeightF = 0F;
            TopMargin.Name = "TopMargin";
            // 
            // BottomMargin
            // 
            BottomMargin.HeightF = 0F;
            BottomMargin.Name = "BottomMargin";
            // 
            // Detail
            // 
            Detail.HeightF = 0F;
            Detail.HierarchyPrintOptions.Indent = 20.83333F;
            Detail.Name = "Detail";
            Detail.StylePriority.UsePadding = false;
            // 
            // PageFooter
            // 
            PageFooter.Borders = BorderSide.None;
            PageFooter.Controls.AddRange(new XRControl[] { xrWatchLogo, xrPrinorenLogo });
            PageFooter.HeightF = 70.83334F;
            PageFooter.Name = "PageFooter";
            PageFooter.StylePriority.UseBorders = false;
            // 
            // xrWatchLogo
            // 
            xrWatchLogo.AnchorHorizontal = HorizontalAnchorStyles.Right;
            xrWatchLogo.ImageSource = new ImageSource("img", resources.GetString("xrWatchLogo.ImageSource"));
            xrWatchLogo.LocationFloat = new DevExpress.Utils.PointFloat(748.9583F, 20.83333F);
            xrWatchLogo.Name = "xrWatchLogo";
            xrWatchLogo.SizeF = new SizeF(80.20837F, 29.16667F);
            xrWatchLogo.Sizing = ImageSizeMode.ZoomImage;
            xrWatchLogo.StylePriority.UsePadding = false;
            // 
            // xrPrinorenLogo
            // 
            xrPrinorenLogo.ImageSource = new ImageSource("img", resources.GetString("xrPrinorenLogo.ImageSource"));
            xrPrinorenLogo.LocationFloat = new DevExpress.Utils.PointFloat(20.83333F, 20.83333F);
            xrPrinorenLogo.Name = "xrPrinorenLogo";
            xrPrinorenLogo.SizeF = new SizeF(104.1667F, 29.16667F);
            xrPrinorenLogo.Sizing = ImageSizeMode.ZoomImage;
            // 
            // WatchReport
            // 
            Bands.AddRange(new Band[] { TopMargin, BottomMargin, Detail, PageFooter });
            ForeColor = Color.FromArgb(64, 64, 64);
            Margins = new Margins(0, 0, 0, 0);
            SnapGridSize = 13.02083F;
            Version = "19.2";
            ((ISupportInitialize)this).EndInit();
        }
    }
}
