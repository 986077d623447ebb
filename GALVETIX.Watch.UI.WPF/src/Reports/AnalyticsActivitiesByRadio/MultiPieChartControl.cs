/*
 * WPF chart control that shows one DevExpress pie chart per SourcePieModel, each in its own column
 * of a Grid named "Panel" taken from the control template. Load finds that grid, draws any Data
 * already assigned and pushes the palette onto the charts. SetSeries links each model to an
 * existing chart by its series name "<Protocol>Series": a match refills that chart's points, and
 * no match creates a new chart in a new column. Theme changes reapply the palette, and SetPalette
 * builds it from nine theme brushes. A click on a slice raises SubscriberClicked with the slice's
 * source id, a click elsewhere on a chart raises ChartClicked with that chart's protocol, and a
 * click with Ctrl held raises nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Charts;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.Commands.Reports.ReportActivitiesByRadio;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Framework.Theming;
using GALVETIX.Watch.UI.WPF.Properties;
using GALVETIX.Watch.UI.WPF.Properties.Bindings;
using GALVETIX.Watch.UI.WPF.Reports.Common;
using GALVETIX.Watch.UI.WPF.Reports.Common.Enums;


namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsActivitiesByRadio
{
    using Grid = System.Windows.Controls.Grid;
    public class MultiPieChartControl : BaseChartControl
    {

        public MultiPieChartControl(Binding header)
        :base(header)
        {
            // Data starts as an empty list, so RefreshData's Any() check works before anyone
            // assigns data.
            Data = new List<SourcePieModel>();
            ChartsList = new List<ChartControl>();
            // The palette is built here from the current theme so that charts created later can
            // take it in GenerateChart.
            SetPalette();
        }

        protected override void Load(object sender, RoutedEventArgs args) {
            base.Load(sender, args);

            // Panel is only set when the template holds a Grid named "Panel"; without it,
            // RefreshData does nothing and no charts appear.
            if (Template?.FindName("Panel", this) is Grid grid) {
                Panel = grid;
            }

            // Data assigned before the template was applied is drawn here, now that Panel exists.
            if (Data != null) {
                RefreshData();
            }

            // Charts created in RefreshData above, and any created before, all take the control's
            // current palette.
            foreach (ChartControl chart in ChartsList) {
                chart.Palette = (Palette)Palette;
            }
        }

        protected override void InstanceOnThemeChanged()
        {
            base.InstanceOnThemeChanged();
            // After the base theme handling, the control's current Palette is pushed onto every
            // chart already built.
            foreach (ChartControl chart in ChartsList) {
                chart.Palette = (Palette)Palette;
            }
        }

        #region Публичные поля

        /// <summary>
        /// Данные необходимые для отображения отчета
        /// </summary>
        public List<SourcePieModel> Data { get; set; }

        /// <summary>
        /// Событие на нажатие на подписчика
        /// </summary>
        public event EventHandler<int> SubscriberClicked;

        /// <summary>
        /// Событие на нажатие с полученным протоколом
        /// </summary>
        public event EventHandler<ProtocolEnum> ChartClicked;

        #endregion

        #region Вспомогательные свойства

        /// <summary>
        /// Панель для вывода отчетов
        /// </summary>
        public Grid Panel { get; set; }

        /// <summary>
        /// Список диаграмм
        /// </summary>
        public List<ChartControl> ChartsList { get; set; }

        #endregion

        /// <summary>
        /// Получить элемент, являющийся отчетом
        /// </summary>
        public override FrameworkElement ReportElement => Panel;


        /// <summary>
        /// Распределение данных pie диаграмм по колонкам
        /// </summary>
        public void RefreshData()
        {
            // With no Panel there is nowhere to place charts. With empty Data the method returns,
            // so existing charts keep their earlier points.
            if (Panel == null || !Data.Any()) {
                return;
            }

            SetSeries();
        }

        /// <summary>
        /// Устанавливаем данные для диаграмм
        /// </summary>
        public void SetSeries()
        {
            // Charts for protocols missing from the new Data are neither removed nor cleared.
            foreach (SourcePieModel model in Data) {
                // Matching uses the enum name, so GpsProtocol looks for a series named
                // "GpsProtocolSeries"; GenerateSeries names series with the same format.
                if (ChartsList.Any(el => el.Diagram.Series.Any(s => s.Name == $"{model.Protocol:G}Series"))) {
                    UpdateChart(model);
                }
                else {
                    GenerateChart(model);
                }
            }
        }

        /// <summary>
        /// Обновление pie диаграмм
        /// </summary>
        /// <param name="model"></param>
        private void UpdateChart(SourcePieModel model)
        {
            // The same name lookup finds the chart; the null check guards the case where no chart
            // matches.
            var chart = ChartsList.FirstOrDefault(el => el.Diagram.Series.Any(s => s.Name == $"{model.Protocol:G}Series"));

            if (chart == null) {
                return;
            }

            ((SimpleDiagram2D)chart.Diagram).Series.First().Points.Clear();

            // The old points were cleared on the line above and are refilled from model.Items.
            // Only the diagram's first series is touched, and each point's Tag holds SourceId for
            // the click handler.
            foreach (SourcePieResult2 item in model.Items) {
                ((SimpleDiagram2D)chart.Diagram).Series.First().Points.Add(new SeriesPoint(
                    item.SourceAlias,
                    item.Value
                ) {
                    Tag = item.SourceId
                });
            }

            // Old annotations are cleared so repeated updates do not stack "no data" labels.
            chart.Annotations.Clear();

            // Legends are shown only while there are points; the else branch hides them and adds a
            // centered "no data" label.
            if (model.Items.Any()) {
                foreach (Legend legend in chart.Legends) {
                    legend.Visible = true;
                }
            } else {
                // The label text is bound to the localized no-data string, and its color comes
                // from the current theme, not from the palette.
                var header = new TextBlock {
                    FontSize = 16,
                    Foreground = GlobalThemeHelper.Instance.CurrentTheme["ANALYTICS_Chart_Header_Foreground"] as SolidColorBrush
                };

                var panel = new StackPanel {
                    Children = {
                        header
                    }
                };

                Binding binding = new text_NoData().ProvideBinding();

                header.SetBinding(TextBlock.TextProperty, binding);

                chart.Annotations.Add(new Annotation {
                    BorderBrush = Brushes.Transparent,
                    Background = Brushes.Transparent,
                    BorderThickness = new Thickness(0),
                    ShapePosition = new FreePosition {
                        DockTarget = chart,
                        VerticalAlignment = AnnotationVerticalAlignment.Middle,
                        HorizontalAlignment = AnnotationHorizontalAlignment.Center
                    },
                    Content = panel
                });

                foreach (Legend legend in chart.Legends) {
                    legend.Visible = false;
                }
            }
        }

        /// <summary>
        /// Создаем диаграмму
        /// </summary>
        /// <param name="model"></param>
        private void GenerateChart(SourcePieModel model)
        {
            // The chart's Tag holds the protocol, which the click handler reads when no slice is
            // hit.
            var chart = new ChartControl {
                Style = Application.Current.FindResource("SimpleChartStyle") as Style,
                Palette = (Palette)Palette,
                Tag = model.Protocol
            };

            var title = new Title {
                VerticalAlignment = VerticalAlignment.Top,
                HorizontalAlignment = HorizontalAlignment.Center,
                FontWeight = FontWeight.FromOpenTypeWeight(600)
            };

            // The title content is bound to the model's localized protocol caption.
            title.SetBinding(Title.ContentProperty, model.Name);
            
            chart.Titles.Add(title);

            // The diagram is only created if the style did not already supply one; UpdateChart
            // later casts it to SimpleDiagram2D.
            if (chart.Diagram == null) {
                chart.Diagram = new SimpleDiagram2D();
            }

            var series = GenerateSeries(model);

            chart.Diagram.Series.Add(series);

            chart
                .Legends.Add(new Legend {
                    Style = Application.Current.FindResource("MultiPieChartLegendStyle") as Style
                });

            // An empty series hides every legend and shows the same centered "no data" label that
            // UpdateChart uses.
            if (series.Points.Any() == false) {
                foreach (Legend legend in chart.Legends) {
                    legend.Visible = false;
                }

                if (chart.Legend != null) {
                    chart.Legend.Visible = false;
                }
                
                var header = new TextBlock {
                    FontSize = 16,
                    Foreground = GlobalThemeHelper.Instance.CurrentTheme["ANALYTICS_Chart_Header_Foreground"] as SolidColorBrush
                };

                var panel = new StackPanel {
                    Children = {
                        header
                    }
                };

                Binding binding = new text_NoData().ProvideBinding();

                header.SetBinding(TextBlock.TextProperty, binding);

                chart.Annotations.Add(new Annotation {
                    BorderBrush = Brushes.Transparent,
                    Background = Brushes.Transparent,
                    BorderThickness = new Thickness(0),
                    ShapePosition = new FreePosition {
                        DockTarget = chart,
                        VerticalAlignment = AnnotationVerticalAlignment.Middle,
                        HorizontalAlignment = AnnotationHorizontalAlignment.Center
                    },
                    Content = panel
                });
            }

            // Each chart gets the click handler once, when it is created; UpdateChart reuses the
            // chart and adds no second handler.
            chart.MouseDown += ChartControlOnMouseDown;

            ChartsList.Add(chart);

            // Each new chart adds one column. Its column index is the child count before it is
            // added: the first chart goes to column 0, the second to column 1, and so on. This
            // matches the new column only while Panel holds nothing but these charts.
            Panel.ColumnDefinitions.Add(new ColumnDefinition());
            Grid.SetRow(chart, 0);
            Grid.SetColumn(chart, Panel.Children.Count);
            Panel.Children.Add(chart);
        }

        /// <summary>
        /// Генерация серии для графика
        /// </summary>
        /// <param name="model"></param>
        private PieSeries2D GenerateSeries(SourcePieModel model)
        {
            // Format "g" gives the same enum name as the "G" used in SetSeries and UpdateChart, so
            // the lookups find this series.
            string name = model.Protocol.ToString("g");

            // Legend and tooltip show each point's argument (the source alias) with its value as a
            // percentage of the pie.
            var series = new PieSeries2D {
                Name = $"{name}Series",
                LegendTextPattern = "{A}: {VP:P}",
                LabelsVisibility = false,
                ToolTipEnabled = true,
                ToolTipPointPattern = "{A}: {VP:P}",
                Style = Application.Current.FindResource("MultiPieChartPieSeries2DStyle") as Style,
                ToolTipPointTemplate = Application.Current.FindResource("ToolTipChartDataTemplate") as DataTemplate
            };

            foreach (SourcePieResult2 item in model.Items) {
                series.Points.Add(new SeriesPoint(
                    item.SourceAlias,
                    item.Value
                ) {
                    Tag = item.SourceId
                });
            }

            // Points are drawn with the custom template from application resources.
            series.Model = new CustomPie2DModel {
                PointTemplate = Application.Current.FindResource("CustomPie2DModelPointTemplate") as ControlTemplate
            };

            return series;
        }

        /// <summary>
        /// Установка палитры 
        /// </summary>
        public override void SetPalette()
        {
            // Nine colors are read from the current theme in a fixed order. Each resource must be
            // a SolidColorBrush, or the cast throws.
            var palette = new CustomPalette();
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Registration"]).Color);
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Location"]).Color);
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Voice"]).Color);
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_System"]).Color);
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Telemetry"]).Color);
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_UserData"]).Color);
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_OptionBoard"]).Color);
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_Rcm"]).Color);
            palette.Colors.Add(((SolidColorBrush)GlobalThemeHelper.Instance.CurrentTheme["PULSE_GRAPH_Legend_TextMessage"]).Color);
            // SetCurrentValue sets Palette without replacing any binding on the property.
            SetCurrentValue(PaletteProperty, palette);
        }


        private void ChartControlOnMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Only exactly Control counts here; Ctrl with other modifiers still goes on to raise
            // the events.
            if (Keyboard.Modifiers == ModifierKeys.Control) {
                return;
            }
            var c = (ChartControl)sender;
            ChartHitInfo hit = c.CalcHitInfo(e.GetPosition(c));

            if (hit?.SeriesPoint != null) {
                // The point's Tag is the SourceId stored when the points were built. Ids of zero
                // or below, such as -1, raise nothing.
                int id = Convert.ToInt32(hit.SeriesPoint.Tag);

                // -1 -неопределенный источник, не подписан на интересующий объект
                if (id <= 0) {
                    return;
                }

                if (SubscriberClicked != null) {
                    SubscriberClicked(this, id);
                }
            }
            else {
                // A click that misses every slice reports the protocol stored in the chart's Tag.
                var protocol = (ProtocolEnum)((ChartControl)sender).Tag;

                if (ChartClicked != null) {
                    ChartClicked(this, protocol);
                }
            }
        }

    }
}
