using System.Windows.Controls;

namespace GALVETIX.Controls.DevExpress.CustomControls.ProgressBar
{
    /// <summary>
    /// 自定义进度条并不采用DevExpress的ProgressBarEx控件
    /// </summary>
    public class NSProgressBar:System.Windows.Controls.ProgressBar
    {
    }
}
