/*
 * Implements a splitter that restores the sizes its neighbouring grid columns or rows had when it
 * loaded. On Loaded it reads its own column or row in the parent Grid and keeps the definitions on
 * either side, along with their sizes at that moment. The double-click handler writes those sizes
 * back, unless EnableDoubleClick is false. Orientation decides whether columns (Vertical) or rows
 * (Horizontal) are used.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Controls.SplitterGrid
{
    using Grid = System.Windows.Controls.Grid;
    /// <summary>
    /// Interaction logic for GridSplitterWithDots.xaml
    /// </summary>
    public partial class GridSplitterWithDots
    {
        /// <summary>
        /// Ориентация сплиттера.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register("Orientation", typeof(Orientation), typeof(GridSplitterWithDots), new FrameworkPropertyMetadata());

        /// <summary>
        /// Ширина сплиттера.
        /// </summary>
        public static readonly DependencyProperty SplitterWidthProperty =
            DependencyProperty.Register("SplitterWidth", typeof(int), typeof(GridSplitterWithDots), new FrameworkPropertyMetadata(5)); 
        
        /// <summary>
        /// Признак, отображать ли разделитель.
        /// </summary>
        public static readonly DependencyProperty GripVisibilityProperty =
            DependencyProperty.Register("GripVisibility", typeof(Visibility), typeof(GridSplitterWithDots), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Признак, что разрешен двойной клик.
        /// </summary>
        public static readonly DependencyProperty EnableDoubleClickProperty =
            DependencyProperty.Register("EnableDoubleClick", typeof(bool), typeof(GridSplitterWithDots), new PropertyMetadata(true));

        /// <summary>
        /// Neighbouring definitions found on load; each stays null when the splitter sits in the
        /// first or last column or row.
        /// </summary>
        private ColumnDefinition m_left;
        private ColumnDefinition m_right;
        private RowDefinition m_top;
        private RowDefinition m_bottom;

        /// <summary>
        /// Sizes captured at load time; a double-click restores these, not sizes from any later
        /// drag.
        /// </summary>
        private GridLength m_leftGr;
        private GridLength m_rightGr;
        private GridLength m_topGr;
        private GridLength m_bottomGr;

        /// <summary>
        /// Ориентация сплиттера.
        /// </summary>
        public Orientation Orientation
        {
            // The metadata gives no default, so Orientation starts as Horizontal, the enum's zero
            // value.
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>
        /// Толщина сплиттера между дотами.
        /// </summary>
        public int SplitterWidth
        {
            get { return (int)GetValue(SplitterWidthProperty); }
            set { SetValue(SplitterWidthProperty, value); }
        }

        /// <summary>
        /// Отображать ли сплиттер.
        /// </summary>
        public Visibility GripVisibility
        {
            get { return (Visibility)GetValue(GripVisibilityProperty); }
            set { SetValue(GripVisibilityProperty, value); }
        }

        /// <summary>
        /// Разрешен двойной клик.
        /// </summary>
        public bool EnableDoubleClick
        {
            get { return (bool)GetValue(EnableDoubleClickProperty); }
            set { SetValue(EnableDoubleClickProperty, value); }
        }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public GridSplitterWithDots()
        {
            InitializeComponent();
            // Without a preview, the neighbours resize live while dragging.
            ShowsPreview = false;
        }

        /// <summary>
        /// Обработчик двойного клика.
        /// </summary>
        private void GridSplitterWithDots_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Any exception while restoring is caught and ignored here.
            try
            {
                if (!EnableDoubleClick)
                    return;

                if (Orientation == Orientation.Vertical)
                {
                    // Null-conditional calls skip a missing neighbour, so a splitter in column 0
                    // restores only its right side.
                    m_left?.SetValue(ColumnDefinition.WidthProperty, m_leftGr);
                    m_right?.SetValue(ColumnDefinition.WidthProperty, m_rightGr);
                }

                if (Orientation == Orientation.Horizontal)
                {
                    m_top?.SetValue(RowDefinition.HeightProperty, m_topGr);
                    m_bottom?.SetValue(RowDefinition.HeightProperty, m_bottomGr);
                }

            }
            catch
            {
                // ignored
            }
        }

        private void GridSplitterWithDots_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The splitter must be a direct child of a Grid; any other parent makes this cast
            // throw.
            var parent = (Grid)Parent;
            if (Orientation == Orientation.Vertical)
            {
                // For a splitter in column 1 of three columns, column 0 becomes the left neighbour
                // and column 2 the right.
                var c = Grid.GetColumn(this);

                if (c >= 1)
                {
                    m_left = parent.ColumnDefinitions[c - 1];
                    m_leftGr = m_left.Width;
                }

                // Count - 2 is the last index that still has a column after it.
                if (c <= parent.ColumnDefinitions.Count - 2)
                {
                    m_right = parent.ColumnDefinitions[c + 1];
                    m_rightGr = m_right.Width;
                }
            }
            if (Orientation == Orientation.Horizontal)
            {
                var r = Grid.GetRow(this);

                if (r >= 1)
                {
                    m_top = parent.RowDefinitions[r - 1];
                    m_topGr = m_top.Height;
                }
                if (r <= parent.RowDefinitions.Count - 2)
                {
                    m_bottom = parent.RowDefinitions[r + 1];
                    m_bottomGr = m_bottom.Height;
                }
            }
        }
    }
}
