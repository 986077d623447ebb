/*
 * Supplies the navigator's navigation service, choosing a custom single-selection or
 * multi-selection strategy from the navigator's IsMultiSelect flag each time a service is created.
 */
using System.Windows;
using DevExpress.Xpf.Editors.DateNavigator;
using DevExpress.Xpf.Editors.DateNavigator.Controls;
using DevExpress.Xpf.Editors.Settings;

namespace GALVETIX.Controls.DevExpress.CustomControls.DateTimeEdit
{
    /// <summary>
    /// 表示 自定义不可见时间的显示
    /// </summary>
    public class DateNavigatorStyleSettingsEx: DateNavigatorStyleSettings
    {
        protected override INavigationService CreateNavigationService()
        {
            if (!Navigator.IsMultiSelect)
                return new SingleSelectionNavigationStrategyEx(Navigator);
            return new MultipleSelectionNavigationStrategyEx(Navigator);
        }
    }
}
