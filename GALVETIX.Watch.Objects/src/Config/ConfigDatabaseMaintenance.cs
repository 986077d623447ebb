/*
 * Holds the settings of a scheduled database maintenance job: when it runs (never, hourly, daily,
 * weekly or monthly) and what it does (backup, data cleanup, log shrinking). It also works out the
 * run times on either side of a given moment. GetNextPlannedRun and GetPrevPlannedRun switch on
 * Mode and read only the schedule properties for that mode. The weekly and monthly cases use the
 * static weekday and month-day helpers to pick the candidate day, then add the time of day.
 * Settings are stored as XML, where OnDeserialize chooses LoadV0 or LoadV1 by major version, and
 * as a binary stream whose write and read methods must keep the same field order.
 */
using GALVETIX.Common.Helpers;
using GALVETIX.Shared.Helpers;
using GALVETIX.Time;
using GALVETIX.Watch.Objects.Commands;
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Legacy;
using System;
using System.IO;
using System.Linq;
using System.Xml;
namespace GALVETIX.Watch.Objects.Config
{
    /// <summary>
    /// The property initializers give a monthly run on day 1 at midnight with backup on. Both XML
    /// loaders pass each property's current value as the fallback, so these defaults survive for
    /// any value the stored data lacks.
    /// </summary>
    public class ConfigDatabaseMaintenance : ConfigBase
    {
        /// <summary>
        /// These names are the XML keys shared by OnSerialize and both loaders. Renaming one stops
        /// existing configurations from loading that value.
        /// </summary>
        private const string NameMinutesPastTheHour = "MinutesPastTheHour";
        private const string NameUseCustomBackupDirectory = "UseCustomBackupDirectory";
        private const string NameDayForWeekScheduler = "DayForWeekScheduler";
        private const string NameTimeOfDayForWeekScheduler = "TimeOfDayForWeekScheduler";

        private const string NameDayForMonthScheduler = "DayForMonthScheduler";
        private const string NameTimeOfDayForMonthScheduler = "TimeOfDayForMonthScheduler";
        private const string NameMode = "Mode";
        private const string NameSchedulerEnabled = "SchedulerEnabled";
        private const string NameDoBackup = "DoBackup";
        private const string NameCustomBackupDirectory = "CustomBackupDirectory";
        private const string NameTimeOfDayForDayScheduler = "TimeOfDayForDayScheduler";
        private const string NameDoCleanData = "DoCleanData";
        private const string NameDataLifeTime = "DataLifeTime";
        private const string NameDeleteAllDataBeforeDate = "DeleteAllDataBeforeDate";
        private const string NameDoShrinkLog = "DoShrinkLog";
        private const string NameLogSizeThreasholdInMB = "LogSizeThreasholdInMB";
        private const string NameSwitchToSIMPLERecoveryModel = "SwitchToSIMPLERecoveryModel";
        private const string NameLastRunDate = "LastRunDate";

        /// <summary>
        /// LoadV0 and the binary format store Mode as its integer value. Reordering or inserting
        /// members would change what previously stored numbers mean.
        /// </summary>
        public enum TimeRangeType { RunNever, RunEveryHour, RunEveryDay, RunEveryWeek, RunEveryMonth }



        public string CustomBackupDirectory { get; set; }
        /// <summary>
        /// The default mode is monthly, so a fresh instance plans runs on DayForMonthScheduler at
        /// TimeOfDayForMonthScheduler.
        /// </summary>
        public TimeRangeType Mode { get; set; } = TimeRangeType.RunEveryMonth;
        /// <summary>
        /// Neither planning method reads this flag. It is only stored, loaded and compared in
        /// Equals.
        /// </summary>
        public bool SchedulerEnabled = false;

        public bool DoBackup { get; set; } = true;
        public override ConfigType Type => ConfigType.DbMaintenance;
        public override Version GetVersion() { return new Version(1, 0); }
        /// <summary>
        /// When loading the older XML format, this is forced to false unless CustomBackupDirectory
        /// exists on disk at load time.
        /// </summary>
        public bool UseCustomBackupDirectory { get; set; }

        //Plan for HOURS
        public TimeSpan MinutesPastTheHour { get; set; } = TimeSpan.Zero;


        //Plan for DAY
        public TimeSpan TimeOfDayForDayScheduler { get; set; } = TimeSpan.Zero;


        //Plan for WEEK
        public DayOfWeek DayForWeekScheduler { get; set; } = DayOfWeek.Monday;
        /// <summary>
        /// Added to the weekday found by GetNextWeekday or GetPrevWeekday to form the weekly run
        /// instant.
        /// </summary>
        public TimeSpan TimeOfDayForWeekScheduler { get; set; } = TimeSpan.Zero;


        //Plan for MONTH
        public int DayForMonthScheduler { get; set; } = 1; //value from 1-31
        /// <summary>
        /// Added to the day picked by the month-day helpers. Those helpers clamp a
        /// DayForMonthScheduler beyond the month's length to its last day; for example, 31 in April
        /// gives the 30th.
        /// </summary>
        public TimeSpan TimeOfDayForMonthScheduler { get; set; } = TimeSpan.Zero;




        //Optimize database
        public bool DoCleanData { get; set; }
        /// <summary>
        /// Stored, loaded and compared with the other settings. The planning methods never read it.
        /// </summary>
        public TimeSpan DataLifeTime { get; set; } = TimeSpan.FromDays(10);
        /// <summary>
        /// Evaluated once per instance when it is constructed, from today's date. Two fresh
        /// instances created on different days therefore differ here, and Equals reports them
        /// unequal until one is loaded from stored data.
        /// </summary>
        public DateTimeEx DeleteAllDataBeforeDate { get; set; } = new DateTimeEx((DateTime)DateTimeEx.Today.AddDays(-10));


        //Shrink DB log
        public bool DoShrinkLog { get; set; }
        /// <summary>
        /// Stored as a plain Int32 in the binary format and as an int in XML.
        /// </summary>
        public int LogSizeThreasholdInMB { get; set; } = 10;

        public bool SwitchToSIMPLERecoveryModel { get; set; } = true;
        /// <summary>
        /// Leaves every setting at its initializer default.
        /// </summary>
        public ConfigDatabaseMaintenance() { }

        public ConfigDatabaseMaintenance(XmlNode xml)
        {
            // The cast throws InvalidCastException when the node is not an element, for example an
            // attribute or text node.
            Deserialize((XmlElement)xml);
        }
        public ConfigDatabaseMaintenance(string xml)
        {
            // Builds the instance from an XML string instead of a node. The property initializers
            // have already run, so the loaders' fallbacks are the defaults.
            DeserializeXml(xml);
        }

        /// <summary>
        /// Returns the first run instant at or after date for the current Mode. An input that falls
        /// exactly on a run instant returns that same instant, because every branch moves on only
        /// when date is strictly later.
        /// </summary>
        public DateTimeEx GetNextPlannedRun(DateTimeEx date)
        {
            switch (Mode)
            {
                // MinValue for never, paired with MaxValue from GetPrevPlannedRun, gives callers
                // an inverted window that contains no date.
                case TimeRangeType.RunNever: return DateTimeEx.MinValue;
                case TimeRangeType.RunEveryHour:
                    {
                        // The rest of this case treats res as the start of the hour containing
                        // date, with minutes, seconds and milliseconds removed.
                        var res = DateTimeHelper.Truncate(date, TimeSpan.TicksPerMinute);
                        res = DateTimeHelper.Truncate(res, TimeSpan.TicksPerSecond);
                        res = DateTimeHelper.Truncate(res, TimeSpan.TicksPerHour);
                        res = DateTimeHelper.Truncate(res, TimeSpan.TicksPerMillisecond);

                        DateTimeEx curRunDate = res.Add(this.MinutesPastTheHour);
                        // Example: with MinutesPastTheHour 15 and date 10:40, curRunDate is 10:15.
                        // Date is later, so the result is 11:15. At 10:10 the result is 10:15.
                        if (date > curRunDate)
                        {
                            DateTimeEx nextPlannedStart = res.AddHours(1);
                            nextPlannedStart = nextPlannedStart.Add(this.MinutesPastTheHour);
                            return nextPlannedStart;
                        }
                        return res.Add(this.MinutesPastTheHour);
                    }
                case TimeRangeType.RunEveryDay:
                    {
                        // Works from the midnight of the input's server date, so the daily run
                        // instant is that midnight plus TimeOfDayForDayScheduler.
                        DateTime curDate = date.ServerDateTime.Date;
                        DateTimeEx curRunDate = new DateTimeEx(curDate);
                        curRunDate = curRunDate.Add(this.TimeOfDayForDayScheduler);

                        // Example: with a run time of 15:22, an input at 16:00 has passed today's
                        // run, so tomorrow at 15:22 is returned. An input at 15:22 exactly returns
                        // today's 15:22.
                        if (date > curRunDate)
                        {
                            DateTimeEx nextPlannedStart = new DateTimeEx(curDate).AddDays(1);
                            nextPlannedStart = nextPlannedStart.Add(this.TimeOfDayForDayScheduler);
                            return nextPlannedStart;
                        }

                        return new DateTimeEx(curDate).Add(this.TimeOfDayForDayScheduler);
                    }
                case TimeRangeType.RunEveryWeek:
                    {
                        DateTime curDate = date.ServerDateTime.Date;
                        // GetNextWeekday counts from today inclusive, so on the scheduled weekday
                        // itself it returns today.
                        DateTimeEx nextWeekday = ConfigDatabaseMaintenance.GetNextWeekday(new DateTimeEx(curDate), this.DayForWeekScheduler);
                        DateTimeEx curRunDate = nextWeekday.Add(this.TimeOfDayForWeekScheduler);

                        //if now == day of run
                        if (date.ServerDateTime.Date.Equals(curRunDate.ServerDateTime.Date) && date.ServerDateTime.TimeOfDay > this.TimeOfDayForWeekScheduler)
                        {
                            // Today is the run day but its time has passed, so the search restarts
                            // from tomorrow. That lands on the same weekday seven days later.
                            nextWeekday = ConfigDatabaseMaintenance.GetNextWeekday(
                                new DateTimeEx((date.ServerDateTime.Date).AddDays(1)),
                                this.DayForWeekScheduler);
                            return new DateTimeEx((DateTime)nextWeekday.Add(this.TimeOfDayForWeekScheduler));
                        }

                        return new DateTimeEx((DateTime)curRunDate);
                    }
                case TimeRangeType.RunEveryMonth:
                    {
                        //planned date
                        DateTime curDate = date.ServerDateTime.Date;
                        // Passing true lets the current month's run day count. If today is past
                        // that day, the helper already moves to next month.
                        DateTimeEx planned = ConfigDatabaseMaintenance.GetNextMonthday(new DateTimeEx(curDate), this.DayForMonthScheduler, true);
                        DateTimeEx curRunDate = planned.Add(this.TimeOfDayForMonthScheduler);

                        //if now == day of run
                        if (date.ServerDateTime.Date.Equals(curRunDate.ServerDateTime.Date))
                        {
                            // Example: with day 13 at 15:22, an input of the 13th at 16:00 has
                            // missed today's run. The helper is called again with false, which
                            // forces next month's 13th.
                            if (date.ServerDateTime.TimeOfDay > this.TimeOfDayForMonthScheduler)
                            {
                                // With includeCurrentMonth false, GetNextMonthday always skips to
                                // the following month and clamps the day to that month's length.
                                planned = ConfigDatabaseMaintenance.GetNextMonthday(new DateTimeEx(date.ServerDateTime.Date), this.DayForMonthScheduler, false);
                                return new DateTimeEx((DateTime)planned.Add(this.TimeOfDayForMonthScheduler));
                            }
                        }

                        return new DateTimeEx((DateTime)curRunDate);
                    }
                // Reached when Mode holds a number outside the enum. Such a value can arrive
                // because the binary reader and LoadV0 cast stored integers directly.
                default: throw new InvalidOperationException("Unexpected Mode: " + this.Mode);
            }
        }
        /// <summary>
        /// Mirror of GetNextPlannedRun: returns the last run instant at or before date. An input
        /// exactly on a run instant returns that instant, since each branch steps back only when
        /// date is strictly earlier.
        /// </summary>
        public DateTimeEx GetPrevPlannedRun(DateTimeEx date)
        {
            switch (Mode)
            {
                // MaxValue for never, paired with MinValue from the next-run method, gives an
                // inverted window.
                case TimeRangeType.RunNever: return DateTimeEx.MaxValue;
                case TimeRangeType.RunEveryHour:
                    {
                        DateTimeEx res = DateTimeHelper.Truncate(date, TimeSpan.TicksPerMinute);
                        res = DateTimeHelper.Truncate(res, TimeSpan.TicksPerHour);
                        res = DateTimeHelper.Truncate(res, TimeSpan.TicksPerSecond);
                        res = DateTimeHelper.Truncate(res, TimeSpan.TicksPerMillisecond);

                        DateTimeEx curRunDate = res.Add(this.MinutesPastTheHour);
                        // Example: with MinutesPastTheHour 15 and date 10:05, this hour's run at
                        // 10:15 is still ahead, so 09:15 is returned. At 10:20 the result is
                        // 10:15.
                        if (date < curRunDate)
                        {
                            DateTimeEx nextPlannedStart = res.AddHours(-1);
                            nextPlannedStart = nextPlannedStart.Add(this.MinutesPastTheHour);
                            return nextPlannedStart;
                        }

                        return res.Add(this.MinutesPastTheHour);
                    }
                case TimeRangeType.RunEveryDay:
                    {
                        DateTime curDate = date.LocalDateTime.Date;
                        DateTime curRunDate = curDate.Add(this.TimeOfDayForDayScheduler);

                        // Example: with a run time of 15:22 and an input at 09:00, today's run has
                        // not happened yet, so yesterday at 15:22 is returned.
                        if (date < curRunDate)
                        {
                            return new DateTimeEx(curDate.AddDays(-1).Add(this.TimeOfDayForDayScheduler));
                        }

                        return new DateTimeEx(curDate.Add(this.TimeOfDayForDayScheduler));
                    }
                case TimeRangeType.RunEveryWeek:
                    {
                        DateTime curDate = date.LocalDateTime.Date;
                        // GetPrevWeekday counts backwards from today inclusive, so on the
                        // scheduled weekday it returns today.
                        DateTimeEx nextWeekday = ConfigDatabaseMaintenance.GetPrevWeekday(new DateTimeEx(curDate), this.DayForWeekScheduler);
                        DateTimeEx curRunDate = nextWeekday.Add(this.TimeOfDayForWeekScheduler);

                        //if now == day of run
                        if (date.LocalDateTime.Date.Equals(curRunDate.ServerDateTime.Date) && date.LocalDateTime.TimeOfDay < this.TimeOfDayForWeekScheduler)
                        {
                            curDate = date.LocalDateTime.Date;
                            // Today is the run day but the run time is still ahead, so the search
                            // restarts from yesterday. That reaches the same weekday one week
                            // earlier.
                            nextWeekday = ConfigDatabaseMaintenance.GetPrevWeekday(new DateTimeEx(curDate.AddDays(-1)),
                                this.DayForWeekScheduler);
                            return nextWeekday.Add(this.TimeOfDayForWeekScheduler);
                        }

                        return curRunDate;
                    }
                case TimeRangeType.RunEveryMonth:
                    {
                        //planned date
                        DateTime curDate = date.LocalDateTime.Date;
                        // Passing true lets the current month count. If today is before the run
                        // day, the helper falls back to the previous month.
                        DateTimeEx planned = ConfigDatabaseMaintenance.GetPrevMonthday(new DateTimeEx(curDate), this.DayForMonthScheduler, true);
                        DateTimeEx curRunDate = planned.Add(this.TimeOfDayForMonthScheduler);


                        //if now == day of run
                        if (date.LocalDateTime.Date.Equals(curRunDate.ServerDateTime.Date))
                        {
                            // Example: with day 13 at 15:22, an input of the 13th at 09:00 is
                            // before today's run. The helper with false returns the previous
                            // month's 13th.
                            if (date.LocalDateTime.TimeOfDay < this.TimeOfDayForMonthScheduler)
                            {
                                curDate = date.LocalDateTime.Date;
                                planned = ConfigDatabaseMaintenance.GetPrevMonthday(new DateTimeEx(curDate), this.DayForMonthScheduler, false);
                                return planned.Add(this.TimeOfDayForMonthScheduler);
                            }
                        }

                        // Here the run day has passed, or today is the run day and its time has
                        // been reached, so this month's planned instant is returned.
                        return curRunDate;
                    }
                default: throw new InvalidOperationException("Unexpected Mode: " + this.Mode);
            }
        }

        /// <summary>
        /// Overwrites the given instance's Mode and MinutesPastTheHour. It then steps minute by
        /// minute from three days before now to three days after, computing the window of previous
        /// and next runs at each step.
        /// </summary>
        public static void TestHour(ConfigDatabaseMaintenance obj)
        {
            obj.Mode = TimeRangeType.RunEveryHour;
            obj.MinutesPastTheHour = TimeSpan.FromMinutes(59);

            DateTimeEx curDate = DateTimeEx.Now.AddDays(-3);
            DateTimeEx endDate = DateTimeEx.Now.AddDays(3);
            DateTimeEx curstep = curDate.AddHours(3).AddMinutes(-10);
            TimeSpan span = TimeSpan.FromMinutes(1);
            while (curstep <= endDate)
            {
                DateTimeEx pred = obj.GetPrevPlannedRun(curstep);
                DateTimeEx next = obj.GetNextPlannedRun(curstep);

                string tst = string.Format("[{0}] Window: {1} - {2}", curstep, pred, next);

                curstep += span;
            }

        }
        /// <summary>
        /// Sets a daily run at 15:22 on the instance. It then sweeps thirty days around now in
        /// half-hour steps, computing both planned runs at each step.
        /// </summary>
        public static void TestDay(ConfigDatabaseMaintenance obj)
        {
            obj.Mode = TimeRangeType.RunEveryDay;
            obj.TimeOfDayForDayScheduler = TimeSpan.FromHours(15) + TimeSpan.FromMinutes(22);

            DateTimeEx curDate = DateTimeEx.Now.AddDays(-15);
            DateTimeEx endDate = DateTimeEx.Now.AddDays(15);
            DateTimeEx curstep = curDate.AddHours(3).AddMinutes(-10);
            TimeSpan span = TimeSpan.FromMinutes(30);
            while (curstep <= endDate)
            {
                DateTimeEx pred = obj.GetPrevPlannedRun(curstep);
                DateTimeEx next = obj.GetNextPlannedRun(curstep);

                string tst = string.Format("[{0}] Window: {1} - {2}", curstep, pred, next);

                curstep += span;
            }

        }
        /// <summary>
        /// Sets a Friday 15:22 weekly run on the instance. It then sweeps eighty days around now in
        /// five-hour steps through both planners.
        /// </summary>
        public static void TestWeek(ConfigDatabaseMaintenance obj)
        {
            obj.Mode = TimeRangeType.RunEveryWeek;
            obj.DayForWeekScheduler = DayOfWeek.Friday;
            obj.TimeOfDayForWeekScheduler = TimeSpan.FromHours(15) + TimeSpan.FromMinutes(22);

            DateTimeEx curDate = DateTimeEx.Now.AddDays(-40);
            DateTimeEx endDate = DateTimeEx.Now.AddDays(40);
            DateTimeEx curstep = curDate.AddHours(3).AddMinutes(-10);
            TimeSpan span = TimeSpan.FromMinutes(5 * 60);
            while (curstep <= endDate)
            {
                DateTimeEx pred = obj.GetPrevPlannedRun(curstep);
                DateTimeEx next = obj.GetNextPlannedRun(curstep);

                string tst = string.Format("[{0}] Window: {1} - {2}", curstep, pred, next);

                curstep += span;
            }

        }
        /// <summary>
        /// Sets a monthly run on the 13th at 15:22 on the instance. It then sweeps eighty days
        /// around now in five-hour steps through both planners.
        /// </summary>
        public static void TestMonth(ConfigDatabaseMaintenance obj)
        {
            obj.Mode = TimeRangeType.RunEveryMonth;
            obj.DayForMonthScheduler = 13;
            obj.TimeOfDayForMonthScheduler = TimeSpan.FromHours(15) + TimeSpan.FromMinutes(22);

            DateTimeEx curDate = DateTimeEx.Now.AddDays(-40);
            DateTimeEx endDate = DateTimeEx.Now.AddDays(40);
            DateTimeEx curstep = curDate.AddHours(3).AddMinutes(-10);
            TimeSpan span = TimeSpan.FromMinutes(5 * 60);
            while (curstep <= endDate)
            {
                DateTimeEx pred = obj.GetPrevPlannedRun(curstep);
                DateTimeEx next = obj.GetNextPlannedRun(curstep);

                string tst = string.Format("[{0}] Window: {1} - {2}", curstep, pred, next);

                curstep += span;
            }

        }

        public static DateTimeEx GetNextWeekday(DateTimeEx start, DayOfWeek day)
        {
            // The (... + 7) % 7 ensures we end up with a value in the range [0, 6]
            int daysToAdd = ((int)day - (int)start.ServerDateTime.DayOfWeek + 7) % 7;
            // Example: a Friday target from a Wednesday start gives (5 - 3 + 7) % 7 = 2 days
            // ahead. From a Friday start it gives 0, returning the start itself.
            return start.AddDays(daysToAdd);
        }
        public static DateTimeEx GetPrevWeekday(DateTimeEx start, DayOfWeek day)
        {
            // The (... - 7) % 7 ensures we end up with a value in the range [-6, 0]
            int daysToAdd = ((int)day - (int)start.ServerDateTime.DayOfWeek - 7) % 7;
            // Example: a Friday target from a Wednesday start gives (5 - 3 - 7) % 7 = -5 in C#,
            // the previous Friday. From a Saturday it gives -8 % 7 = -1. From a Friday it gives -7
            // % 7 = 0.
            return start.AddDays(daysToAdd);
        }
        /// <summary>
        /// Returns a date with no time part, except that the month-shift path keeps whatever time
        /// AddMonths carries. When includeCurrentMonth is true and the start's day is after the
        /// target day, control falls through to next month.
        /// </summary>
        public static DateTimeEx GetNextMonthday(DateTimeEx start, int day, bool includeCurrentMonth)
        {
            //if now == day of run
            if (start.ServerDateTime.Day == day && includeCurrentMonth)
                return new DateTimeEx(start.ServerDateTime.Date);


            // The target is later this month. If the month is too short, its last day is used; for
            // example, day 31 from April 10 gives April 30.
            if (start.ServerDateTime.Day < day && includeCurrentMonth)
            {
                int maxD = DateTimeEx.DaysInMonth(start.ServerDateTime.Year, start.ServerDateTime.Month);
                if (day > maxD)
                    return new DateTimeEx(start.ServerDateTime.Year, start.ServerDateTime.Month, maxD);

                return new DateTimeEx(start.ServerDateTime.Year, start.ServerDateTime.Month, day);
            }

            // Next month is used when the current month is excluded or its run day has already
            // passed. For example, day 13 from the 20th gives next month's 13th, and day 31
            // landing in February gives February's last day.
            DateTimeEx newtime = start.AddMonths(1);
            int dd = DateTimeEx.DaysInMonth(newtime.LocalDateTime.Year, newtime.LocalDateTime.Month);
            if (day > dd)
                return new DateTimeEx(newtime.LocalDateTime.Year, newtime.LocalDateTime.Month, dd);

            return new DateTimeEx(newtime.LocalDateTime.Year, newtime.LocalDateTime.Month, day);
        }
        /// <summary>
        /// Counterpart of GetNextMonthday. When includeCurrentMonth is true and today is before the
        /// target day, it falls through to the previous month.
        /// </summary>
        public static DateTimeEx GetPrevMonthday(DateTimeEx start, int day, bool includeCurrentMonth)
        {
            //if now == day of run
            if (start.ServerDateTime.Day == day && includeCurrentMonth)
                return new DateTimeEx(start.ServerDateTime.Date);

            // The target day has already passed this month, so it is a valid date in this month
            // and needs no clamping; for example, day 13 from the 20th gives the 13th.
            if (start.ServerDateTime.Day > day && includeCurrentMonth)
                return new DateTimeEx(start.ServerDateTime.Year, start.ServerDateTime.Month, day);

            // The previous month is used when the current month is excluded or its run day is
            // still ahead. The day is clamped to that month's length; for example, day 31 from
            // March 10 gives February's last day.
            DateTimeEx newtime = start.AddMonths(-1);
            int dd = DateTimeEx.DaysInMonth(newtime.LocalDateTime.Year, newtime.LocalDateTime.Month);
            if (day > dd)
                return new DateTimeEx(newtime.LocalDateTime.Year, newtime.LocalDateTime.Month, dd);

            return new DateTimeEx(newtime.LocalDateTime.Year, newtime.LocalDateTime.Month, day);
        }

        /// <summary>
        /// Writes every setting under its name constant. Only LoadV1 reads this layout back, since
        /// GetVersion reports major version 1.
        /// </summary>
        public override void OnSerialize(XmlNode node)
        {
            Xml_Helper.AddValue(node, NameMode, this.Mode);
            Xml_Helper.AddValue(node, NameSchedulerEnabled, this.SchedulerEnabled);
            Xml_Helper.AddValue(node, NameMinutesPastTheHour, this.MinutesPastTheHour);
            Xml_Helper.AddValue(node, NameTimeOfDayForDayScheduler, this.TimeOfDayForDayScheduler);
            Xml_Helper.AddValue(node, NameDayForWeekScheduler, this.DayForWeekScheduler);
            Xml_Helper.AddValue(node, NameTimeOfDayForWeekScheduler, this.TimeOfDayForWeekScheduler);
            Xml_Helper.AddValue(node, NameDayForMonthScheduler, this.DayForMonthScheduler);
            Xml_Helper.AddValue(node, NameTimeOfDayForMonthScheduler, this.TimeOfDayForMonthScheduler);

            Xml_Helper.AddValue(node, NameDoBackup, this.DoBackup);
            Xml_Helper.AddValue(node, NameUseCustomBackupDirectory, this.UseCustomBackupDirectory);
            Xml_Helper.AddValue(node, NameCustomBackupDirectory, this.CustomBackupDirectory);

            Xml_Helper.AddValue(node, NameDoCleanData, this.DoCleanData);
            Xml_Helper.AddValue(node, NameDataLifeTime, this.DataLifeTime);
            // The date is written as its own serialized string. LoadV1 reads it back through
            // DateTimeEx.DeserializeXml rather than as a simple value.
            Xml_Helper.AddValue(node, NameDeleteAllDataBeforeDate, this.DeleteAllDataBeforeDate.SerializeXml());

            Xml_Helper.AddValue(node, NameDoShrinkLog, this.DoShrinkLog);
            Xml_Helper.AddValue(node, NameLogSizeThreasholdInMB, this.LogSizeThreasholdInMB);
            Xml_Helper.AddValue(node, NameSwitchToSIMPLERecoveryModel, this.SwitchToSIMPLERecoveryModel);
        }
        /// <summary>
        /// Selects the loader by the stored major version: 0 for the older format, 1 for the
        /// current one. Any other major version throws.
        /// </summary>
        public override void OnDeserialize(XmlNode node, Version version)
        {
            switch (version.Major)
            {
                case 0: LoadV0(node); return;
                case 1: LoadV1(node); return;
                default: throw new ArgumentException(string.Format(Properties.Resources.exc_unknownConfFile, nameof(GetType)));
            }
        }
        /// <summary>
        /// Reads the older format through L_XmlHelper. Each value keeps its current setting when
        /// the stored one is absent or unparsable.
        /// </summary>
        internal void LoadV0(XmlNode rootNode)
        {
            // The fallback string is RunNever's number. A value that cannot be parsed as an int
            // leaves Mode unchanged, while any parsed int is cast without a range check.
            if (int.TryParse(L_XmlHelper.GetAttributeValue(rootNode, NameMode, Convert.ToString((int)TimeRangeType.RunNever)), out int mode))
                this.Mode = (TimeRangeType)mode;
            if (bool.TryParse(L_XmlHelper.GetAttributeValue(rootNode, NameSchedulerEnabled, Convert.ToString(SchedulerEnabled)), out bool bmode))
                this.SchedulerEnabled = bmode;

            this.MinutesPastTheHour = L_XmlHelper.TryGetTimeSpan(rootNode, NameMinutesPastTheHour, MinutesPastTheHour);
            this.TimeOfDayForDayScheduler = L_XmlHelper.TryGetTimeSpan(rootNode, NameTimeOfDayForDayScheduler, TimeOfDayForDayScheduler);
            this.DayForWeekScheduler = (DayOfWeek)L_XmlHelper.TryGetInt(rootNode, NameDayForWeekScheduler, (int)DayForWeekScheduler);
            this.TimeOfDayForWeekScheduler = L_XmlHelper.TryGetTimeSpan(rootNode, NameTimeOfDayForWeekScheduler, TimeOfDayForWeekScheduler);
            
            this.DayForMonthScheduler = L_XmlHelper.TryGetInt(rootNode, NameDayForMonthScheduler, DayForMonthScheduler);
            this.TimeOfDayForMonthScheduler = L_XmlHelper.TryGetTimeSpan(rootNode, NameTimeOfDayForMonthScheduler, TimeOfDayForMonthScheduler);


            this.DoBackup = L_XmlHelper.TryGetBoolean(rootNode, NameDoBackup, DoBackup);
            this.CustomBackupDirectory = L_XmlHelper.TryGetString(rootNode, NameCustomBackupDirectory, CustomBackupDirectory);
            // Directory.Exists returns false for a null or missing path, so the flag is loaded as
            // true only when the stored directory is present on this machine.
            this.UseCustomBackupDirectory = Directory.Exists(this.CustomBackupDirectory) && L_XmlHelper.TryGetBoolean(rootNode, NameUseCustomBackupDirectory, UseCustomBackupDirectory);

            this.DoCleanData = L_XmlHelper.TryGetBoolean(rootNode, NameDoCleanData, DoCleanData);
            this.DataLifeTime = L_XmlHelper.TryGetTimeSpan(rootNode, NameDataLifeTime, DataLifeTime);
            // The parsed date comes back through the out parameter, and the current value is
            // supplied as its fallback.
            L_XmlHelper.TryGetDateTime(rootNode, NameDeleteAllDataBeforeDate, out DateTimeEx dt_, DeleteAllDataBeforeDate);
            this.DeleteAllDataBeforeDate = dt_;
            this.DoShrinkLog = L_XmlHelper.TryGetBoolean(rootNode, NameDoShrinkLog, DoShrinkLog);
            this.LogSizeThreasholdInMB = L_XmlHelper.TryGetInt(rootNode, NameLogSizeThreasholdInMB, LogSizeThreasholdInMB);
            this.SwitchToSIMPLERecoveryModel = L_XmlHelper.TryGetBoolean(rootNode, NameSwitchToSIMPLERecoveryModel, SwitchToSIMPLERecoveryModel);
        }
        /// <summary>
        /// Reads the current format written by OnSerialize(XmlNode). Every field except
        /// CustomBackupDirectory passes its current value as the fallback.
        /// </summary>
        private void LoadV1(XmlNode node)
        {
            this.Mode = Xml_Helper.GetValueEnum<TimeRangeType>(node, NameMode, Mode);
            this.SchedulerEnabled = Xml_Helper.GetSimpleValueBool(node, NameSchedulerEnabled, SchedulerEnabled);
            this.MinutesPastTheHour = Xml_Helper.GetSimpleValueTimeSpan(node, NameMinutesPastTheHour, MinutesPastTheHour);
            this.TimeOfDayForDayScheduler = Xml_Helper.GetSimpleValueTimeSpan(node, NameTimeOfDayForDayScheduler, TimeOfDayForDayScheduler);
            this.DayForWeekScheduler = Xml_Helper.GetValueEnum<DayOfWeek>(node, NameDayForWeekScheduler, DayForWeekScheduler);
            this.TimeOfDayForWeekScheduler = Xml_Helper.GetSimpleValueTimeSpan(node, NameTimeOfDayForWeekScheduler, TimeOfDayForWeekScheduler);
            this.DayForMonthScheduler = Xml_Helper.GetSimpleValueInt(node, NameDayForMonthScheduler, DayForMonthScheduler);
            this.TimeOfDayForMonthScheduler = Xml_Helper.GetSimpleValueTimeSpan(node, NameTimeOfDayForMonthScheduler, TimeOfDayForMonthScheduler);


            this.DoBackup = Xml_Helper.GetSimpleValueBool(node, NameDoBackup, DoBackup);
            this.UseCustomBackupDirectory = Xml_Helper.GetSimpleValueBool(node, NameUseCustomBackupDirectory, UseCustomBackupDirectory);
            // No fallback is given here, so the directory is replaced with whatever GetValueStr
            // returns for a missing key.
            this.CustomBackupDirectory = Xml_Helper.GetValueStr(node, NameCustomBackupDirectory);

            this.DoCleanData = Xml_Helper.GetSimpleValueBool(node, NameDoCleanData, DoCleanData);
            this.DataLifeTime = Xml_Helper.GetSimpleValueTimeSpan(node, NameDataLifeTime, DataLifeTime);
            // Parses the nested serialized date string and keeps the current date as the fallback.
            this.DeleteAllDataBeforeDate = DateTimeEx.DeserializeXml(Xml_Helper.GetValueStr(node, NameDeleteAllDataBeforeDate), DeleteAllDataBeforeDate);

            this.DoShrinkLog = Xml_Helper.GetSimpleValueBool(node, NameDoShrinkLog, DoShrinkLog);
            this.LogSizeThreasholdInMB = Xml_Helper.GetSimpleValueInt(node, NameLogSizeThreasholdInMB, LogSizeThreasholdInMB);
            this.SwitchToSIMPLERecoveryModel = Xml_Helper.GetSimpleValueBool(node, NameSwitchToSIMPLERecoveryModel, SwitchToSIMPLERecoveryModel);
        }
        /// <summary>
        /// The binary layout is defined purely by call order. OnDeserialize(BinaryReader) must read
        /// the same types in the same sequence, so adding, removing or moving a field breaks
        /// previously written data.
        /// </summary>
        protected override void OnSerialize(BinaryWriter writer)
        {
            writer.Write(this.SchedulerEnabled);
            writer.ExWrite(this.MinutesPastTheHour);
            writer.ExWrite(this.TimeOfDayForDayScheduler);
            // The weekday is written as a nullable int so that it pairs with ExReadNullableInt on
            // the read side.
            writer.ExWrite((int?)(int)this.DayForWeekScheduler);
            writer.ExWrite(this.TimeOfDayForWeekScheduler);
            writer.Write(this.DayForMonthScheduler);
            writer.ExWrite(this.TimeOfDayForMonthScheduler);
            // Mode is written after the schedule fields rather than first, and as a plain Int32 of
            // the enum value.
            writer.Write((int)this.Mode);
            writer.Write(this.DoBackup);
            writer.Write(this.UseCustomBackupDirectory);
            writer.ExWrite(this.CustomBackupDirectory);
            writer.Write(this.DoCleanData);
            writer.ExWrite(this.DataLifeTime);
            this.DeleteAllDataBeforeDate.Serialize(writer);
            writer.Write(this.DoShrinkLog);
            writer.Write(this.LogSizeThreasholdInMB);
            writer.Write(this.SwitchToSIMPLERecoveryModel);
        }
        /// <summary>
        /// Reads fields in exactly the order OnSerialize(BinaryWriter) writes them. Each enum is
        /// cast from its stored integer without validation.
        /// </summary>
        protected override void OnDeserialize(BinaryReader reader)
        {
            this.SchedulerEnabled = reader.ReadBoolean();
            this.MinutesPastTheHour = reader.ExReadTimeSpan();
            this.TimeOfDayForDayScheduler = reader.ExReadTimeSpan();
            // The nullable int read back is cast straight to DayOfWeek.
            this.DayForWeekScheduler = (DayOfWeek)reader.ExReadNullableInt();
            this.TimeOfDayForWeekScheduler = reader.ExReadTimeSpan();
            this.DayForMonthScheduler = reader.ReadInt32();
            this.TimeOfDayForMonthScheduler = reader.ExReadTimeSpan();
            this.Mode = (TimeRangeType)reader.ReadInt32();
            this.DoBackup = reader.ReadBoolean();
            this.UseCustomBackupDirectory = reader.ReadBoolean();
            this.CustomBackupDirectory = reader.ExReadString();
            this.DoCleanData = reader.ReadBoolean();
            this.DataLifeTime = reader.ExReadTimeSpan();
            this.DeleteAllDataBeforeDate = DateTimeEx.Deserialize(reader, false);
            this.DoShrinkLog = reader.ReadBoolean();
            this.LogSizeThreasholdInMB = reader.ReadInt32();
            this.SwitchToSIMPLERecoveryModel = reader.ReadBoolean();
        }

        /// <summary>
        /// Equal only when the base state matches, the other object is this type, and all seventeen
        /// settings match field by field.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!base.Equals(obj))
                return false;

            if (!(obj is ConfigDatabaseMaintenance b)) return false;

            if (SchedulerEnabled != b.SchedulerEnabled) return false;
            if (MinutesPastTheHour != b.MinutesPastTheHour) return false;
            if (TimeOfDayForDayScheduler != b.TimeOfDayForDayScheduler) return false;
            if (DayForWeekScheduler != b.DayForWeekScheduler) return false;
            if (TimeOfDayForWeekScheduler != b.TimeOfDayForWeekScheduler) return false;
            if (DayForMonthScheduler != b.DayForMonthScheduler) return false;
            if (TimeOfDayForMonthScheduler != b.TimeOfDayForMonthScheduler) return false;
            if (Mode != b.Mode) return false;
            if (DoBackup != b.DoBackup) return false;
            if (UseCustomBackupDirectory != b.UseCustomBackupDirectory) return false;
            if (CustomBackupDirectory != b.CustomBackupDirectory) return false;
            if (DoCleanData != b.DoCleanData) return false;
            if (DataLifeTime != b.DataLifeTime) return false;
            // Compared with DateTimeEx's inequality operator, so two fresh instances created on
            // different days are unequal here.
            if (DeleteAllDataBeforeDate != b.DeleteAllDataBeforeDate) return false;
            if (DoShrinkLog != b.DoShrinkLog) return false;
            if (LogSizeThreasholdInMB != b.LogSizeThreasholdInMB) return false;
            if (SwitchToSIMPLERecoveryModel != b.SwitchToSIMPLERecoveryModel) return false;


            return true;
        }


    }
}
