/*
 * Builds a sandbox page for trying out monitoring-object items: the constructor fills the picker
 * lists with icon resource keys, brush choices and sizes, then seeds one item. Each item is a view
 * model in Items, which ItemList shows. The Add, Copy and Remove buttons change that collection,
 * and the titles checkbox sets ShowTitle on every item at once. The two default brushes are picked
 * in the constructor before the first AddItem call, because AddItem reads them.
 */
using DevExpress.Xpf.Editors.Settings;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace GALVETIX.Watch.WidgetFactory.Sandbox
{
    /// <summary>
    /// Interaction logic for MonitoringObjectControlTestWidget.xaml
    /// </summary>
    public partial class MonitoringObjectControlTestWidget
    {
        /// <summary>
        /// Because this is an observable collection, adding or removing an item here updates
        /// ItemList without rebinding it.
        /// </summary>
        public ObservableCollection<MonitoringObjectControlTestViewModel> Items { get; } = new ObservableCollection<MonitoringObjectControlTestViewModel>();

        /// <summary>
        /// These are the default border and cover choices given to each new item, and they are set
        /// once in the constructor.
        /// </summary>
        BrushSelector ItemCoverBrush, ItemBorderBrush;

        public MonitoringObjectControlTestWidget()
        {
            InitializeComponent();
            NodeImageList.ItemsSource = new List<string> {
                "Icon_Watch_Tree_Peer_xrt",
                "Icon_Watch_Tree_Peer_xrc",
                "Icon_Watch_Tree_System_server",
                "Icon_Watch_Tree_User",
                "Icon_Watch_Tree_Peer_galdezo",
                "Icon_Watch_Tree_Peer_cpss",
                "Icon_Watch_Tree_Peer_cpms",
                "Icon_Watch_Tree_Peer_erdm",
                "Icon_Watch_Tree_Peer",
                "Icon_Watch_Tree_Site",
                "Icon_Watch_Tree_Swift_agent",
                "Icon_Watch_Tree_Repeater",
                "Icon_Watch_Tree_Server",
                "Icon_Watch_Tree_System_server",
                "Icon_Watch_Peer_Watch",
                "Icon_Watch_Peer_Enterprise",
                "Icon_Watch_Tree_Peer_max",
                "Icon_Watch_Tree_Data_gateway"
            };
            TopLeftList.ItemsSource = new List<string> {
                "Icon_Watch_Empty",
                "Icon_Watch_RDAC_Status_Orange",
            };
            TopRightList.ItemsSource = new List<string> {
                 "Icon_Watch_Empty",
                "Icon_Watch_Status_Locked"
            };
            BottomLeftList.ItemsSource = new List<string> {
                "Icon_Watch_Empty",
                "Icon_Watch_Status_Unknown"
            };
            BottomRightList.ItemsSource = new List<string> {
                "Icon_Watch_Empty",
                "Icon_Watch_Status_Unlicensed",
                "Icon_Watch_RDAC_Status_Orange",
                "Icon_Watch_AlarmMajor",
                "Icon_Watch_AlarmMinor",
                "Icon_Watch_Status_Green",
                "Icon_Watch_Status_Unknown",
                "Icon_Watch_Status_Disconnected",
                "Icon_Watch_Status_Is_not_on_the_server"
            };

            // Reflection reads every public static property of Brushes and turns each one into a
            // name and brush pair, so the colour lists offer every predefined WPF brush.
            var brushSelectors = typeof(Brushes)
                   .GetProperties(BindingFlags.Static | BindingFlags.Public)
                   .Select(p => new BrushSelector
                   {
                       Name = p.Name,
                       Brush = (Brush)p.GetValue(null)
                   })
                   .ToList();

            // FirstOrDefault leaves the field null if no brush has that name, and new items would
            // then get a null brush.
            ItemCoverBrush = brushSelectors.FirstOrDefault(b => b.Name == "Transparent");
            ItemBorderBrush = brushSelectors.FirstOrDefault(b => b.Name == "Goldenrod");


            // The cover and border lists share one list instance, so both offer the same brushes
            // in the same order.
            CoverColorList.ItemsSource = brushSelectors;
            BorderColorList.ItemsSource = brushSelectors;

            SizeList.ItemsSource = new double[] { 16, 24, 32, 48, 64, 80, 96 };

            // One default item is added before ItemList is bound, so the list shows an item as
            // soon as it first displays.
            AddItem();

            ItemList.ItemsSource = Items;
        }

        private void AddItem()
        {
            // Each new item starts at size 64 with a shown title, the default brushes and the same
            // key in all four corner signs.
            var item = new MonitoringObjectControlTestViewModel
            {
                Content = "Icon_Watch_Tree_Peer",
                Title = "Peer",
                ShowTitle = true,
                Border = ItemBorderBrush,
                Cover = ItemCoverBrush,
                Size = 64,
                TopLeftSign = "Icon_Watch_Empty",
                TopRightSign = "Icon_Watch_Empty",
                BottomLeftSign = "Icon_Watch_Empty",
                BottomRightSign = "Icon_Watch_Empty"
            };

            Items.Add(item);
        }

        private void AddClick(object sender, RoutedEventArgs e)
        {
            AddItem();
        }

        private void CopyClick(object sender, RoutedEventArgs e)
        {
            // Nothing happens when there is no selection or the selected item is not a test view
            // model. Otherwise the copy goes to the end of the collection.
            if (ItemList.SelectedItem is MonitoringObjectControlTestViewModel selectedItem)
            {
                Items.Add(selectedItem.Copy());
            }
        }

        private void RemoveClick(object sender, RoutedEventArgs e)
        {
            // Only the selected item is removed, and a click with no selection changes nothing.
            if (ItemList.SelectedItem is MonitoringObjectControlTestViewModel itemToRemove)
            {
                Items.Remove(itemToRemove);
            }
        }

        private void TitlesChecked(object sender, RoutedEventArgs e)
        {
            // IsChecked can be null, and comparing it with true turns both null and false into
            // false. The value is then given to every item that exists now, but items added later
            // keep their own ShowTitle.
            var value = (sender as CheckBox).IsChecked == true;

            foreach (var item in Items)
            {
                item.ShowTitle = value;
            }
        }
    }
}
