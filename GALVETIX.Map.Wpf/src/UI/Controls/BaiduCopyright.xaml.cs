/*
 * Code-behind for a user control whose only logic is the constructor, which loads the content
 * defined in its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Map.Common.Geometric;
using GALVETIX.Map.Wpf.Engine;
using GALVETIX.Map.Wpf.GpsMonitoring;
using GALVETIX.Map.Wpf.UI.GpsMonitoring.MapWidget;

namespace GALVETIX.Map.Wpf.UI.Controls
{
    /// <summary>
    /// Interaction logic for BaiduCopyright.xaml
    /// </summary>
    public partial class BaiduCopyright : UserControl
    {
        #region Constructor

        public BaiduCopyright()
        {
            InitializeComponent();
        }

        #endregion
    }
}
