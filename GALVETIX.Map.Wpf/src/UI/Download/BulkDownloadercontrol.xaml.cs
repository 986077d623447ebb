/*
 * Code-behind for the bulk downloader user control; it only builds the XAML-defined content
 * through InitializeComponent and adds no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using GALVETIX.Localization;

using GALVETIX.Map.Common.Tiles;
using GALVETIX.Map.Common.Tiles.Loading;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.Properties;

using GALVETIX.Shared.Logger;

namespace GALVETIX.Map.Wpf.UI.Download
{
    public partial class BulkDownloaderControl : UserControl
    {
        public BulkDownloaderControl()
        {
            InitializeComponent();
        }
    }
}
