/*
 * Gives code a typed way to fetch icon resources by key from whatever theme GlobalThemeHelper
 * currently exposes, as either a Geometry path or a DataTemplate. Every property goes through
 * GlobalThemeHelper.Instance.CurrentTheme on each read and casts with as, so nothing is cached and
 * a theme switch shows up on the next get. Eight Geometry properties near the top substitute
 * ICON_NOT_FOUND when the lookup gives no Geometry. ICON_NOT_FOUND is a frozen placeholder drawn
 * once in the static constructor. The other Geometry properties and all DataTemplate properties
 * return null instead. The static constructor runs before any member is first used, so the
 * placeholder is in place before any getter can read it.
 */
using GALVETIX.Common.WPF.Framework.Theming;
using System.Windows;
using System.Windows.Media;

namespace GALVETIX.Watch.UI.WPF
{
    /// <summary>
    /// Holds no state of its own apart from ICON_NOT_FOUND. The icons themselves live in the theme,
    /// and this class only names each key and the type expected under it.
    /// </summary>
    public static class Icons
    {
        /// <summary>
        /// The key here is Icon_Watch_Question, not the property name. If CurrentTheme yields null
        /// or an object of another type for that key, as turns it into null and ?? swaps in
        /// ICON_NOT_FOUND. Callers of this property therefore get null only if ICON_NOT_FOUND
        /// itself holds null.
        /// </summary>
        public static Geometry Question { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Question"] as Geometry ?? ICON_NOT_FOUND; } }



        /// <summary>
        /// From here on, each property's key repeats the property's own name. Renaming one side
        /// without the other breaks the match with the theme resource. These four Geometry getters
        /// share the ICON_NOT_FOUND fallback used by Question.
        /// </summary>
        public static Geometry Icon_Watch_GridButton_Icon_Print { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_GridButton_Icon_Print"] as Geometry ?? ICON_NOT_FOUND; } }
        public static Geometry Icon_Watch_GridButton_Icon_Export { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_GridButton_Icon_Export"]  as Geometry ?? ICON_NOT_FOUND; } }
        public static Geometry Icon_Watch_GridButton_Icon_ChartMenu { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_GridButton_Icon_ChartMenu"]  as Geometry ?? ICON_NOT_FOUND; } }
        public static Geometry Icon_Watch_GridButton_Stop { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_GridButton_Stop"]  as Geometry ?? ICON_NOT_FOUND; } }


        /// <summary>
        /// Same fallback pattern: a theme without this key, or with a non-Geometry value under it,
        /// yields the shared placeholder shape rather than null.
        /// </summary>
        public static Geometry Icon_Watch_Settings { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Settings"] as Geometry ?? ICON_NOT_FOUND; } }



        /// <summary>
        /// Both appbar getters also fall back to ICON_NOT_FOUND. They are the last Geometry
        /// properties that do so; the ServeSettings and ServerSettings group further down returns
        /// the bare as result.
        /// </summary>
        public static Geometry Icon_Watch_appbar_book { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_appbar_book"] as Geometry ?? ICON_NOT_FOUND; } }
        public static Geometry Icon_Watch_appbar_folder_open { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_appbar_folder_open"] as Geometry ?? ICON_NOT_FOUND; } }

        /// <summary>
        /// DataTemplate getters have no fallback, because ICON_NOT_FOUND is a Geometry and cannot
        /// stand in for a DataTemplate. When the lookup gives no DataTemplate, as yields null and
        /// that null is returned, so callers must tolerate null. The numbered keys 001 to 012 are
        /// each looked up on their own, and nothing maps a number to a key. A thirteenth needs both
        /// a new property and a matching theme resource.
        /// </summary>
        public static DataTemplate Icon_Watch_Grid_NotifyClass_001 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_001"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_002 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_002"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_003 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_003"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_004 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_004"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_005 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_005"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_006 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_006"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_007 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_007"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_008 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_008"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_009 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_009"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_010 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_010"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_011 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_011"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_012 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_012"] as DataTemplate; } }


        /// <summary>
        /// The Ars keys come in plain, Failure, Offline and Success forms, each a separate
        /// resource. This class does not pick among them, so code that shows a state must choose
        /// the property itself.
        /// </summary>
        public static DataTemplate Icon_Watch_Grid_NotifyClass_Ars { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_Ars"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_ArsFailure { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_ArsFailure"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_ArsOffline { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_ArsOffline"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_ArsSuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_ArsSuccess"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_CsbkGps { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_CsbkGps"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_Data { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_Data"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_Emergency { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_Emergency"] as DataTemplate; } }
        /// <summary>
        /// Location has several sibling keys (Location01, Emergency, GpsEnabled, NoData, Ob, Play,
        /// Stop, Success), each fetched separately. A theme that defines only some of them yields
        /// null for the rest while the others still resolve.
        /// </summary>
        public static DataTemplate Icon_Watch_Grid_NotifyClass_Location { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_Location"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_Location01 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_Location01"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_LocationEmergency { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_LocationEmergency"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_LocationGpsEnabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_LocationGpsEnabled"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_LocationNoData { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_LocationNoData"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_LocationOb { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_LocationOb"] as DataTemplate; } }

        public static DataTemplate Icon_Watch_Grid_NotifyClass_LocationPlay { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_LocationPlay"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_LocationStop { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_LocationStop"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_LocationSuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_LocationSuccess"] as DataTemplate; } }
        /// <summary>
        /// Message and MessageSuccess are two distinct keys. A theme defining only one leaves the
        /// other getter returning null.
        /// </summary>
        public static DataTemplate Icon_Watch_Grid_NotifyClass_Message { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_Message"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_MessageSuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_MessageSuccess"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_Optionboard { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_Optionboard"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_Otap { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_Otap"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_Phone { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_Phone"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_PhoneGroup2 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_PhoneGroup2"] as DataTemplate; } }

        /// <summary>
        /// System and its CallAlert, DisableRadio and EnableRadio variants use a base key plus
        /// Success or Failure suffixes. The suffix is part of the key string, so a theme must
        /// define each suffixed resource under its exact name.
        /// </summary>
        public static DataTemplate Icon_Watch_Grid_NotifyClass_System { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_System"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemCallAlert { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemCallAlert"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemCallAlertFailure { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemCallAlertFailure"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemCallAlertSuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemCallAlertSuccess"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemDisableRadio { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemDisableRadio"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemDisableRadioSuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemDisableRadioSuccess"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemEnableRadio { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemEnableRadio"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemEnableRadioSuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemEnableRadioSuccess"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_PrivateCallRequest { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_PrivateCallRequest"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_PrivateCallSuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_PrivateCallSuccess"] as DataTemplate; } }

        /// <summary>
        /// The radio-check and remote-monitor keys follow the same request, success and failure
        /// naming. Each is an independent lookup with the same null-on-miss result.
        /// </summary>
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemRadioCheck { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemRadioCheck"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemRadioCheckSuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemRadioCheckSuccess"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorFailure { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorFailure"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorRequest { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorRequest"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorSuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemRemoteMonitorSuccess"] as DataTemplate; } }

        /// <summary>
        /// SystemSuccess and SystemWarning are looked up like every other template here. A miss
        /// gives null, not a placeholder.
        /// </summary>
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemSuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemSuccess"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_SystemWarning { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_SystemWarning"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_Telemetry { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_Telemetry"] as DataTemplate; } }
        /// <summary>
        /// TelemetryHight is spelled that way in both the property and the key, so the theme
        /// resource must carry the same spelling for this getter to find it.
        /// </summary>
        public static DataTemplate Icon_Watch_Grid_NotifyClass_TelemetryHight { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_TelemetryHight"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_TelemetryLow { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_TelemetryLow"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_TelemetrySuccess { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_TelemetrySuccess"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_TelemetryTxt { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_TelemetryTxt"] as DataTemplate; } }

        /// <summary>
        /// Each get returns whatever template object the theme holds at that moment. A caller that
        /// stores the result keeps the old theme's template after a switch until it reads the
        /// property again.
        /// </summary>
        public static DataTemplate Icon_Watch_Grid_NotifyClass_EmergencyCall { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_EmergencyCall"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_VoiceCall { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_VoiceCall"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Grid_NotifyClass_VoiceCallGroup { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Grid_NotifyClass_VoiceCallGroup"] as DataTemplate; } }

        /// <summary>
        /// Menu keys start here. Enabled and _disabled variants, such as Print and Print_disabled,
        /// are distinct resources, and this class leaves the choice between them to the caller.
        /// </summary>
        public static DataTemplate Icon_Watch_Menu_Filter { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Filter"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_Grouping { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Grouping"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_Notification { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Notification"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_Plus { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Plus"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_Print { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Print"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_Print_disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Print_disabled"] as DataTemplate; } }

        public static DataTemplate Icon_Watch_Menu_RadioTree_minus { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_RadioTree_minus"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_RadioTree_plus { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_RadioTree_plus"] as DataTemplate; } }


        /// <summary>
        /// Key casing varies in this group (Menu_Reload, Menu_maintenance_mode, Menu_Trash). Keep
        /// each string exactly as written, since it has to match the key under which the theme
        /// stores the resource.
        /// </summary>
        public static DataTemplate Icon_Watch_Menu_Reload { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Reload"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_maintenance_mode { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_maintenance_mode"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_Trash { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Trash"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_Trash_Disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Trash_Disabled"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_Setting { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Setting"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_Setting_disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_Setting_disabled"] as DataTemplate; } }


        /// <summary>
        /// The select_all and select_close keys each have a _disabled partner, again looked up
        /// separately, so a theme must provide all four for none of these getters to return null.
        /// </summary>
        public static DataTemplate Icon_Watch_Menu_select_all { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_select_all"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_select_all_disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_select_all_disabled"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_select_close { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_select_close"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_select_close_disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_select_close_disabled"] as DataTemplate; } }


        public static DataTemplate Icon_Watch_Menu_export { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_export"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_forget { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_forget"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_forget_disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_forget_disabled"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_userProperties { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_userProperties"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_userProperties_disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_userProperties_disabled"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_channel { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_channel"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_circle { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_circle"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_circle_disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_circle_disabled"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_find { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_find"] as DataTemplate; } }
        /// <summary>
        /// Menu_off and Menu_on are independent keys. Nothing here reads any state to decide which
        /// one applies.
        /// </summary>
        public static DataTemplate Icon_Watch_Menu_off { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_off"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_on { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_on"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_power_high { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_power_high"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_power_low { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_power_low"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_disableradio { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_disableradio"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_enableradio { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_enableradio"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_find_on_map { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_find_on_map"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_logout { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_logout"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_save { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_save"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_binocular { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_binocular"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_default_view { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_default_view"] as DataTemplate; } }


        /// <summary>
        /// Toolbar_reload is a different key from Menu_Reload above, so the two can resolve to
        /// different templates. The Menu_configuration pair placed among the toolbar entries is
        /// still a Menu key.
        /// </summary>
        public static DataTemplate Icon_Watch_Toolbar_reload { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Toolbar_reload"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_configuration { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_configuration"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Menu_configuration_disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Menu_configuration_disabled"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Toolbar_update { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Toolbar_update"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Toolbar_update_disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Toolbar_update_disabled"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Toolbar_plus { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Toolbar_plus"] as DataTemplate; } }


        /// <summary>
        /// Context-menu keys use lowercase words joined by underscores. coverage_area is the only
        /// one here with a _disabled partner.
        /// </summary>
        public static DataTemplate Icon_Watch_ContextMenu_remove_location { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ContextMenu_remove_location"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_ContextMenu_disconnect { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ContextMenu_disconnect"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_ContextMenu_coverage_area { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ContextMenu_coverage_area"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_ContextMenu_coverage_area_disabled { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ContextMenu_coverage_area_disabled"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_ContextMenu_reset_color { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ContextMenu_reset_color"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_ContextMenu_set_location { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ContextMenu_set_location"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_ContextMenu_connect { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ContextMenu_connect"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_ContextMenu_color { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ContextMenu_color"] as DataTemplate; } }


        /// <summary>
        /// App, Radio_system and Security have o_-prefixed counterparts below under different keys.
        /// As far as this lookup goes, the two sets are unrelated.
        /// </summary>
        public static DataTemplate Icon_Watch_App { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_App"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Radio_system { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Radio_system"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Security { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Security"] as DataTemplate; } }

        public static DataTemplate Icon_Watch_o_app { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_o_app"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_o_radio_system { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_o_radio_system"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_o_security { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_o_security"] as DataTemplate; } }

        /// <summary>
        /// The SLA group has five separate keys, breached_closed included. A theme missing any one
        /// of them makes only that getter return null.
        /// </summary>
        public static DataTemplate Icon_Watch_SLA_at_risk { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_SLA_at_risk"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_SLA_breached { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_SLA_breached"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_SLA_completed { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_SLA_completed"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_SLA_normal { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_SLA_normal"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_SLA_breached_closed { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_SLA_breached_closed"] as DataTemplate; } }
        /// <summary>
        /// AlarmMajor, AlarmMinor and Status_Info continue the same DataTemplate lookup, with no
        /// fallback on a miss.
        /// </summary>
        public static DataTemplate Icon_Watch_AlarmMajor { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_AlarmMajor"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_AlarmMinor { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_AlarmMinor"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Status_Info { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Status_Info"] as DataTemplate; } }

        /// <summary>
        /// The three map node templates are fetched on every read like the rest, with null returned
        /// if the theme lacks them.
        /// </summary>
        public static DataTemplate Icon_Watch_Map_AddPolygonNode { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Map_AddPolygonNode"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Map_PolygonNode { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Map_PolygonNode"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Map_MoveNode { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Map_MoveNode"] as DataTemplate; } }

        /// <summary>
        /// These Geometry getters omit the ?? ICON_NOT_FOUND step used at the top. A missing or
        /// non-Geometry resource therefore reaches the caller as null, and a WPF Path given null
        /// Data draws nothing rather than the placeholder.
        /// </summary>
        public static Geometry Icon_Watch_ServeSettings_AccountSessions { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ServeSettings_AccountSessions"] as Geometry; } }
        public static Geometry Icon_Watch_ServeSettings_Accounts { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ServeSettings_Accounts"] as Geometry; } }
        public static Geometry Icon_Watch_ServeSettings_Email { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ServeSettings_Email"] as Geometry; } }
        /// <summary>
        /// Incedent is spelled the same way in the property and the key, so the theme resource has
        /// to use that spelling.
        /// </summary>
        public static Geometry Icon_Watch_ServeSettings_Incedent_Detection_Rules { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ServeSettings_Incedent_Detection_Rules"] as Geometry; } }
        public static Geometry Icon_Watch_ServeSettings_Notification { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ServeSettings_Notification"] as Geometry; } }
        /// <summary>
        /// The prefix changes from ServeSettings to ServerSettings for Ranges and Aliases. Each key
        /// is used exactly as spelled, so the theme must use both prefixes as they appear here.
        /// </summary>
        public static Geometry Icon_Watch_ServerSettings_Ranges { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ServerSettings_Ranges"] as Geometry; } }
        public static Geometry Icon_Watch_ServerSettings_Aliases { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_ServerSettings_Aliases"] as Geometry; } }

        /// <summary>
        /// The analytics tree templates close the list and follow the DataTemplate rule of
        /// returning null on a miss.
        /// </summary>
        public static DataTemplate Icon_Watch_Analytics_Tree_diagram1 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Analytics_Tree_diagram1"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Analytics_Tree_diagram2 { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Analytics_Tree_diagram2"] as DataTemplate; } }
        public static DataTemplate Icon_Watch_Analytics_Tree_report { get { return GlobalThemeHelper.Instance.CurrentTheme["Icon_Watch_Analytics_Tree_report"] as DataTemplate; } }

        /// <summary>
        /// Builds the fallback Geometry once, before any static member of Icons is first touched.
        /// Every fallback getter therefore returns the same shared instance rather than building a
        /// new shape on each miss.
        /// </summary>
        static Icons () 
        {
            // FillRule is left at the StreamGeometry default, EvenOdd, which decides how the four
            // overlapping figures below combine into the final shape.
            StreamGeometry v_ICON_obj = new StreamGeometry();
            // The figures are committed to v_ICON_obj when the context is disposed at the end of
            // the using block. Only then does the geometry hold the shape that Freeze locks in.
            using (StreamGeometryContext v_sgc = v_ICON_obj.Open())
            {
                // Outer square, 10 by 10 units from (0,0) to (10,10). BeginFigure's true, true
                // makes it filled and closed, so the last point (0,10) is joined back to (0,0)
                // without an explicit fourth LineTo. Each LineTo's true, false strokes the segment
                // without a smooth join.
                v_sgc.BeginFigure(new Point(0, 0), true, true);
                v_sgc.LineTo(new Point(10, 0), true, false);
                v_sgc.LineTo(new Point(10, 10), true, false);
                v_sgc.LineTo(new Point(0, 10), true, false);

                // Inner square, inset by 1 unit on every side, from (1,1) to (9,9). Under even-odd
                // filling, points inside both squares are covered twice and left unfilled, so
                // these two figures together leave a frame 1 unit thick.
                v_sgc.BeginFigure(new Point(1, 1), true, true);
                v_sgc.LineTo(new Point(9, 1), true, false);
                v_sgc.LineTo(new Point(9, 9), true, false);
                v_sgc.LineTo(new Point(1, 9), true, false);

                // Diagonal band from the top-left corner to the bottom-right. One edge runs (0,1)
                // to (9,10) and the other runs (10,9) back to (1,0); these lie on y = x + 1 and y
                // = x - 1, so the band is the square root of 2, about 1.41 units, wide.
                v_sgc.BeginFigure(new Point(0, 1), true, true);
                v_sgc.LineTo(new Point(9, 10), true, false);
                v_sgc.LineTo(new Point(10, 9), true, false);
                v_sgc.LineTo(new Point(1, 0), true, false);

                // Mirror band from top-right to bottom-left, with corners (9,0), (10,1), (1,10)
                // and (0,9). A band point inside the inner square is covered three times and
                // filled. Near (5,5), where both bands cross, the count is four, so even-odd
                // leaves that spot empty.
                v_sgc.BeginFigure(new Point(9, 0), true, true);
                v_sgc.LineTo(new Point(10, 1), true, false);
                v_sgc.LineTo(new Point(1, 10), true, false);
                v_sgc.LineTo(new Point(0, 9), true, false);
            }
            // Freezing makes the shared placeholder read-only and usable from threads other than
            // the one that built it. This matters because every fallback getter hands out this
            // same instance; an attempt to modify it throws instead of changing it for all
            // callers.
            v_ICON_obj.Freeze();
            // This is the only assignment in the class, and ICON_NOT_FOUND has no initializer, so
            // its starting value comes entirely from this constructor.
            ICON_NOT_FOUND = v_ICON_obj;
        }

        /// <summary>
        /// Public and not readonly, so any code can read the placeholder directly or assign a
        /// different Geometry. The fallback getters return whatever it holds at the time of the
        /// call, and assigning null would make them return null on a miss.
        /// </summary>
        public static Geometry ICON_NOT_FOUND;
    }
}
