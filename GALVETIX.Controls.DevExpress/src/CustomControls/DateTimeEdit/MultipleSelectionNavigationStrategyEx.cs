/*
 * Multi-selection navigation strategy that refuses to switch the calendar to the YearsGroup view.
 */
using DevExpress.Xpf.Editors.DateNavigator;
using DevExpress.Xpf.Editors.DateNavigator.Controls;

namespace GALVETIX.Controls.DevExpress.CustomControls.DateTimeEdit
{
    /// <summary>
    /// 表示 不显示可见时间日历
    /// </summary>
    public class MultipleSelectionNavigationStrategyEx : MultipleSelectionNavigationStrategy
    {
        public MultipleSelectionNavigationStrategyEx(DateNavigator dateNavigator) : base(dateNavigator)
        {

        }

        public override void ToView(DateNavigatorCalendarView navigationState)
        {
            // Requests for YearsGroup are dropped and the current view stays; every other view is
            // passed to the base strategy.
            if (navigationState != DateNavigatorCalendarView.YearsGroup)
                base.ToView(navigationState);
        }
    }
}
