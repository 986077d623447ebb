/*
 * A grid splitter that, once loaded, remembers the column or row definitions on either side of it
 * in its parent Grid, along with their sizes at that moment. When it is double-clicked, it puts
 * those sizes back. The custom Orientation property decides which pair is used: Vertical works on
 * the neighbouring columns and Horizontal on the neighbouring rows. The load handler fills the
 * fields that the double-click handler reads, so a double-click before loading, or on a side with
 * no neighbour, changes nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace GALVETIX.Watch.UI.WPF.Controls.Analysis.Controls.OverviewControl
{
    using Grid = System.Windows.Controls.Grid;
    /// <summary>
    /// Interaction logic for GridSplitterWithDots.xaml
    /// </summary>
    public partial class GridSplitterWithDots : GridSplitter
    {
        // для хранения первоначального размера выбранной части
        private ColumnDefinition m_left;
        /// <summary>
        /// These neighbour definitions are captured on load. Each stays null when the splitter sits
        /// in the first or last column or row, or when Orientation selects the other axis.
        /// </summary>
        private ColumnDefinition m_right;
        private RowDefinition m_top;
        private RowDefinition m_bottom;
        // для хранения первоначального размера выбранной части
        private GridLength m_leftGr;
        /// <summary>
        /// GridLength is a struct, so these are copies taken at load time. Later drags do not
        /// change them, and a double-click writes them back.
        /// </summary>
        private GridLength m_rightGr;
        private GridLength m_topGr;
        private GridLength m_bottomGr;
        /// <summary>
        /// Орентация
        /// </summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(GridSplitterWithDots), new FrameworkPropertyMetadata());
        /// <summary>
        /// Ориентация
        /// </summary>
        public Orientation Orientation
        {
            // No default is registered, so this starts as Horizontal, the enum's zero value. It is
            // separate from the base GridSplitter's resize settings and must match how the
            // splitter is placed for the right definitions to be captured.
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
        /// <summary>
        /// Ширина полосы
        /// </summary>
        public static readonly DependencyProperty SplitterWidthProperty = DependencyProperty.Register("SplitterWidth", typeof(int), typeof(GridSplitterWithDots), new FrameworkPropertyMetadata(6));
        /// <summary>
        /// Ширина полосы
        /// </summary>
        public int SplitterWidth
        {
            get { return (int)GetValue(SplitterWidthProperty); }
            set { SetValue(SplitterWidthProperty, value); }
        }
        /// <summary>
        /// Видимость линиий для изменения размеров
        /// </summary>
        public static readonly DependencyProperty GripVisibilityProperty = DependencyProperty.Register("GripVisibility", typeof(Visibility), typeof(GridSplitterWithDots), new PropertyMetadata(Visibility.Visible));
        /// <summary>
        /// Видимость линии для измененния размеров
        /// </summary>
        public Visibility GripVisibility
        {
            get { return (Visibility)GetValue(GripVisibilityProperty); }
            set { SetValue(GripVisibilityProperty, value); }
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        public GridSplitterWithDots()
        {
            InitializeComponent();
            // With no preview, the neighbouring columns or rows resize live while dragging rather
            // than when the drag ends.
            ShowsPreview = false;
        }
        /// <summary>
        /// Двойное нажатие - возврат к первоначальному размеру
        /// </summary>
        private void GridSplitterWithDots_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Any exception raised while writing sizes back is swallowed here, so a double-click
            // never surfaces an error.
            try
            {
                if (Orientation == Orientation.Vertical)
                {
                    if (m_left != null)
                        m_left.Width = m_leftGr;
                    if (m_right != null)
                        m_right.Width = m_rightGr;
                }

                if (Orientation == Orientation.Horizontal)
                {
                    if (m_top != null)
                        m_top.Height = m_topGr;
                    if (m_bottom != null)
                        m_bottom.Height = m_bottomGr;
                }
            }
            catch { }
        }
        /// <summary>
        /// Загрузка сплитера
        /// </summary>
        private void GridSplitterWithDots_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The parent must be a Grid. Any other parent makes this cast throw, and a null parent
            // fails on the first access to its definitions.
            var grid = (Grid)Parent;
            if (Orientation == Orientation.Vertical)
            {
                var col = Grid.GetColumn(this);
                // Example: a splitter in column 1 of a three-column grid passes this test and
                // takes column 0 as its left neighbour, while one in column 0 gets no left
                // neighbour.
                if (col >= 1)
                {
                    m_left = grid.ColumnDefinitions[col - 1];
                    m_leftGr = m_left.Width;
                }
                // This keeps col + 1 inside the collection. With three columns, column 1 passes (1
                // <= 1) and takes column 2, while column 2 fails (2 <= 1) and gets no right
                // neighbour.
                if (col <= grid.ColumnDefinitions.Count - 2)
                {
                    m_right = grid.ColumnDefinitions[col + 1];
                    m_rightGr = m_right.Width;
                }
            }
            if (Orientation == Orientation.Horizontal)
            {
                var rw = Grid.GetRow(this);
                if (rw >= 1)
                {
                    m_top = grid.RowDefinitions[rw - 1];
                    m_topGr = m_top.Height;
                }

                // This is the same bound as for columns: the row below is taken only when rw + 1
                // is a valid index.
                if (rw <= grid.RowDefinitions.Count - 2)
                {
                    m_bottom = grid.RowDefinitions[rw + 1];
                    m_bottomGr = m_bottom.Height;
                }
            }
        }
    }
}
