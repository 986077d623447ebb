/*
 * Shows the time left until an SLA deadline as days, hours and minutes, and flags when the
 * deadline has passed. A System.Timers.Timer refreshes the text every minute. A change of
 * IsRiskSla, IsSuccessSla, SlaEndTime or SlaSetTime also triggers a refresh through the shared
 * change callback. The timer fires on a pool thread, so each refresh is posted through
 * Framework.UI.PostNormal. When SlaSetTime is set, the span is measured up to that time instead of
 * to now, so the text stops changing.
 */
using System.Windows;
using System.Windows.Controls;
using GALVETIX.Common.WPF.Controls;
using GALVETIX.Common.WPF.Framework.Commands;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.IM;
using GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM;
using GALVETIX.Watch.UI.WPF.Framework;
using GALVETIX.Watch.UI.WPF.Properties;
using System;
using System.Timers;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.IM
{
    public class SLAInfoControl : Control
    {
        /// <summary>
        /// 60000 ms gives one refresh per minute.
        /// </summary>
        private readonly Timer m_slaTimer = new Timer { Interval = 60000 };


        public SLAInfoControl()
        {
            m_slaTimer.Elapsed += SlaTimerOnElapsed;
            m_slaTimer.Start();
            // Unloaded stops the timer, and Loaded restarts it with an immediate refresh, so a
            // reloaded control shows current text without waiting a minute.
            Loaded += (s, e) => { m_slaTimer.Start(); SlaTimerOnElapsed(null, null); };
            Unloaded += (s, e) => m_slaTimer.Stop();
            SlaTimerOnElapsed(null, null);
        }

        private void SlaTimerOnElapsed(object sender, ElapsedEventArgs e)
        {
            Framework.UI.PostNormal(() =>
            {
                // Example: SlaEndTime at 10:00 with now at 08:30 gives 1:30, shown as "0d 1h 30m".
                var timeSpan = (SlaSetTime != null) ? (SlaEndTime - (DateTimeEx) SlaSetTime) : (SlaEndTime - DateTimeEx.Now);
                this.Time = $"{timeSpan:%d}d { timeSpan:%h}h { timeSpan:%m}m";
                // The custom %d, %h and %m specifiers print the parts without a sign. A deadline
                // 2h 5m ago would read "0d 2h 5m" and becomes "-0d 2h 5m" only through the prefix
                // added here.
                if (timeSpan < TimeSpan.Zero)
                {
                    this.Time = "-" + Time;
                    // SetCurrentValue changes TimeOver without removing a binding set on it.
                    this.SetCurrentValue(TimeOverProperty, true);
                }
                else
                {
                    this.SetCurrentValue(TimeOverProperty, false);
                }
            });
        }

        #region DependencyProperty
        public static readonly DependencyProperty IsRiskSlaProperty =
            DependencyProperty.Register("IsRiskSla", typeof(bool?), typeof(SLAInfoControl), new PropertyMetadata(false, PropertyChangedCallback));
        public bool? IsRiskSla
        {
            get { return (bool?)GetValue(IsRiskSlaProperty); }
            set { SetValue(IsRiskSlaProperty, value); }
        }
        

        /// <summary>
        /// Shared by IsRiskSla, IsSuccessSla, SlaEndTime and SlaSetTime. In this class, IsRiskSla
        /// and IsSuccessSla do nothing but trigger a refresh.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = d as SLAInfoControl;
            control?.SlaTimerOnElapsed(null, null);
        }

        public static readonly DependencyProperty IsSuccessSlaProperty =
            DependencyProperty.Register("IsSuccessSla", typeof(bool?), typeof(SLAInfoControl), new PropertyMetadata(false, PropertyChangedCallback));
        public bool? IsSuccessSla
        {
            get { return (bool?)GetValue(IsSuccessSlaProperty); }
            set { SetValue(IsSuccessSlaProperty, value); }
        }
        

        public static readonly DependencyProperty SlaEndTimeProperty =
            DependencyProperty.Register("SlaEndTime", typeof(DateTimeEx), typeof(SLAInfoControl), new PropertyMetadata(DateTimeEx.MinValue, PropertyChangedCallback));
        public DateTimeEx SlaEndTime
        {
            get { return (DateTimeEx)GetValue(SlaEndTimeProperty); }
            set { SetValue(SlaEndTimeProperty, value); }
        }
        /// <summary>
        /// Null means the SLA is still running, and the remaining time is measured against
        /// DateTimeEx.Now.
        /// </summary>
        public static readonly DependencyProperty SlaSetTimeProperty =
            DependencyProperty.Register("SlaSetTime", typeof(DateTimeEx?), typeof(SLAInfoControl), new PropertyMetadata(null, PropertyChangedCallback));
        public DateTimeEx? SlaSetTime
        {
            get { return (DateTimeEx?)GetValue(SlaSetTimeProperty); }
            set { SetValue(SlaSetTimeProperty, value); }
        }
        public static readonly DependencyProperty TimeProperty =
            DependencyProperty.Register("Time", typeof(string), typeof(SLAInfoControl));
        public string Time
        {
            get { return (string)GetValue(TimeProperty); }
            set { SetValue(TimeProperty, value); }
        }
        public static readonly DependencyProperty TimeOverProperty =
            DependencyProperty.Register("TimeOver", typeof(bool), typeof(SLAInfoControl), new PropertyMetadata(false));
        public bool TimeOver
        {
            get { return (bool)GetValue(TimeOverProperty); }
            set { SetValue(TimeOverProperty, value); }
        }
        #endregion
    }
}
