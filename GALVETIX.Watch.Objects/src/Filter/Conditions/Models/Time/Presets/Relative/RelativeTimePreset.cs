using System.ComponentModel;
using System.Linq;
using GALVETIX.Monitoring.Objects.MVVM.Enum;
using GALVETIX.Watch.Objects.Properties;

namespace GALVETIX.Watch.Objects.Filter.Conditions.Models.Time.Presets.Relative
{
    /// <summary>
    /// Values fix each preset's stored number. 0-9 are calendar ranges up to now or whole past
    /// periods; 10-15 are sliding windows ending now; 16-24, the Rt ones, are real-time windows
    /// from 1 minute to 1 month. Description holds the display text, so changing it changes what is
    /// shown but leaves stored values as they are. Rt1Month and Last30Days both reach back about a
    /// month but are separate members and must not be merged, since each keeps its own number. New
    /// presets go after 24 so existing numbers stay put.
    /// </summary>
    public enum RelativeTimePreset
    {
        /// <summary>
        /// Midnight to now
        /// </summary>
        [Description("Today")]
        Today = 0,

        /// <summary>
        /// Mon. through now
        /// </summary>
        [Description("Week to date")]
        WeekToDate = 1,

        /// <summary>
        /// From the last Monday morning 12:00am through the current 
        /// time of day on the current day (Mon, Tu, We, Th, Fr)
        /// </summary>
        [Description("Business week to date")]
        BusinessWeekToDate = 2,

        /// <summary>
        /// From start of month through time now
        /// </summary>
        [Description("Month to date")]
        MonthToDate = 3,

        /// <summary>
        /// From start of year through time now
        /// </summary>
        [Description("Year to date")]
        YearToDate = 4,

        /// <summary>
        /// Midnight to midnight for the previous day
        /// </summary>
        [Description("Yesterday")]
        Yesterday = 5,

        /// <summary>
        /// From Mon. midnight through Sun. 11:59pm
        /// </summary>
        [Description("Previous week")]
        PreviousWeek = 6,

        /// <summary>
        /// From Mon. midnight through Fri. 11:59pm
        /// </summary>
        [Description("Previous dusiness week")]
        PreviousBusinessWeek = 7,

        /// <summary>
        /// From start of month through end of month
        /// </summary>
        [Description("Previous month")]
        PreviousMonth = 8,

        /// <summary>
        /// From start of year through end of year
        /// </summary>
        [Description("Previous year")]
        PreviousYear = 9,

        /// <summary>
        /// Current time - 15 minutes from now
        /// </summary>
        [Description("Last 15 minutes")]
        Last15Minutes = 10,

        /// <summary>
        /// Current time - 60 minutes from now
        /// </summary>
        [Description("Last 60 minutes")]
        Last60Minutes = 11,

        /// <summary>
        /// Current time - 4 hours from now
        /// </summary>
        [Description("Last 4 hours")]
        Last4Hours = 12,

        /// <summary>
        /// Current time - 24 hours from now
        /// </summary>
        [Description("Last 24 hours")]
        Last24Hours = 13,

        /// <summary>
        /// Current time - 7 consecutive days from now
        /// </summary>
        [Description("Last 7 days")]
        Last7Days = 14,

        /// <summary>
        /// Current time - 30 consecutive days from now
        /// </summary>
        [Description("Last 30 days")]
        Last30Days = 15,

        /// <summary>
        /// Current time - 1 min from now
        /// </summary>
        [Description("1 min")]
        Rt1Minutes = 16,

        /// <summary>
        /// Current time - 5 min from now
        /// </summary>
        [Description("5 min")]
        Rt5Minutes = 17,

        /// <summary>
        /// Current time - 10 min from now
        /// </summary>
        [Description("10 min")]
        Rt10Minutes = 18,

        /// <summary>
        /// Current time - 15 min from now
        /// </summary>
        [Description("15 min")]
        Rt15Minutes = 19,

        /// <summary>
        /// Current time - 1 hour from now
        /// </summary>
        [Description("1 hour")]
        Rt1Hour = 20,

        /// <summary>
        /// Current time - 8 hour from now
        /// </summary>
        [Description("8 hour")]
        Rt8Hour = 21,

        /// <summary>
        /// Current time - 1 day from now
        /// </summary>
        [Description("1 day")]
        Rt1Day = 22,

        /// <summary>
        /// Current time - 1 week from now
        /// </summary>
        [Description("1 week")]
        Rt1Week = 23,

        /// <summary>
        /// Current time - 1 month from now
        /// </summary>
        [Description("1 month")]
        Rt1Month = 24,

        /// <summary>
        /// Now
        /// </summary>
        [Description("Now")]
        CurrentTime = 25,

        /// <summary>
        /// Now + 5 minutes
        /// </summary>
        [Description("5 minutes")]
        AfterCurrentTime05Minutes = 26,

        /// <summary>
        /// Now + 1 hour
        /// </summary>
        [Description("1 hour")]
        AfterCurrentTime01Hour = 27,

        /// <summary>
        /// Now + 1 day
        /// </summary>
        [Description("1 day")]
        AfterCurrentTime01Day = 28,

        /// <summary>
        /// Now + 1 week
        /// </summary>
        [Description("1 week")]
        AfterCurrentTime01Week = 29,

        /// <summary>
        /// Now + 1 month
        /// </summary>
        [Description("1 month")]
        AfterCurrentTime01Month = 30,

        /// <summary>
        /// Now + 1 year
        /// </summary>
        [Description("1 year")]
        AfterCurrentTime01Year = 31
    }
}
