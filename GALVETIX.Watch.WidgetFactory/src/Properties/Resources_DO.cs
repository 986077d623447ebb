/*
 * Keeps a set of string properties on a private class nested in Resources that implements
 * IResources_DO and INotifyPropertyChanged. Every getter returns its own private field unchanged.
 * Every setter first writes that field and then passes the property's exact name to
 * OnPropertyChanged, so a name-based listener can refresh just that one value. The properties
 * share no state. No call order is needed between them, apart from the store-then-notify order
 * inside each setter. Because the class is private, code outside Resources can only reach an
 * instance through a type it can name, such as the two interfaces listed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace GALVETIX.Watch.WidgetFactory.Properties {
    public partial class Resources {
		// nested class that has all the strings the users will have access to
    	private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged {
			/// <summary>
			/// LiveGrid_Type sets the shape that every property below repeats: a string getter over
			/// a private field, and a setter that stores and then notifies. A new text entry is
			/// added by copying this shape with its own field and a name literal that matches the
			/// property.
			/// </summary>
			public string LiveGrid_Type {
				// The getter does no lookup, formatting or fallback. It returns the field exactly
				// as it stands, so a caller that stored null or an empty string gets that same
				// value back.
				get { return _LiveGrid_Type; }
				set {
						// Storing before notifying matters. A listener that handles the
						// notification by calling the getter must already find the new value. If
						// the two steps were swapped, a bound view would redraw with the old text
						// and stay stale until the next write.
						_LiveGrid_Type = value;
						// The literal must spell the property name exactly, including case.
						// Name-based listeners such as WPF bindings match on this string, so
						// renaming LiveGrid_Type without editing the literal leaves views bound to
						// it showing the previous text.
						OnPropertyChanged("LiveGrid_Type");
					}
			}

            public string Apply {
				get { return _Apply; }
				set {
						// No equality check guards the write. Assigning the same string twice
						// still reaches OnPropertyChanged twice, and code that reassigns every
						// text in a loop produces one call per property whether or not anything
						// changed.
						_Apply = value;
						// Worked case: assigning Apply = "X" sets _Apply to "X", then calls
						// OnPropertyChanged("Apply"). A binding on Apply reads the getter and
						// receives "X", while bindings on Cancel2 or any other property are not
						// addressed by this call.
						OnPropertyChanged("Apply");
					}
			}

            /// <summary>
            /// The trailing digit is part of the key. The literal below repeats "Cancel2" with it,
            /// so removing the digit from the property name alone, or from the literal alone,
            /// breaks the match between them.
            /// </summary>
            public string Cancel2 {
				get { return _Cancel2; }
				set {
						_Cancel2 = value;
						OnPropertyChanged("Cancel2");
					}
			}

            /// <summary>
            /// The properties are independent: each has its own field and its own notification.
            /// Setting EmailGroups_Info never changes or announces another entry, so texts can be
            /// replaced one at a time, in any order, or only partly.
            /// </summary>
            public string EmailGroups_Info {
				get { return _EmailGroups_Info; }
				set {
						_EmailGroups_Info = value;
						OnPropertyChanged("EmailGroups_Info");
					}
			}

            public string FeedListBox_ControlChannel {
				get { return _FeedListBox_ControlChannel; }
				set {
						// OnPropertyChanged runs inline after the assignment. If it throws, the
						// exception leaves this setter with _FeedListBox_ControlChannel already
						// holding the new value, so a caller cannot assume that a failed
						// assignment kept the old text.
						_FeedListBox_ControlChannel = value;
						OnPropertyChanged("FeedListBox_ControlChannel");
					}
			}

            public string FeedListBox_Info {
				get { return _FeedListBox_Info; }
				set {
						// A handler that reacts to this call by writing FeedListBox_Info again
						// re-enters this setter before the outer call returns, which causes a
						// nested notification. The field keeps whichever value was written last in
						// that chain.
						_FeedListBox_Info = value;
						OnPropertyChanged("FeedListBox_Info");
					}
			}

            public string FeedListBox_NoLicense {
				get { return _FeedListBox_NoLicense; }
				set {
						// Null is accepted and stored like any other string, and OnPropertyChanged
						// is still called with the name. A view bound to FeedListBox_NoLicense
						// then receives null through the getter, not an exception.
						_FeedListBox_NoLicense = value;
						OnPropertyChanged("FeedListBox_NoLicense");
					}
			}

            public string FeedListBox_NoSlotToView {
				get { return _FeedListBox_NoSlotToView; }
				set {
						_FeedListBox_NoSlotToView = value;
						OnPropertyChanged("FeedListBox_NoSlotToView");
					}
			}

            public string FeedListBox_percentFor {
				get { return _FeedListBox_percentFor; }
				set {
						// The setter stores the string as given, with no trimming, validation or
						// formatting. Any text built by combining this value with numbers or other
						// strings is built by the code that reads it.
						_FeedListBox_percentFor = value;
						OnPropertyChanged("FeedListBox_percentFor");
					}
			}

            public string GroupBy {
				get { return _GroupBy; }
				set {
						// The field name and the notification literal follow the property name.
						// Keeping all three in step is the only rule this setter relies on, and
						// the compiler checks only the field reference, not the literal.
						_GroupBy = value;
						OnPropertyChanged("GroupBy");
					}
			}

            public string MapListComboBoxStyle_ManageMaps {
				get { return _MapListComboBoxStyle_ManageMaps; }
				set {
						_MapListComboBoxStyle_ManageMaps = value;
						// Long names make no difference to the mechanism. This literal is passed
						// verbatim and must remain identical to the declared property name, so a
						// typo here compiles cleanly but silently disconnects listeners.
						OnPropertyChanged("MapListComboBoxStyle_ManageMaps");
					}
			}

            public string MapListComboBoxStyle_Maps {
				get { return _MapListComboBoxStyle_Maps; }
				set {
						_MapListComboBoxStyle_Maps = value;
						OnPropertyChanged("MapListComboBoxStyle_Maps");
					}
			}

            public string MapListComboBoxStyle_NewMap {
				get { return _MapListComboBoxStyle_NewMap; }
				set {
						_MapListComboBoxStyle_NewMap = value;
						OnPropertyChanged("MapListComboBoxStyle_NewMap");
					}
			}

            /// <summary>
            /// Map_ entries run to Map_UseBackground, and more Map_ entries appear further down,
            /// such as Map_downloadTiles, Map_export and Map_print. Where a property sits in the
            /// class does not matter to this code; only its name does.
            /// </summary>
            public string Map_SelectMap {
				get { return _Map_SelectMap; }
				set {
						_Map_SelectMap = value;
						OnPropertyChanged("Map_SelectMap");
					}
			}

            public string Map_ShowIntersections {
				get { return _Map_ShowIntersections; }
				set {
						_Map_ShowIntersections = value;
						OnPropertyChanged("Map_ShowIntersections");
					}
			}

            public string Map_ShowLabels {
				get { return _Map_ShowLabels; }
				set {
						_Map_ShowLabels = value;
						OnPropertyChanged("Map_ShowLabels");
					}
			}

            public string Map_ShowLoadedRssi {
				get { return _Map_ShowLoadedRssi; }
				set {
						_Map_ShowLoadedRssi = value;
						OnPropertyChanged("Map_ShowLoadedRssi");
					}
			}

            public string Map_ShowRetrAndSystems {
				get { return _Map_ShowRetrAndSystems; }
				set {
						_Map_ShowRetrAndSystems = value;
						OnPropertyChanged("Map_ShowRetrAndSystems");
					}
			}

            public string Map_ShowRssiRegionsRx {
				get { return _Map_ShowRssiRegionsRx; }
				set {
						_Map_ShowRssiRegionsRx = value;
						OnPropertyChanged("Map_ShowRssiRegionsRx");
					}
			}

            public string Map_UseBackground {
				get { return _Map_UseBackground; }
				set {
						_Map_UseBackground = value;
						OnPropertyChanged("Map_UseBackground");
					}
			}

            public string OnlineVoiceControl_Mute {
				get { return _OnlineVoiceControl_Mute; }
				set {
						// OnlineVoiceControl_Mute and OnlineVoiceControl_UnMute are two separately
						// stored strings. Nothing here switches between them, so choosing which
						// one to display is left to whoever reads them.
						_OnlineVoiceControl_Mute = value;
						OnPropertyChanged("OnlineVoiceControl_Mute");
					}
			}

            public string OnlineVoiceControl_UnMute {
				get { return _OnlineVoiceControl_UnMute; }
				set {
						_OnlineVoiceControl_UnMute = value;
						OnPropertyChanged("OnlineVoiceControl_UnMute");
					}
			}

            public string RssiInfoPanel_Bad {
				get { return _RssiInfoPanel_Bad; }
				set {
						_RssiInfoPanel_Bad = value;
						OnPropertyChanged("RssiInfoPanel_Bad");
					}
			}

            public string RssiInfoPanel_Good {
				get { return _RssiInfoPanel_Good; }
				set {
						_RssiInfoPanel_Good = value;
						OnPropertyChanged("RssiInfoPanel_Good");
					}
			}

            public string RssiInfoPanel_Level {
				get { return _RssiInfoPanel_Level; }
				set {
						_RssiInfoPanel_Level = value;
						OnPropertyChanged("RssiInfoPanel_Level");
					}
			}

            public string Alarm {
				get { return _Alarm; }
				set {
						_Alarm = value;
						OnPropertyChanged("Alarm");
					}
			}

            /// <summary>
            /// AnalysisMode_FrequencyUsage and AnalysisMode_FrequencyUsage_descr share a stem but
            /// are unrelated fields. Setting one leaves the other's value untouched, and its
            /// listeners are not called.
            /// </summary>
            public string AnalysisMode_FrequencyUsage {
				get { return _AnalysisMode_FrequencyUsage; }
				set {
						_AnalysisMode_FrequencyUsage = value;
						OnPropertyChanged("AnalysisMode_FrequencyUsage");
					}
			}

            public string AnalysisMode_trafficSources_duration {
				get { return _AnalysisMode_trafficSources_duration; }
				set {
						_AnalysisMode_trafficSources_duration = value;
						OnPropertyChanged("AnalysisMode_trafficSources_duration");
					}
			}

            public string AnalysisMode_trafficSources_qty {
				get { return _AnalysisMode_trafficSources_qty; }
				set {
						_AnalysisMode_trafficSources_qty = value;
						OnPropertyChanged("AnalysisMode_trafficSources_qty");
					}
			}

            public string AnalysisMode_BlackoutReview_descr {
				get { return _AnalysisMode_BlackoutReview_descr; }
				set {
						// Each _descr setter stores its whole string as one value, whatever its
						// length. Line breaks or other characters inside it pass through unchanged
						// to every reader of the getter.
						_AnalysisMode_BlackoutReview_descr = value;
						OnPropertyChanged("AnalysisMode_BlackoutReview_descr");
					}
			}

            public string AnalysisMode_ConcurrencyReview_descr {
				get { return _AnalysisMode_ConcurrencyReview_descr; }
				set {
						_AnalysisMode_ConcurrencyReview_descr = value;
						OnPropertyChanged("AnalysisMode_ConcurrencyReview_descr");
					}
			}

            public string AnalysisMode_datariview_descr {
				get { return _AnalysisMode_datariview_descr; }
				set {
						_AnalysisMode_datariview_descr = value;
						OnPropertyChanged("AnalysisMode_datariview_descr");
					}
			}

            public string AnalysisMode_FrequencyUsage_descr {
				get { return _AnalysisMode_FrequencyUsage_descr; }
				set {
						_AnalysisMode_FrequencyUsage_descr = value;
						OnPropertyChanged("AnalysisMode_FrequencyUsage_descr");
					}
			}

            public string AnalysisMode_groupTrafficSources_descr {
				get { return _AnalysisMode_groupTrafficSources_descr; }
				set {
						_AnalysisMode_groupTrafficSources_descr = value;
						OnPropertyChanged("AnalysisMode_groupTrafficSources_descr");
					}
			}

            public string AnalysisMode_RSSI_descr {
				get { return _AnalysisMode_RSSI_descr; }
				set {
						_AnalysisMode_RSSI_descr = value;
						OnPropertyChanged("AnalysisMode_RSSI_descr");
					}
			}

            public string AnalysisMode_RSSI_GPS_descr {
				get { return _AnalysisMode_RSSI_GPS_descr; }
				set {
						_AnalysisMode_RSSI_GPS_descr = value;
						OnPropertyChanged("AnalysisMode_RSSI_GPS_descr");
					}
			}

            public string AnalysisMode_SystemOverview_descr {
				get { return _AnalysisMode_SystemOverview_descr; }
				set {
						_AnalysisMode_SystemOverview_descr = value;
						OnPropertyChanged("AnalysisMode_SystemOverview_descr");
					}
			}

            public string AnalysisMode_trafficSources_duration_descr {
				get { return _AnalysisMode_trafficSources_duration_descr; }
				set {
						_AnalysisMode_trafficSources_duration_descr = value;
						OnPropertyChanged("AnalysisMode_trafficSources_duration_descr");
					}
			}

            public string AnalysisMode_trafficSources_qty_descr {
				get { return _AnalysisMode_trafficSources_qty_descr; }
				set {
						_AnalysisMode_trafficSources_qty_descr = value;
						OnPropertyChanged("AnalysisMode_trafficSources_qty_descr");
					}
			}

            public string AnalysisMode_UsageReview_descr {
				get { return _AnalysisMode_UsageReview_descr; }
				set {
						_AnalysisMode_UsageReview_descr = value;
						OnPropertyChanged("AnalysisMode_UsageReview_descr");
					}
			}

            public string ReportingMode_radiosActivity_descr {
				get { return _ReportingMode_radiosActivity_descr; }
				set {
						_ReportingMode_radiosActivity_descr = value;
						OnPropertyChanged("ReportingMode_radiosActivity_descr");
					}
			}

            /// <summary>
            /// The ReportingMode_ entries follow the same independent shape. Replacing one
            /// ReportingMode_ text announces only that name, so a view showing several of them
            /// refreshes one entry per assignment.
            /// </summary>
            public string ReportingMode_allData_descr {
				get { return _ReportingMode_allData_descr; }
				set {
						_ReportingMode_allData_descr = value;
						OnPropertyChanged("ReportingMode_allData_descr");
					}
			}

            public string ReportingMode_Blackout_descr {
				get { return _ReportingMode_Blackout_descr; }
				set {
						_ReportingMode_Blackout_descr = value;
						OnPropertyChanged("ReportingMode_Blackout_descr");
					}
			}

            public string ReportingMode_DiagEvents_descr {
				get { return _ReportingMode_DiagEvents_descr; }
				set {
						_ReportingMode_DiagEvents_descr = value;
						OnPropertyChanged("ReportingMode_DiagEvents_descr");
					}
			}

            public string ReportingMode_Events_descr {
				get { return _ReportingMode_Events_descr; }
				set {
						_ReportingMode_Events_descr = value;
						OnPropertyChanged("ReportingMode_Events_descr");
					}
			}

            public string ReportingMode_FrequencyUsage_descr {
				get { return _ReportingMode_FrequencyUsage_descr; }
				set {
						_ReportingMode_FrequencyUsage_descr = value;
						OnPropertyChanged("ReportingMode_FrequencyUsage_descr");
					}
			}

            public string ReportingMode_GPS_descr {
				get { return _ReportingMode_GPS_descr; }
				set {
						_ReportingMode_GPS_descr = value;
						OnPropertyChanged("ReportingMode_GPS_descr");
					}
			}

            public string ReportingMode_groupActivity_descr {
				get { return _ReportingMode_groupActivity_descr; }
				set {
						_ReportingMode_groupActivity_descr = value;
						OnPropertyChanged("ReportingMode_groupActivity_descr");
					}
			}

            public string ReportingMode_Rcm_descr {
				get { return _ReportingMode_Rcm_descr; }
				set {
						_ReportingMode_Rcm_descr = value;
						OnPropertyChanged("ReportingMode_Rcm_descr");
					}
			}

            public string ReportingMode_SMS_descr {
				get { return _ReportingMode_SMS_descr; }
				set {
						_ReportingMode_SMS_descr = value;
						OnPropertyChanged("ReportingMode_SMS_descr");
					}
			}

            public string ApplyForAllTabs {
				get { return _ApplyForAllTabs; }
				set {
						_ApplyForAllTabs = value;
						OnPropertyChanged("ApplyForAllTabs");
					}
			}

            public string Connect {
				get { return _Connect; }
				set {
						_Connect = value;
						OnPropertyChanged("Connect");
					}
			}

            public string CreatedBy {
				get { return _CreatedBy; }
				set {
						_CreatedBy = value;
						OnPropertyChanged("CreatedBy");
					}
			}

            public string dBm2 {
				get { return _dBm2; }
				set {
						_dBm2 = value;
						OnPropertyChanged("dBm2");
					}
			}

            public string Disconnect {
				get { return _Disconnect; }
				set {
						_Disconnect = value;
						OnPropertyChanged("Disconnect");
					}
			}

            public string DocCreatedOpen2 {
				get { return _DocCreatedOpen2; }
				set {
						_DocCreatedOpen2 = value;
						OnPropertyChanged("DocCreatedOpen2");
					}
			}

            public string Hide {
				get { return _Hide; }
				set {
						_Hide = value;
						OnPropertyChanged("Hide");
					}
			}

            public string IncludeMisc {
				get { return _IncludeMisc; }
				set {
						_IncludeMisc = value;
						OnPropertyChanged("IncludeMisc");
					}
			}

            /// <summary>
            /// Latitude and Longitude are held as strings like the rest. No numeric parsing or
            /// range check happens here, and any text assigned is stored and announced as is.
            /// </summary>
            public string Latitude {
				get { return _Latitude; }
				set {
						_Latitude = value;
						OnPropertyChanged("Latitude");
					}
			}

            public string Longitude {
				get { return _Longitude; }
				set {
						_Longitude = value;
						OnPropertyChanged("Longitude");
					}
			}

            public string Misc {
				get { return _Misc; }
				set {
						_Misc = value;
						OnPropertyChanged("Misc");
					}
			}

            public string NA2 {
				get { return _NA2; }
				set {
						_NA2 = value;
						OnPropertyChanged("NA2");
					}
			}

            public string AllDevices {
				get { return _AllDevices; }
				set {
						_AllDevices = value;
						OnPropertyChanged("AllDevices");
					}
			}

            public string AllUsers {
				get { return _AllUsers; }
				set {
						_AllUsers = value;
						OnPropertyChanged("AllUsers");
					}
			}

            public string Caption2 {
				get { return _Caption2; }
				set {
						_Caption2 = value;
						OnPropertyChanged("Caption2");
					}
			}

            public string Channel {
				get { return _Channel; }
				set {
						_Channel = value;
						OnPropertyChanged("Channel");
					}
			}

            public string CheckTime {
				get { return _CheckTime; }
				set {
						_CheckTime = value;
						OnPropertyChanged("CheckTime");
					}
			}

            public string Clear {
				get { return _Clear; }
				set {
						_Clear = value;
						OnPropertyChanged("Clear");
					}
			}

            public string ClientStatus {
				get { return _ClientStatus; }
				set {
						_ClientStatus = value;
						OnPropertyChanged("ClientStatus");
					}
			}

            public string ColorCode {
				get { return _ColorCode; }
				set {
						_ColorCode = value;
						OnPropertyChanged("ColorCode");
					}
			}

            public string ConfirmationTime {
				get { return _ConfirmationTime; }
				set {
						_ConfirmationTime = value;
						OnPropertyChanged("ConfirmationTime");
					}
			}

            public string ConnectedNoRDACsupported {
				get { return _ConnectedNoRDACsupported; }
				set {
						_ConnectedNoRDACsupported = value;
						OnPropertyChanged("ConnectedNoRDACsupported");
					}
			}

            public string ConnectedRDACsupported {
				get { return _ConnectedRDACsupported; }
				set {
						_ConnectedRDACsupported = value;
						OnPropertyChanged("ConnectedRDACsupported");
					}
			}

            public string Description {
				get { return _Description; }
				set {
						_Description = value;
						OnPropertyChanged("Description");
					}
			}

            public string EmailGroup {
				get { return _EmailGroup; }
				set {
						_EmailGroup = value;
						OnPropertyChanged("EmailGroup");
					}
			}

            public string Emails {
				get { return _Emails; }
				set {
						_Emails = value;
						OnPropertyChanged("Emails");
					}
			}

            public string EnabledImap {
				get { return _EnabledImap; }
				set {
						_EnabledImap = value;
						OnPropertyChanged("EnabledImap");
					}
			}

            public string EnabledSmtp {
				get { return _EnabledSmtp; }
				set {
						_EnabledSmtp = value;
						OnPropertyChanged("EnabledSmtp");
					}
			}

            public string EstablishingConnection {
				get { return _EstablishingConnection; }
				set {
						_EstablishingConnection = value;
						OnPropertyChanged("EstablishingConnection");
					}
			}

            public string Export {
				get { return _Export; }
				set {
						_Export = value;
						OnPropertyChanged("Export");
					}
			}

            public string Filter2 {
				get { return _Filter2; }
				set {
						_Filter2 = value;
						OnPropertyChanged("Filter2");
					}
			}

            public string Firmware {
				get { return _Firmware; }
				set {
						_Firmware = value;
						OnPropertyChanged("Firmware");
					}
			}

            public string Group {
				get { return _Group; }
				set {
						_Group = value;
						OnPropertyChanged("Group");
					}
			}

            /// <summary>
            /// imapPort is a string, not a number, so no port range is enforced by this setter. A
            /// non-numeric value is stored and announced just like a numeric one.
            /// </summary>
            public string imapPort {
				get { return _imapPort; }
				set {
						_imapPort = value;
						OnPropertyChanged("imapPort");
					}
			}

            public string imapServer {
				get { return _imapServer; }
				set {
						_imapServer = value;
						OnPropertyChanged("imapServer");
					}
			}

            public string imapUseSSL {
				get { return _imapUseSSL; }
				set {
						_imapUseSSL = value;
						OnPropertyChanged("imapUseSSL");
					}
			}

            public string IncludeSnmp {
				get { return _IncludeSnmp; }
				set {
						_IncludeSnmp = value;
						OnPropertyChanged("IncludeSnmp");
					}
			}

            public string IsLicensed {
				get { return _IsLicensed; }
				set {
						_IsLicensed = value;
						OnPropertyChanged("IsLicensed");
					}
			}

            public string Legend {
				get { return _Legend; }
				set {
						_Legend = value;
						OnPropertyChanged("Legend");
					}
			}

            public string Loading {
				get { return _Loading; }
				set {
						_Loading = value;
						OnPropertyChanged("Loading");
					}
			}

            /// <summary>
            /// Name is handled like every other entry here. Assigning it stores the string and
            /// passes "Name" to OnPropertyChanged, with no extra meaning attached in this class.
            /// </summary>
            public string Name {
				get { return _Name; }
				set {
						_Name = value;
						OnPropertyChanged("Name");
					}
			}

            public string NoDownloadedChannels {
				get { return _NoDownloadedChannels; }
				set {
						_NoDownloadedChannels = value;
						OnPropertyChanged("NoDownloadedChannels");
					}
			}

            public string NoItems {
				get { return _NoItems; }
				set {
						_NoItems = value;
						OnPropertyChanged("NoItems");
					}
			}

            public string None {
				get { return _None; }
				set {
						_None = value;
						OnPropertyChanged("None");
					}
			}

            public string ObjectnotSelected {
				get { return _ObjectnotSelected; }
				set {
						_ObjectnotSelected = value;
						OnPropertyChanged("ObjectnotSelected");
					}
			}

            public string Password {
				get { return _Password; }
				set {
						_Password = value;
						OnPropertyChanged("Password");
					}
			}

            public string Peer {
				get { return _Peer; }
				set {
						_Peer = value;
						OnPropertyChanged("Peer");
					}
			}

            public string PeerID {
				get { return _PeerID; }
				set {
						_PeerID = value;
						OnPropertyChanged("PeerID");
					}
			}

            public string PleaseWait {
				get { return _PleaseWait; }
				set {
						_PleaseWait = value;
						OnPropertyChanged("PleaseWait");
					}
			}

            public string Port {
				get { return _Port; }
				set {
						_Port = value;
						OnPropertyChanged("Port");
					}
			}

            public string Reload {
				get { return _Reload; }
				set {
						_Reload = value;
						OnPropertyChanged("Reload");
					}
			}

            public string RepeatersAndApps {
				get { return _RepeatersAndApps; }
				set {
						_RepeatersAndApps = value;
						OnPropertyChanged("RepeatersAndApps");
					}
			}

            public string RepeatersControllersAndSoftwareApplications {
				get { return _RepeatersControllersAndSoftwareApplications; }
				set {
						_RepeatersControllersAndSoftwareApplications = value;
						OnPropertyChanged("RepeatersControllersAndSoftwareApplications");
					}
			}

            public string Reset {
				get { return _Reset; }
				set {
						_Reset = value;
						OnPropertyChanged("Reset");
					}
			}

            public string RestoreDefaults {
				get { return _RestoreDefaults; }
				set {
						_RestoreDefaults = value;
						OnPropertyChanged("RestoreDefaults");
					}
			}

            public string RoIPGateways {
				get { return _RoIPGateways; }
				set {
						_RoIPGateways = value;
						OnPropertyChanged("RoIPGateways");
					}
			}

            public string RssiDbm {
				get { return _RssiDbm; }
				set {
						_RssiDbm = value;
						OnPropertyChanged("RssiDbm");
					}
			}

            public string Rules {
				get { return _Rules; }
				set {
						_Rules = value;
						OnPropertyChanged("Rules");
					}
			}

            public string Save {
				get { return _Save; }
				set {
						_Save = value;
						OnPropertyChanged("Save");
					}
			}

            public string sAZ {
				get { return _sAZ; }
				set {
						_sAZ = value;
						OnPropertyChanged("sAZ");
					}
			}

            public string SelectAnItemForDetailedInformation {
				get { return _SelectAnItemForDetailedInformation; }
				set {
						_SelectAnItemForDetailedInformation = value;
						OnPropertyChanged("SelectAnItemForDetailedInformation");
					}
			}

            public string SelectedPreset {
				get { return _SelectedPreset; }
				set {
						_SelectedPreset = value;
						OnPropertyChanged("SelectedPreset");
					}
			}

            public string Sender {
				get { return _Sender; }
				set {
						_Sender = value;
						OnPropertyChanged("Sender");
					}
			}

            public string SendTestMessage {
				get { return _SendTestMessage; }
				set {
						_SendTestMessage = value;
						OnPropertyChanged("SendTestMessage");
					}
			}

            public string Sensors {
				get { return _Sensors; }
				set {
						_Sensors = value;
						OnPropertyChanged("Sensors");
					}
			}

            public string SerialNumber {
				get { return _SerialNumber; }
				set {
						_SerialNumber = value;
						OnPropertyChanged("SerialNumber");
					}
			}

            public string ShowPeersFromAllSystems {
				get { return _ShowPeersFromAllSystems; }
				set {
						_ShowPeersFromAllSystems = value;
						OnPropertyChanged("ShowPeersFromAllSystems");
					}
			}

            public string ShowSoftwarePeers {
				get { return _ShowSoftwarePeers; }
				set {
						_ShowSoftwarePeers = value;
						OnPropertyChanged("ShowSoftwarePeers");
					}
			}

            public string Site {
				get { return _Site; }
				set {
						_Site = value;
						OnPropertyChanged("Site");
					}
			}

            /// <summary>
            /// SmtpPort, like imapPort and Port, takes any string, including an empty one.
            /// Converting it to a number, and handling failure, is the reader's job.
            /// </summary>
            public string SmtpPort {
				get { return _SmtpPort; }
				set {
						_SmtpPort = value;
						OnPropertyChanged("SmtpPort");
					}
			}

            public string SmtpServer {
				get { return _SmtpServer; }
				set {
						_SmtpServer = value;
						OnPropertyChanged("SmtpServer");
					}
			}

            public string SmtpUseSSL {
				get { return _SmtpUseSSL; }
				set {
						_SmtpUseSSL = value;
						OnPropertyChanged("SmtpUseSSL");
					}
			}

            public string Status {
				get { return _Status; }
				set {
						_Status = value;
						OnPropertyChanged("Status");
					}
			}

            public string SystemCaption {
				get { return _SystemCaption; }
				set {
						_SystemCaption = value;
						OnPropertyChanged("SystemCaption");
					}
			}

            public string sZA {
				get { return _sZA; }
				set {
						_sZA = value;
						OnPropertyChanged("sZA");
					}
			}

            public string TextMessage2 {
				get { return _TextMessage2; }
				set {
						_TextMessage2 = value;
						OnPropertyChanged("TextMessage2");
					}
			}

            public string Triggered {
				get { return _Triggered; }
				set {
						_Triggered = value;
						OnPropertyChanged("Triggered");
					}
			}

            public string Type2 {
				get { return _Type2; }
				set {
						_Type2 = value;
						OnPropertyChanged("Type2");
					}
			}

            public string View {
				get { return _View; }
				set {
						_View = value;
						OnPropertyChanged("View");
					}
			}

            /// <summary>
            /// View and View1 differ only by the trailing digit. Each literal keeps that exact
            /// spelling, so a notification for one is never mistaken for the other by a name-based
            /// listener.
            /// </summary>
            public string View1 {
				get { return _View1; }
				set {
						_View1 = value;
						OnPropertyChanged("View1");
					}
			}

            public string WatermarkTextSearch2 {
				get { return _WatermarkTextSearch2; }
				set {
						_WatermarkTextSearch2 = value;
						OnPropertyChanged("WatermarkTextSearch2");
					}
			}

            public string Zone {
				get { return _Zone; }
				set {
						_Zone = value;
						OnPropertyChanged("Zone");
					}
			}

            public string txt_user_not_set {
				get { return _txt_user_not_set; }
				set {
						// The lower-case, underscored name is still the key verbatim. The literal
						// below copies it character for character, so the usual casing style must
						// not be applied to just one of the two.
						_txt_user_not_set = value;
						OnPropertyChanged("txt_user_not_set");
					}
			}

            public string FindOnMap2 {
				get { return _FindOnMap2; }
				set {
						_FindOnMap2 = value;
						OnPropertyChanged("FindOnMap2");
					}
			}

            public string HierarchyViewWidget_noObjectsInTree {
				get { return _HierarchyViewWidget_noObjectsInTree; }
				set {
						_HierarchyViewWidget_noObjectsInTree = value;
						OnPropertyChanged("HierarchyViewWidget_noObjectsInTree");
					}
			}

            public string Map_downloadTiles {
				get { return _Map_downloadTiles; }
				set {
						_Map_downloadTiles = value;
						OnPropertyChanged("Map_downloadTiles");
					}
			}

            public string Map_export {
				get { return _Map_export; }
				set {
						_Map_export = value;
						OnPropertyChanged("Map_export");
					}
			}

            public string Map_print {
				get { return _Map_print; }
				set {
						_Map_print = value;
						OnPropertyChanged("Map_print");
					}
			}

            /// <summary>
            /// The Enum_LayoutKind_ entries are plain strings as well. Nothing in this class
            /// converts them to or from an enum value, and each is set and announced on its own.
            /// </summary>
            public string Enum_LayoutKind_Circular {
				get { return _Enum_LayoutKind_Circular; }
				set {
						_Enum_LayoutKind_Circular = value;
						OnPropertyChanged("Enum_LayoutKind_Circular");
					}
			}

            public string Enum_LayoutKind_Custom {
				get { return _Enum_LayoutKind_Custom; }
				set {
						_Enum_LayoutKind_Custom = value;
						OnPropertyChanged("Enum_LayoutKind_Custom");
					}
			}

            public string Enum_LayoutKind_MindMapTree {
				get { return _Enum_LayoutKind_MindMapTree; }
				set {
						_Enum_LayoutKind_MindMapTree = value;
						OnPropertyChanged("Enum_LayoutKind_MindMapTree");
					}
			}

            public string Enum_LayoutKind_OrgChart {
				get { return _Enum_LayoutKind_OrgChart; }
				set {
						_Enum_LayoutKind_OrgChart = value;
						OnPropertyChanged("Enum_LayoutKind_OrgChart");
					}
			}

            public string Enum_LayoutKind_Sugiyama {
				get { return _Enum_LayoutKind_Sugiyama; }
				set {
						_Enum_LayoutKind_Sugiyama = value;
						OnPropertyChanged("Enum_LayoutKind_Sugiyama");
					}
			}

            public string Enum_LayoutKind_TipOverTree {
				get { return _Enum_LayoutKind_TipOverTree; }
				set {
						_Enum_LayoutKind_TipOverTree = value;
						OnPropertyChanged("Enum_LayoutKind_TipOverTree");
					}
			}

            public string Enum_LayoutKind_Tree {
				get { return _Enum_LayoutKind_Tree; }
				set {
						_Enum_LayoutKind_Tree = value;
						OnPropertyChanged("Enum_LayoutKind_Tree");
					}
			}

            public string Username {
				get { return _Username; }
				set {
						// The setter has no side effects beyond the field write and the single
						// notification. Assigning Username does not touch any other stored text.
						_Username = value;
						OnPropertyChanged("Username");
					}
			}

            /// <summary>
            /// The Enum_RdacAlarmStatus_ block holds six independent strings, from Disconnected
            /// through NotApplic. Their order here has no effect, because each is reached only by
            /// its name.
            /// </summary>
            public string Enum_RdacAlarmStatus_Disconnected {
				get { return _Enum_RdacAlarmStatus_Disconnected; }
				set {
						_Enum_RdacAlarmStatus_Disconnected = value;
						OnPropertyChanged("Enum_RdacAlarmStatus_Disconnected");
					}
			}

            public string Enum_RdacAlarmStatus_Information {
				get { return _Enum_RdacAlarmStatus_Information; }
				set {
						_Enum_RdacAlarmStatus_Information = value;
						OnPropertyChanged("Enum_RdacAlarmStatus_Information");
					}
			}

            public string Enum_RdacAlarmStatus_Major {
				get { return _Enum_RdacAlarmStatus_Major; }
				set {
						_Enum_RdacAlarmStatus_Major = value;
						OnPropertyChanged("Enum_RdacAlarmStatus_Major");
					}
			}

            public string Enum_RdacAlarmStatus_Minor {
				get { return _Enum_RdacAlarmStatus_Minor; }
				set {
						_Enum_RdacAlarmStatus_Minor = value;
						OnPropertyChanged("Enum_RdacAlarmStatus_Minor");
					}
			}

            public string Enum_RdacAlarmStatus_Normal {
				get { return _Enum_RdacAlarmStatus_Normal; }
				set {
						_Enum_RdacAlarmStatus_Normal = value;
						OnPropertyChanged("Enum_RdacAlarmStatus_Normal");
					}
			}

            public string Enum_RdacAlarmStatus_NotApplic {
				get { return _Enum_RdacAlarmStatus_NotApplic; }
				set {
						// As the last member, this shows everything an added entry needs: a field,
						// a getter that returns it, and a setter that stores the value and then
						// passes this exact name.
						_Enum_RdacAlarmStatus_NotApplic = value;
						OnPropertyChanged("Enum_RdacAlarmStatus_NotApplic");
					}
			}
		}
    }
}
