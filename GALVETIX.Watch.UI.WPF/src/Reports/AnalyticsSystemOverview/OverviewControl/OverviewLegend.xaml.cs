/*
 * Fills two legend grids in code, one for the disconnected color and one for the busy color, with
 * ten rows each holding a color swatch and a percent label.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace GALVETIX.Watch.UI.WPF.Reports.AnalyticsSystemOverview.OverviewControl
{
    using Grid = System.Windows.Controls.Grid;
    public partial class OverviewLegend
    {
        private const int c_VerticalResolution = 10;

        public OverviewLegend()
        {
            // Must run first so that DisconnectedPanel and BusyPanel exist before rows are added
            // to them.
            InitializeComponent();
            
            InitPanel(c_VerticalResolution, ColorSettings.Disconnected, DisconnectedPanel);
            InitPanel(c_VerticalResolution, ColorSettings.Busy, BusyPanel);
        }

        private void InitPanel(int verticalResolution, Color colorSettings, Grid grid)
        {
            // i runs from 9 down to 0 and is placed in row 9 - i, so i = 9 goes to the top row
            // labeled 10% and i = 0 goes to the bottom row labeled 100%.
            for (int i = verticalResolution - 1; i >= 0; i--)
            {
                // One row is added on each pass, so the row index set below always exists by the
                // time it is used.
                grid.RowDefinitions.Add(new RowDefinition());

                Color newColor = ColorSettings.GetColor2(i, verticalResolution, colorSettings);

                Rectangle rec = new Rectangle();
                rec.Fill = new SolidColorBrush(newColor);
                rec.VerticalAlignment = VerticalAlignment.Stretch;
                rec.Width = 15;
                rec.Margin = new Thickness(1, 0, 1, 0);

                TextBlock txt = new TextBlock();
                // Integer division: with 10 steps each step is exactly 10%, but with 3 steps they
                // would be 33% each, so the top label would read 99%.
                txt.Text = ((100 / verticalResolution) * (verticalResolution - i)).ToString() + "%";
                txt.FontSize = 10;
                txt.Margin = new Thickness(3, 0, 0, 0);

                Grid.SetColumn(rec, 0);
                Grid.SetRow(rec, verticalResolution - 1 - i);

                Grid.SetColumn(txt, 1);
                Grid.SetRow(txt, verticalResolution - 1 - i);
                
                grid.Children.Add(rec);
                grid.Children.Add(txt);
            }
        }
    }
}
