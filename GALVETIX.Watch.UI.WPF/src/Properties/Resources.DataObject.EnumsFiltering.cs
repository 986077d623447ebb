/*
 * Holds a set of named string values, grouped by name prefix (Enum_, Error, Filter_, Filtering_),
 * as read-write properties on a data object nested privately inside Resources. Each getter returns
 * its backing field as stored. Each setter first writes the backing field and then passes its own
 * property name to OnPropertyChanged. That order lets a listener that reads the property during
 * the change notification see the new value. Because the nested class is private, only code inside
 * Resources can name or create it; code outside can hold it only as IResources_DO,
 * INotifyPropertyChanged or object. No setter validates, compares or transforms its input, so null
 * and repeated values go straight to the field and each assignment reaches OnPropertyChanged.
 */
namespace GALVETIX.Watch.UI.WPF.Properties
{
    public partial class Resources
    {
        #region Members

        private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged
        {
            /// <summary>
            /// Most properties here follow the pattern "Enum_" + type name + "_" + member name;
            /// this is the only DayOfWeek entry in this group. The getter applies no fallback, so a
            /// reader gets exactly what the last assignment stored, including null.
            /// </summary>
            public string Enum_DayOfWeek_Wednesday
            {
                get { return _Enum_DayOfWeek_Wednesday; }
                // The field is written before OnPropertyChanged is called; a handler that reads
                // Enum_DayOfWeek_Wednesday while handling the change therefore gets the new text.
                // Swapping the two statements would let it read the old value.
                set { _Enum_DayOfWeek_Wednesday = value; OnPropertyChanged(nameof(Enum_DayOfWeek_Wednesday)); }
            }
            /// <summary>
            /// The six ExportExtensionType entries are independent. Setting
            /// Enum_ExportExtensionType_pdf hands only "Enum_ExportExtensionType_pdf" to
            /// OnPropertyChanged, so a listener on Enum_ExportExtensionType_csv is not told about
            /// it, even when both change together.
            /// </summary>
            public string Enum_ExportExtensionType_csv
            {
                get { return _Enum_ExportExtensionType_csv; }
                // nameof resolves at compile time to the exact property name, so renaming the
                // property also renames the string handed to OnPropertyChanged. A hand-typed
                // literal could drift from the name that listeners use to match the change.
                set { _Enum_ExportExtensionType_csv = value; OnPropertyChanged(nameof(Enum_ExportExtensionType_csv)); }
            }
            public string Enum_ExportExtensionType_html
            {
                get { return _Enum_ExportExtensionType_html; }
                set { _Enum_ExportExtensionType_html = value; OnPropertyChanged(nameof(Enum_ExportExtensionType_html)); }
            }
            public string Enum_ExportExtensionType_pdf
            {
                get { return _Enum_ExportExtensionType_pdf; }
                set { _Enum_ExportExtensionType_pdf = value; OnPropertyChanged(nameof(Enum_ExportExtensionType_pdf)); }
            }
            public string Enum_ExportExtensionType_png
            {
                get { return _Enum_ExportExtensionType_png; }
                set { _Enum_ExportExtensionType_png = value; OnPropertyChanged(nameof(Enum_ExportExtensionType_png)); }
            }
            public string Enum_ExportExtensionType_rtf
            {
                get { return _Enum_ExportExtensionType_rtf; }
                set { _Enum_ExportExtensionType_rtf = value; OnPropertyChanged(nameof(Enum_ExportExtensionType_rtf)); }
            }
            public string Enum_ExportExtensionType_xlsx
            {
                get { return _Enum_ExportExtensionType_xlsx; }
                // An assignment of the same string twice in a row still runs OnPropertyChanged
                // twice, because the setter does not compare the new value with the stored one.
                set { _Enum_ExportExtensionType_xlsx = value; OnPropertyChanged(nameof(Enum_ExportExtensionType_xlsx)); }
            }
            /// <summary>
            /// Eight FilterIMStatuses entries follow. Each one has its own field and its own
            /// notification, so the set can be updated one entry at a time with no effect on the
            /// others.
            /// </summary>
            public string Enum_FilterIMStatuses_All
            {
                get { return _Enum_FilterIMStatuses_All; }
                set { _Enum_FilterIMStatuses_All = value; OnPropertyChanged(nameof(Enum_FilterIMStatuses_All)); }
            }
            public string Enum_FilterIMStatuses_Closed
            {
                get { return _Enum_FilterIMStatuses_Closed; }
                set { _Enum_FilterIMStatuses_Closed = value; OnPropertyChanged(nameof(Enum_FilterIMStatuses_Closed)); }
            }
            public string Enum_FilterIMStatuses_MyOpenIncidents
            {
                get { return _Enum_FilterIMStatuses_MyOpenIncidents; }
                // Whatever string is passed, including null or an empty string, is stored
                // unchanged and announced; any check on the text must happen before this setter is
                // called.
                set { _Enum_FilterIMStatuses_MyOpenIncidents = value; OnPropertyChanged(nameof(Enum_FilterIMStatuses_MyOpenIncidents)); }
            }
            public string Enum_FilterIMStatuses_PendingAssignment
            {
                get { return _Enum_FilterIMStatuses_PendingAssignment; }
                set { _Enum_FilterIMStatuses_PendingAssignment = value; OnPropertyChanged(nameof(Enum_FilterIMStatuses_PendingAssignment)); }
            }
            public string Enum_FilterIMStatuses_PendingFirstReaction
            {
                get { return _Enum_FilterIMStatuses_PendingFirstReaction; }
                set { _Enum_FilterIMStatuses_PendingFirstReaction = value; OnPropertyChanged(nameof(Enum_FilterIMStatuses_PendingFirstReaction)); }
            }
            public string Enum_FilterIMStatuses_PendingResolution
            {
                get { return _Enum_FilterIMStatuses_PendingResolution; }
                set { _Enum_FilterIMStatuses_PendingResolution = value; OnPropertyChanged(nameof(Enum_FilterIMStatuses_PendingResolution)); }
            }
            public string Enum_FilterIMStatuses_SLABreached
            {
                get { return _Enum_FilterIMStatuses_SLABreached; }
                set { _Enum_FilterIMStatuses_SLABreached = value; OnPropertyChanged(nameof(Enum_FilterIMStatuses_SLABreached)); }
            }
            /// <summary>
            /// The member segment is "SLAtRisk", not "SLABreached"-style casing; nameof keeps this
            /// exact spelling, so a listener comparing names ordinally must use
            /// "Enum_FilterIMStatuses_SLAtRisk".
            /// </summary>
            public string Enum_FilterIMStatuses_SLAtRisk
            {
                get { return _Enum_FilterIMStatuses_SLAtRisk; }
                set { _Enum_FilterIMStatuses_SLAtRisk = value; OnPropertyChanged(nameof(Enum_FilterIMStatuses_SLAtRisk)); }
            }
            /// <summary>
            /// The MonitoringLevel member segments carry their own level prefix. The full name
            /// handed to OnPropertyChanged is, for example,
            /// "Enum_MonitoringLevel_L0_MonitoringDisabled", and a listener that matches on names
            /// must use that whole string, not "Enum_MonitoringLevel_MonitoringDisabled".
            /// </summary>
            public string Enum_MonitoringLevel_L0_MonitoringDisabled
            {
                get { return _Enum_MonitoringLevel_L0_MonitoringDisabled; }
                set { _Enum_MonitoringLevel_L0_MonitoringDisabled = value; OnPropertyChanged(nameof(Enum_MonitoringLevel_L0_MonitoringDisabled)); }
            }
            public string Enum_MonitoringLevel_L1_Diagnostics
            {
                get { return _Enum_MonitoringLevel_L1_Diagnostics; }
                set { _Enum_MonitoringLevel_L1_Diagnostics = value; OnPropertyChanged(nameof(Enum_MonitoringLevel_L1_Diagnostics)); }
            }
            public string Enum_MonitoringLevel_L2_CallMonitoring
            {
                get { return _Enum_MonitoringLevel_L2_CallMonitoring; }
                set { _Enum_MonitoringLevel_L2_CallMonitoring = value; OnPropertyChanged(nameof(Enum_MonitoringLevel_L2_CallMonitoring)); }
            }
            public string Enum_MonitoringLevel_L3_CallParsing
            {
                get { return _Enum_MonitoringLevel_L3_CallParsing; }
                // Every setter in this class ends the same way: store, then notify with its own
                // name. A new property added here keeps that behaviour only if it repeats both
                // steps in this order.
                set { _Enum_MonitoringLevel_L3_CallParsing = value; OnPropertyChanged(nameof(Enum_MonitoringLevel_L3_CallParsing)); }
            }
            /// <summary>
            /// Three RadioLinkType entries; "None" is a member segment like the others and gets its
            /// own stored string, which the getter returns without treating it as absent.
            /// </summary>
            public string Enum_RadioLinkType_GPIO
            {
                get { return _Enum_RadioLinkType_GPIO; }
                set { _Enum_RadioLinkType_GPIO = value; OnPropertyChanged(nameof(Enum_RadioLinkType_GPIO)); }
            }
            public string Enum_RadioLinkType_None
            {
                get { return _Enum_RadioLinkType_None; }
                set { _Enum_RadioLinkType_None = value; OnPropertyChanged(nameof(Enum_RadioLinkType_None)); }
            }
            public string Enum_RadioLinkType_OptionBoard
            {
                get { return _Enum_RadioLinkType_OptionBoard; }
                set { _Enum_RadioLinkType_OptionBoard = value; OnPropertyChanged(nameof(Enum_RadioLinkType_OptionBoard)); }
            }
            /// <summary>
            /// The RelativeTimePreset group is ordered alphabetically by name, not by the time span
            /// the names suggest. Last15Minutes, Last24Hours, Last30Days and Last4Hours appear in
            /// that order, so declaration order carries no meaning about duration.
            /// </summary>
            public string Enum_RelativeTimePreset_BusinessWeekToDate
            {
                get { return _Enum_RelativeTimePreset_BusinessWeekToDate; }
                // As with every setter here, this one neither raises an exception nor ignores
                // input; each call ends in exactly one OnPropertyChanged call with this property's
                // name.
                set { _Enum_RelativeTimePreset_BusinessWeekToDate = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_BusinessWeekToDate)); }
            }
            public string Enum_RelativeTimePreset_Last15Minutes
            {
                get { return _Enum_RelativeTimePreset_Last15Minutes; }
                set { _Enum_RelativeTimePreset_Last15Minutes = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Last15Minutes)); }
            }
            public string Enum_RelativeTimePreset_Last24Hours
            {
                get { return _Enum_RelativeTimePreset_Last24Hours; }
                set { _Enum_RelativeTimePreset_Last24Hours = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Last24Hours)); }
            }
            public string Enum_RelativeTimePreset_Last30Days
            {
                get { return _Enum_RelativeTimePreset_Last30Days; }
                set { _Enum_RelativeTimePreset_Last30Days = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Last30Days)); }
            }
            public string Enum_RelativeTimePreset_Last4Hours
            {
                get { return _Enum_RelativeTimePreset_Last4Hours; }
                set { _Enum_RelativeTimePreset_Last4Hours = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Last4Hours)); }
            }
            public string Enum_RelativeTimePreset_Last60Minutes
            {
                get { return _Enum_RelativeTimePreset_Last60Minutes; }
                set { _Enum_RelativeTimePreset_Last60Minutes = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Last60Minutes)); }
            }
            public string Enum_RelativeTimePreset_Last7Days
            {
                get { return _Enum_RelativeTimePreset_Last7Days; }
                set { _Enum_RelativeTimePreset_Last7Days = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Last7Days)); }
            }
            public string Enum_RelativeTimePreset_MonthToDate
            {
                get { return _Enum_RelativeTimePreset_MonthToDate; }
                set { _Enum_RelativeTimePreset_MonthToDate = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_MonthToDate)); }
            }
            public string Enum_RelativeTimePreset_PreviousBusinessWeek
            {
                get { return _Enum_RelativeTimePreset_PreviousBusinessWeek; }
                set { _Enum_RelativeTimePreset_PreviousBusinessWeek = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_PreviousBusinessWeek)); }
            }
            public string Enum_RelativeTimePreset_PreviousMonth
            {
                get { return _Enum_RelativeTimePreset_PreviousMonth; }
                set { _Enum_RelativeTimePreset_PreviousMonth = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_PreviousMonth)); }
            }
            public string Enum_RelativeTimePreset_PreviousWeek
            {
                get { return _Enum_RelativeTimePreset_PreviousWeek; }
                set { _Enum_RelativeTimePreset_PreviousWeek = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_PreviousWeek)); }
            }
            public string Enum_RelativeTimePreset_PreviousYear
            {
                get { return _Enum_RelativeTimePreset_PreviousYear; }
                set { _Enum_RelativeTimePreset_PreviousYear = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_PreviousYear)); }
            }
            /// <summary>
            /// The Rt entries form a second run inside RelativeTimePreset, also alphabetical:
            /// Rt10Minutes comes before Rt1Hour, Rt1Minutes and Rt5Minutes because the names are
            /// compared character by character.
            /// </summary>
            public string Enum_RelativeTimePreset_Rt10Minutes
            {
                get { return _Enum_RelativeTimePreset_Rt10Minutes; }
                set { _Enum_RelativeTimePreset_Rt10Minutes = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Rt10Minutes)); }
            }
            public string Enum_RelativeTimePreset_Rt15Minutes
            {
                get { return _Enum_RelativeTimePreset_Rt15Minutes; }
                set { _Enum_RelativeTimePreset_Rt15Minutes = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Rt15Minutes)); }
            }
            public string Enum_RelativeTimePreset_Rt1Hour
            {
                get { return _Enum_RelativeTimePreset_Rt1Hour; }
                set { _Enum_RelativeTimePreset_Rt1Hour = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Rt1Hour)); }
            }
            public string Enum_RelativeTimePreset_Rt1Minutes
            {
                get { return _Enum_RelativeTimePreset_Rt1Minutes; }
                set { _Enum_RelativeTimePreset_Rt1Minutes = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Rt1Minutes)); }
            }
            public string Enum_RelativeTimePreset_Rt5Minutes
            {
                get { return _Enum_RelativeTimePreset_Rt5Minutes; }
                set { _Enum_RelativeTimePreset_Rt5Minutes = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Rt5Minutes)); }
            }
            /// <summary>
            /// Today, WeekToDate, YearToDate and Yesterday are separate fields; updating one
            /// refreshes only listeners that match its own name.
            /// </summary>
            public string Enum_RelativeTimePreset_Today
            {
                get { return _Enum_RelativeTimePreset_Today; }
                set { _Enum_RelativeTimePreset_Today = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Today)); }
            }
            public string Enum_RelativeTimePreset_WeekToDate
            {
                get { return _Enum_RelativeTimePreset_WeekToDate; }
                set { _Enum_RelativeTimePreset_WeekToDate = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_WeekToDate)); }
            }
            public string Enum_RelativeTimePreset_YearToDate
            {
                get { return _Enum_RelativeTimePreset_YearToDate; }
                set { _Enum_RelativeTimePreset_YearToDate = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_YearToDate)); }
            }
            public string Enum_RelativeTimePreset_Yesterday
            {
                get { return _Enum_RelativeTimePreset_Yesterday; }
                set { _Enum_RelativeTimePreset_Yesterday = value; OnPropertyChanged(nameof(Enum_RelativeTimePreset_Yesterday)); }
            }
            /// <summary>
            /// Three StatisticsControlTypes entries. Diagram1 and Diagram2 differ only in their
            /// trailing digit, and nameof keeps that digit in the name handed to OnPropertyChanged,
            /// so each is notified separately.
            /// </summary>
            public string Enum_StatisticsControlTypes_Diagram1
            {
                get { return _Enum_StatisticsControlTypes_Diagram1; }
                set { _Enum_StatisticsControlTypes_Diagram1 = value; OnPropertyChanged(nameof(Enum_StatisticsControlTypes_Diagram1)); }
            }
            public string Enum_StatisticsControlTypes_Diagram2
            {
                get { return _Enum_StatisticsControlTypes_Diagram2; }
                set { _Enum_StatisticsControlTypes_Diagram2 = value; OnPropertyChanged(nameof(Enum_StatisticsControlTypes_Diagram2)); }
            }
            public string Enum_StatisticsControlTypes_Report
            {
                get { return _Enum_StatisticsControlTypes_Report; }
                set { _Enum_StatisticsControlTypes_Report = value; OnPropertyChanged(nameof(Enum_StatisticsControlTypes_Report)); }
            }
            /// <summary>
            /// SubscriberType has four entries. Enum_SubscriberType_AllowAll and
            /// Filtering_Subscribers_AllowAll, further down, are two different properties with two
            /// fields, so setting one never notifies listeners of the other.
            /// </summary>
            public string Enum_SubscriberType_AllowAll
            {
                get { return _Enum_SubscriberType_AllowAll; }
                set { _Enum_SubscriberType_AllowAll = value; OnPropertyChanged(nameof(Enum_SubscriberType_AllowAll)); }
            }
            public string Enum_SubscriberType_Mask
            {
                get { return _Enum_SubscriberType_Mask; }
                set { _Enum_SubscriberType_Mask = value; OnPropertyChanged(nameof(Enum_SubscriberType_Mask)); }
            }
            public string Enum_SubscriberType_Range
            {
                get { return _Enum_SubscriberType_Range; }
                set { _Enum_SubscriberType_Range = value; OnPropertyChanged(nameof(Enum_SubscriberType_Range)); }
            }
            public string Enum_SubscriberType_Single
            {
                get { return _Enum_SubscriberType_Single; }
                set { _Enum_SubscriberType_Single = value; OnPropertyChanged(nameof(Enum_SubscriberType_Single)); }
            }
            /// <summary>
            /// The type segment "TileOperabilityEnum" already ends in "Enum", so the full name
            /// contains "Enum" twice, as in "Enum_TileOperabilityEnum_Period". A name built as
            /// "Enum_" + type name + "_" + member must keep the type segment whole.
            /// </summary>
            public string Enum_TileOperabilityEnum_AlwaysDownload
            {
                get { return _Enum_TileOperabilityEnum_AlwaysDownload; }
                set { _Enum_TileOperabilityEnum_AlwaysDownload = value; OnPropertyChanged(nameof(Enum_TileOperabilityEnum_AlwaysDownload)); }
            }
            public string Enum_TileOperabilityEnum_Eternity
            {
                get { return _Enum_TileOperabilityEnum_Eternity; }
                set { _Enum_TileOperabilityEnum_Eternity = value; OnPropertyChanged(nameof(Enum_TileOperabilityEnum_Eternity)); }
            }
            public string Enum_TileOperabilityEnum_Period
            {
                get { return _Enum_TileOperabilityEnum_Period; }
                set { _Enum_TileOperabilityEnum_Period = value; OnPropertyChanged(nameof(Enum_TileOperabilityEnum_Period)); }
            }
            /// <summary>
            /// The TimeFrame group is also alphabetical. Hour, Hours2 and Hours4 come before
            /// Minute, Minutes15, Minutes30, Minutes45 and Minutes5. Minutes5 comes after Minutes45
            /// because '5' is compared to '4' before the length is considered.
            /// </summary>
            public string Enum_TimeFrame_Auto
            {
                get { return _Enum_TimeFrame_Auto; }
                set { _Enum_TimeFrame_Auto = value; OnPropertyChanged(nameof(Enum_TimeFrame_Auto)); }
            }
            public string Enum_TimeFrame_Day
            {
                get { return _Enum_TimeFrame_Day; }
                set { _Enum_TimeFrame_Day = value; OnPropertyChanged(nameof(Enum_TimeFrame_Day)); }
            }
            public string Enum_TimeFrame_Hour
            {
                get { return _Enum_TimeFrame_Hour; }
                set { _Enum_TimeFrame_Hour = value; OnPropertyChanged(nameof(Enum_TimeFrame_Hour)); }
            }
            public string Enum_TimeFrame_Hours2
            {
                get { return _Enum_TimeFrame_Hours2; }
                set { _Enum_TimeFrame_Hours2 = value; OnPropertyChanged(nameof(Enum_TimeFrame_Hours2)); }
            }
            public string Enum_TimeFrame_Hours4
            {
                get { return _Enum_TimeFrame_Hours4; }
                set { _Enum_TimeFrame_Hours4 = value; OnPropertyChanged(nameof(Enum_TimeFrame_Hours4)); }
            }
            /// <summary>
            /// Minute and Minutes15 are separate names; a listener matching by prefix
            /// "Enum_TimeFrame_Minute" would match all five Minute entries, so exact comparison is
            /// needed to tell them apart.
            /// </summary>
            public string Enum_TimeFrame_Minute
            {
                get { return _Enum_TimeFrame_Minute; }
                set { _Enum_TimeFrame_Minute = value; OnPropertyChanged(nameof(Enum_TimeFrame_Minute)); }
            }
            public string Enum_TimeFrame_Minutes15
            {
                get { return _Enum_TimeFrame_Minutes15; }
                set { _Enum_TimeFrame_Minutes15 = value; OnPropertyChanged(nameof(Enum_TimeFrame_Minutes15)); }
            }
            public string Enum_TimeFrame_Minutes30
            {
                get { return _Enum_TimeFrame_Minutes30; }
                set { _Enum_TimeFrame_Minutes30 = value; OnPropertyChanged(nameof(Enum_TimeFrame_Minutes30)); }
            }
            public string Enum_TimeFrame_Minutes45
            {
                get { return _Enum_TimeFrame_Minutes45; }
                set { _Enum_TimeFrame_Minutes45 = value; OnPropertyChanged(nameof(Enum_TimeFrame_Minutes45)); }
            }
            public string Enum_TimeFrame_Minutes5
            {
                get { return _Enum_TimeFrame_Minutes5; }
                set { _Enum_TimeFrame_Minutes5 = value; OnPropertyChanged(nameof(Enum_TimeFrame_Minutes5)); }
            }
            public string Enum_TimeFrame_Week
            {
                get { return _Enum_TimeFrame_Week; }
                set { _Enum_TimeFrame_Week = value; OnPropertyChanged(nameof(Enum_TimeFrame_Week)); }
            }
            /// <summary>
            /// Three TimeParamsType entries. DateRange and DateTimeRange share a prefix; a match on
            /// "Enum_TimeParamsType_Date" alone cannot tell them apart.
            /// </summary>
            public string Enum_TimeParamsType_AllTime
            {
                get { return _Enum_TimeParamsType_AllTime; }
                set { _Enum_TimeParamsType_AllTime = value; OnPropertyChanged(nameof(Enum_TimeParamsType_AllTime)); }
            }
            public string Enum_TimeParamsType_DateRange
            {
                get { return _Enum_TimeParamsType_DateRange; }
                set { _Enum_TimeParamsType_DateRange = value; OnPropertyChanged(nameof(Enum_TimeParamsType_DateRange)); }
            }
            public string Enum_TimeParamsType_DateTimeRange
            {
                get { return _Enum_TimeParamsType_DateTimeRange; }
                set { _Enum_TimeParamsType_DateTimeRange = value; OnPropertyChanged(nameof(Enum_TimeParamsType_DateTimeRange)); }
            }
            /// <summary>
            /// The member segment here contains underscores of its own (PWR_LVL_HIGH). Splitting
            /// "Enum_TransmitPowerLevelValues_PWR_LVL_HIGH" on '_' gives five pieces, not three; to
            /// recover the member, strip the known prefix "Enum_TransmitPowerLevelValues_" instead,
            /// which leaves "PWR_LVL_HIGH".
            /// </summary>
            public string Enum_TransmitPowerLevelValues_PWR_LVL_HIGH
            {
                get { return _Enum_TransmitPowerLevelValues_PWR_LVL_HIGH; }
                set { _Enum_TransmitPowerLevelValues_PWR_LVL_HIGH = value; OnPropertyChanged(nameof(Enum_TransmitPowerLevelValues_PWR_LVL_HIGH)); }
            }
            public string Enum_TransmitPowerLevelValues_PWR_LVL_LOW
            {
                get { return _Enum_TransmitPowerLevelValues_PWR_LVL_LOW; }
                set { _Enum_TransmitPowerLevelValues_PWR_LVL_LOW = value; OnPropertyChanged(nameof(Enum_TransmitPowerLevelValues_PWR_LVL_LOW)); }
            }
            /// <summary>
            /// Seven WatchSystemType entries, including Unknown, which is stored and notified like
            /// any other member. CapacityPlus and LinkedCapacityPlus share a suffix, so a suffix
            /// match would return both.
            /// </summary>
            public string Enum_WatchSystemType_CapacityMax
            {
                get { return _Enum_WatchSystemType_CapacityMax; }
                set { _Enum_WatchSystemType_CapacityMax = value; OnPropertyChanged(nameof(Enum_WatchSystemType_CapacityMax)); }
            }
            public string Enum_WatchSystemType_CapacityPlus
            {
                get { return _Enum_WatchSystemType_CapacityPlus; }
                set { _Enum_WatchSystemType_CapacityPlus = value; OnPropertyChanged(nameof(Enum_WatchSystemType_CapacityPlus)); }
            }
            public string Enum_WatchSystemType_ConnectPlus
            {
                get { return _Enum_WatchSystemType_ConnectPlus; }
                set { _Enum_WatchSystemType_ConnectPlus = value; OnPropertyChanged(nameof(Enum_WatchSystemType_ConnectPlus)); }
            }
            public string Enum_WatchSystemType_ERDM
            {
                get { return _Enum_WatchSystemType_ERDM; }
                set { _Enum_WatchSystemType_ERDM = value; OnPropertyChanged(nameof(Enum_WatchSystemType_ERDM)); }
            }
            public string Enum_WatchSystemType_IPSite
            {
                get { return _Enum_WatchSystemType_IPSite; }
                set { _Enum_WatchSystemType_IPSite = value; OnPropertyChanged(nameof(Enum_WatchSystemType_IPSite)); }
            }
            public string Enum_WatchSystemType_LinkedCapacityPlus
            {
                get { return _Enum_WatchSystemType_LinkedCapacityPlus; }
                set { _Enum_WatchSystemType_LinkedCapacityPlus = value; OnPropertyChanged(nameof(Enum_WatchSystemType_LinkedCapacityPlus)); }
            }
            public string Enum_WatchSystemType_Unknown
            {
                get { return _Enum_WatchSystemType_Unknown; }
                set { _Enum_WatchSystemType_Unknown = value; OnPropertyChanged(nameof(Enum_WatchSystemType_Unknown)); }
            }
            /// <summary>
            /// Three WorkHoursType entries. The member segment "TwentyFourXSeven" is spelled out in
            /// letters, and the name handed to OnPropertyChanged uses that spelling.
            /// </summary>
            public string Enum_WorkHoursType_SameEachDay
            {
                get { return _Enum_WorkHoursType_SameEachDay; }
                set { _Enum_WorkHoursType_SameEachDay = value; OnPropertyChanged(nameof(Enum_WorkHoursType_SameEachDay)); }
            }
            public string Enum_WorkHoursType_TwentyFourXSeven
            {
                get { return _Enum_WorkHoursType_TwentyFourXSeven; }
                set { _Enum_WorkHoursType_TwentyFourXSeven = value; OnPropertyChanged(nameof(Enum_WorkHoursType_TwentyFourXSeven)); }
            }
            public string Enum_WorkHoursType_VaryByDay
            {
                get { return _Enum_WorkHoursType_VaryByDay; }
                set { _Enum_WorkHoursType_VaryByDay = value; OnPropertyChanged(nameof(Enum_WorkHoursType_VaryByDay)); }
            }
            /// <summary>
            /// Error breaks the "Enum_" pattern: it has no prefix segment and no underscore. Code
            /// that groups properties by their text before the first '_' would find no separator
            /// here and treat the whole name as its group.
            /// </summary>
            public string Error
            {
                get { return _Error; }
                set { _Error = value; OnPropertyChanged(nameof(Error)); }
            }
            /// <summary>
            /// Error_ServerCannotConnect begins with "Error" as well. Setting Error does not notify
            /// listeners of this property, and setting this one does not notify listeners of Error.
            /// </summary>
            public string Error_ServerCannotConnect
            {
                get { return _Error_ServerCannotConnect; }
                set { _Error_ServerCannotConnect = value; OnPropertyChanged(nameof(Error_ServerCannotConnect)); }
            }
            /// <summary>
            /// Two prefixes are used: "Filter_" here and "Filtering_" below. A
            /// StartsWith("Filter_") check matches only
            /// Filter_ConditionValidation_NeedAtLeastOneElement and Filter_Time_SelectPrompt,
            /// because "Filtering_..." has 'i' where "Filter_" has '_'.
            /// </summary>
            public string Filter_ConditionValidation_NeedAtLeastOneElement
            {
                get { return _Filter_ConditionValidation_NeedAtLeastOneElement; }
                set { _Filter_ConditionValidation_NeedAtLeastOneElement = value; OnPropertyChanged(nameof(Filter_ConditionValidation_NeedAtLeastOneElement)); }
            }
            public string Filter_Time_SelectPrompt
            {
                get { return _Filter_Time_SelectPrompt; }
                set { _Filter_Time_SelectPrompt = value; OnPropertyChanged(nameof(Filter_Time_SelectPrompt)); }
            }
            /// <summary>
            /// The Filtering_ group starts here and runs to the end of the class. Like the other
            /// groups, it is alphabetical, with uppercase letters sorted before lowercase. That is
            /// why Filtering_AllChannelsBusyThresholdByChannelCount comes before
            /// Filtering_blackoutThreshold.
            /// </summary>
            public string Filtering_AllChannelsBusyThresholdByChannelCount
            {
                get { return _Filtering_AllChannelsBusyThresholdByChannelCount; }
                set { _Filtering_AllChannelsBusyThresholdByChannelCount = value; OnPropertyChanged(nameof(Filtering_AllChannelsBusyThresholdByChannelCount)); }
            }
            /// <summary>
            /// Filtering_blackoutThreshold, its Prompt and its Unit are three independent
            /// properties; a caller changing all three makes three assignments and produces three
            /// separate notifications, in the order of the assignments.
            /// </summary>
            public string Filtering_blackoutThreshold
            {
                get { return _Filtering_blackoutThreshold; }
                set { _Filtering_blackoutThreshold = value; OnPropertyChanged(nameof(Filtering_blackoutThreshold)); }
            }
            public string Filtering_blackoutThresholdPrompt
            {
                get { return _Filtering_blackoutThresholdPrompt; }
                set { _Filtering_blackoutThresholdPrompt = value; OnPropertyChanged(nameof(Filtering_blackoutThresholdPrompt)); }
            }
            public string Filtering_blackoutThresholdUnit
            {
                get { return _Filtering_blackoutThresholdUnit; }
                set { _Filtering_blackoutThresholdUnit = value; OnPropertyChanged(nameof(Filtering_blackoutThresholdUnit)); }
            }
            public string Filtering_Categories
            {
                get { return _Filtering_Categories; }
                set { _Filtering_Categories = value; OnPropertyChanged(nameof(Filtering_Categories)); }
            }
            public string Filtering_Channels
            {
                get { return _Filtering_Channels; }
                set { _Filtering_Channels = value; OnPropertyChanged(nameof(Filtering_Channels)); }
            }
            /// <summary>
            /// Four command entries (Add, AddAll, Remove, RemoveAll). Each setter notifies only its
            /// own name, so refreshing all four needs four assignments.
            /// </summary>
            public string Filtering_CmdAdd
            {
                get { return _Filtering_CmdAdd; }
                set { _Filtering_CmdAdd = value; OnPropertyChanged(nameof(Filtering_CmdAdd)); }
            }
            public string Filtering_CmdAddAll
            {
                get { return _Filtering_CmdAddAll; }
                set { _Filtering_CmdAddAll = value; OnPropertyChanged(nameof(Filtering_CmdAddAll)); }
            }
            public string Filtering_CmdRemove
            {
                get { return _Filtering_CmdRemove; }
                set { _Filtering_CmdRemove = value; OnPropertyChanged(nameof(Filtering_CmdRemove)); }
            }
            public string Filtering_CmdRemoveAll
            {
                get { return _Filtering_CmdRemoveAll; }
                set { _Filtering_CmdRemoveAll = value; OnPropertyChanged(nameof(Filtering_CmdRemoveAll)); }
            }
            public string Filtering_Conditions
            {
                get { return _Filtering_Conditions; }
                set { _Filtering_Conditions = value; OnPropertyChanged(nameof(Filtering_Conditions)); }
            }
            /// <summary>
            /// The stored value is returned as is; this property only holds and announces a string
            /// and does not check or apply anything itself.
            /// </summary>
            public string Filtering_InvalidCharactersError
            {
                get { return _Filtering_InvalidCharactersError; }
                set { _Filtering_InvalidCharactersError = value; OnPropertyChanged(nameof(Filtering_InvalidCharactersError)); }
            }
            public string Filtering_Messages
            {
                get { return _Filtering_Messages; }
                set { _Filtering_Messages = value; OnPropertyChanged(nameof(Filtering_Messages)); }
            }
            /// <summary>
            /// Filtering_Messages and Filtering_MessagesRcm share a prefix; an exact name
            /// comparison is needed to react to one without the other.
            /// </summary>
            public string Filtering_MessagesRcm
            {
                get { return _Filtering_MessagesRcm; }
                set { _Filtering_MessagesRcm = value; OnPropertyChanged(nameof(Filtering_MessagesRcm)); }
            }
            public string Filtering_NewFilterName
            {
                get { return _Filtering_NewFilterName; }
                set { _Filtering_NewFilterName = value; OnPropertyChanged(nameof(Filtering_NewFilterName)); }
            }
            /// <summary>
            /// Filtering_Quantity_ByQueriedChannelsCount and
            /// Filtering_Quantity_SpecifiedChannelsCount are two separate fields, each notified
            /// under its own full name.
            /// </summary>
            public string Filtering_Quantity_ByQueriedChannelsCount
            {
                get { return _Filtering_Quantity_ByQueriedChannelsCount; }
                set { _Filtering_Quantity_ByQueriedChannelsCount = value; OnPropertyChanged(nameof(Filtering_Quantity_ByQueriedChannelsCount)); }
            }
            public string Filtering_Quantity_SpecifiedChannelsCount
            {
                get { return _Filtering_Quantity_SpecifiedChannelsCount; }
                set { _Filtering_Quantity_SpecifiedChannelsCount = value; OnPropertyChanged(nameof(Filtering_Quantity_SpecifiedChannelsCount)); }
            }
            /// <summary>
            /// Three Query entries (AllAndUndefined, AllExceptAvailable, OnlyUndefined). Assigning
            /// one leaves the other two fields and their listeners untouched.
            /// </summary>
            public string Filtering_QueryAllAndUndefined
            {
                get { return _Filtering_QueryAllAndUndefined; }
                set { _Filtering_QueryAllAndUndefined = value; OnPropertyChanged(nameof(Filtering_QueryAllAndUndefined)); }
            }
            public string Filtering_QueryAllExceptAvailable
            {
                get { return _Filtering_QueryAllExceptAvailable; }
                set { _Filtering_QueryAllExceptAvailable = value; OnPropertyChanged(nameof(Filtering_QueryAllExceptAvailable)); }
            }
            public string Filtering_QueryOnlyUndefined
            {
                get { return _Filtering_QueryOnlyUndefined; }
                set { _Filtering_QueryOnlyUndefined = value; OnPropertyChanged(nameof(Filtering_QueryOnlyUndefined)); }
            }
            /// <summary>
            /// The segment after "Filtering_" begins with a lowercase 'r'. nameof keeps that
            /// casing, so a listener comparing names ordinally must use
            /// "Filtering_range1YearForAnalysis" exactly.
            /// </summary>
            public string Filtering_range1YearForAnalysis
            {
                get { return _Filtering_range1YearForAnalysis; }
                set { _Filtering_range1YearForAnalysis = value; OnPropertyChanged(nameof(Filtering_range1YearForAnalysis)); }
            }
            public string Filtering_RemoveFilter
            {
                get { return _Filtering_RemoveFilter; }
                set { _Filtering_RemoveFilter = value; OnPropertyChanged(nameof(Filtering_RemoveFilter)); }
            }
            public string Filtering_ServerAndSystems
            {
                get { return _Filtering_ServerAndSystems; }
                set { _Filtering_ServerAndSystems = value; OnPropertyChanged(nameof(Filtering_ServerAndSystems)); }
            }
            /// <summary>
            /// Filtering_SubscriberMaskError and Filtering_SubscriberMaskHelp are stored and
            /// announced separately, so replacing one leaves the other as it was.
            /// </summary>
            public string Filtering_SubscriberMaskError
            {
                get { return _Filtering_SubscriberMaskError; }
                set { _Filtering_SubscriberMaskError = value; OnPropertyChanged(nameof(Filtering_SubscriberMaskError)); }
            }
            public string Filtering_SubscriberMaskHelp
            {
                get { return _Filtering_SubscriberMaskHelp; }
                set { _Filtering_SubscriberMaskHelp = value; OnPropertyChanged(nameof(Filtering_SubscriberMaskHelp)); }
            }
            /// <summary>
            /// This is distinct from Enum_SubscriberType_AllowAll; both may hold the same text, but
            /// each assignment notifies only the property that was set.
            /// </summary>
            public string Filtering_Subscribers_AllowAll
            {
                get { return _Filtering_Subscribers_AllowAll; }
                set { _Filtering_Subscribers_AllowAll = value; OnPropertyChanged(nameof(Filtering_Subscribers_AllowAll)); }
            }
            /// <summary>
            /// Filtering_SubscribersSource and Filtering_SubscribersTarget are a pair of
            /// independent fields; setting both makes two OnPropertyChanged calls, Source first if
            /// it is assigned first.
            /// </summary>
            public string Filtering_SubscribersSource
            {
                get { return _Filtering_SubscribersSource; }
                set { _Filtering_SubscribersSource = value; OnPropertyChanged(nameof(Filtering_SubscribersSource)); }
            }
            public string Filtering_SubscribersTarget
            {
                // The last setter follows the same rule as every other one in the class: the field
                // is written, then OnPropertyChanged receives "Filtering_SubscribersTarget", with
                // no comparison, no validation and no other side effect.
                get { return _Filtering_SubscribersTarget; }
                set { _Filtering_SubscribersTarget = value; OnPropertyChanged(nameof(Filtering_SubscribersTarget)); }
            }
        }
        #endregion
    }
}
