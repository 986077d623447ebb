/*
 * Customizes the DevExpress date navigator in three ways. View changes happen without visible
 * animation. The Today button writes today's local date into the enclosing NSDateTimeEdit and
 * closes the popup. Double-clicking a day cell also closes the popup. Both closing paths search up
 * the visual tree for the nearest Popup, so they only work when the navigator sits inside one.
 */
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media.Animation;
using GALVETIX.Common.WPF.Helpers;
using DevExpress.Xpf.Editors.DateNavigator;
using DevExpress.Xpf.Editors.DateNavigator.Controls;
using GALVETIX.Time;

namespace GALVETIX.Controls.DevExpress.CustomControls.DateTimeEdit
{
    /// <summary>
    /// 表示 重载月、年及10年视图的动画效果及今天按钮的点击事件
    /// </summary>
    public class DateNavigatorEx:DateNavigator
    {
        /// <summary>
        /// Keeps the requested start and end values but with zero duration, so month, year and
        /// decade transitions jump straight to the end value and hold it.
        /// </summary>
        protected override DoubleAnimation CreateDoubleAnimation(double @from, double to)
        {
           

            return new DoubleAnimation
            {
                From = @from,
                To = to,
                Duration = new Duration(TimeSpan.FromMilliseconds(0)),
                FillBehavior = FillBehavior.HoldEnd
            };

        }

        protected override void OnTodayButtonClick(object sender, RoutedEventArgs e)
        {
            //值为今天的本地日期
            var dtEdit = VisualHelper.FindAncestor<NSDateTimeEdit>(this);
            // Only the date part of the local time is kept, so 14:35 on a day becomes midnight of
            // that day. Without an NSDateTimeEdit ancestor the value is left unchanged, but the
            // popup still closes.
            dtEdit?.SetValue(NSDateTimeEdit.ValueProperty, new DateTimeEx(DateTimeEx.Now.LocalDateTime.Date));

            //收起弹出框
            var popup = VisualHelper.FindAncestor<Popup>(this);
            if (popup != null)
            {
                popup.IsOpen = false;
            }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            // The base handler runs first, so the navigator's own double-click handling happens
            // before the popup is closed.
            base.OnMouseDoubleClick(e);
            //只有日期选择视图的双击，才会收起弹出框，年-月类型的日期选择双击，不能收起弹出框
            var source = e.OriginalSource as DependencyObject;
            if (source != null)
            {
                var navigatorCell = VisualHelper.FindAncestor<DateNavigatorCalendarCellButton>(source);
                if (navigatorCell != null)
                {
                    if (navigatorCell.CalendarView == DateNavigatorCalendarView.Month)
                    {
                        var popup = VisualHelper.FindAncestor<Popup>(this);
                        if (popup != null)
                        {
                            popup.IsOpen = false;
                            // The event is marked handled only when a popup was actually closed.
                            e.Handled = true;
                        }
                    }
                }
            }
        }
    }
}
