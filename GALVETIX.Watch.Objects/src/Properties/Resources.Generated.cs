/*
 * Holds a private nested data object inside the partial Resources class: a set of string
 * properties, each backed by its own field, whose setters store the new text and then pass the
 * property's own name to OnPropertyChanged. Because the class implements INotifyPropertyChanged, a
 * WPF binding whose path names one of these properties can refresh its target when that setter
 * runs. Reads and writes need no particular order; a getter just returns whatever the last setter
 * stored, or the field's initial value before any set. The file also declares a delegate type for
 * handlers that receive a CultureInfo.
 */
namespace GALVETIX.Watch.Objects.Properties {
    
    
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и т.д..
    /// </summary>
    public partial class Resources {
        private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged {
            /// <summary>
            /// Every property in this class has the same shape: a getter that returns its own
            /// backing field, and a setter that writes that field and then notifies. The getter
            /// adds no lookup or fallback, so before any assignment it yields the field's initial
            /// value, and a null assigned through the setter is kept and returned as null.
            /// </summary>
            public string Enum_IncidentSubCategory_InputOutput {
                get {
                    return _Enum_IncidentSubCategory_InputOutput;
                }
                // The field is written before the notification so that a listener which reads the
                // property while handling the change already sees the new text; with the two lines
                // swapped, that listener would read the previous string.
                set {
                    _Enum_IncidentSubCategory_InputOutput = value;
                    // This literal must match the property name exactly, case included, because
                    // WPF compares PropertyChanged names with binding paths; a name that differs
                    // leaves bound targets showing the old text. There is no equality check first,
                    // so assigning the same string again still sends a notification.
                    this.OnPropertyChanged("Enum_IncidentSubCategory_InputOutput");
                }
            }

            public string NoData {
                get {
                    // Returning the field directly keeps reads cheap and free of side effects; a
                    // binding may call this getter again after each notification and simply gets
                    // the most recent assignment.
                    return _NoData;
                }
                set {
                    _NoData = value;
                    // Only the name NoData is sent here. Properties never notify on each other's
                    // behalf, so a view bound to NoData is not refreshed when a neighbouring
                    // property changes, and the reverse holds too.
                    this.OnPropertyChanged("NoData");
                }
            }

            /// <summary>
            /// The prefix Enum_DefaultDetectionRuleType_ is part of the property name and therefore
            /// part of the notification string, so a binding path has to spell the whole name, for
            /// example Enum_DefaultDetectionRuleType_BlockedUserLogin rather than BlockedUserLogin
            /// alone.
            /// </summary>
            public string Enum_DefaultDetectionRuleType_BlockedUserLogin {
                get {
                    return _Enum_DefaultDetectionRuleType_BlockedUserLogin;
                }
                set {
                    _Enum_DefaultDetectionRuleType_BlockedUserLogin = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_BlockedUserLogin");
                }
            }

            public string Enum_DefaultDetectionRuleType_ConnectionLost {
                get {
                    return _Enum_DefaultDetectionRuleType_ConnectionLost;
                }
                set {
                    _Enum_DefaultDetectionRuleType_ConnectionLost = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_ConnectionLost");
                }
            }

            public string Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed {
                get {
                    return _Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed;
                }
                set {
                    _Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed");
                }
            }

            /// <summary>
            /// The compiler does not compare this long literal with the property name, so the two
            /// have to be kept in step by hand whenever the property is renamed; the build stays
            /// green even if they drift apart.
            /// </summary>
            public string Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable {
                get {
                    return _Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable;
                }
                set {
                    _Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable");
                }
            }

            public string Enum_DefaultDetectionRuleType_DatabaseAlmostFull {
                get {
                    return _Enum_DefaultDetectionRuleType_DatabaseAlmostFull;
                }
                set {
                    _Enum_DefaultDetectionRuleType_DatabaseAlmostFull = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_DatabaseAlmostFull");
                }
            }

            public string Enum_DefaultDetectionRuleType_DatabaseFull {
                get {
                    return _Enum_DefaultDetectionRuleType_DatabaseFull;
                }
                set {
                    _Enum_DefaultDetectionRuleType_DatabaseFull = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_DatabaseFull");
                }
            }

            public string Enum_DefaultDetectionRuleType_DiskAlmostFull {
                get {
                    return _Enum_DefaultDetectionRuleType_DiskAlmostFull;
                }
                set {
                    _Enum_DefaultDetectionRuleType_DiskAlmostFull = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_DiskAlmostFull");
                }
            }

            public string Enum_DefaultDetectionRuleType_FailedLoginAttempt {
                get {
                    return _Enum_DefaultDetectionRuleType_FailedLoginAttempt;
                }
                set {
                    _Enum_DefaultDetectionRuleType_FailedLoginAttempt = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_FailedLoginAttempt");
                }
            }

            public string Enum_DefaultDetectionRuleType_HighCPUUsage {
                get {
                    return _Enum_DefaultDetectionRuleType_HighCPUUsage;
                }
                set {
                    _Enum_DefaultDetectionRuleType_HighCPUUsage = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_HighCPUUsage");
                }
            }

            public string Enum_DefaultDetectionRuleType_HighRAMUsage {
                get {
                    return _Enum_DefaultDetectionRuleType_HighRAMUsage;
                }
                set {
                    _Enum_DefaultDetectionRuleType_HighRAMUsage = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_HighRAMUsage");
                }
            }

            public string Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems {
                get {
                    return _Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems;
                }
                set {
                    _Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems");
                }
            }

            public string Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase {
                get {
                    return _Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase;
                }
                set {
                    _Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase");
                }
            }

            public string Enum_DefaultDetectionRuleType_MultipleLoginsBlocked {
                get {
                    return _Enum_DefaultDetectionRuleType_MultipleLoginsBlocked;
                }
                set {
                    _Enum_DefaultDetectionRuleType_MultipleLoginsBlocked = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_MultipleLoginsBlocked");
                }
            }

            public string Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems {
                get {
                    return _Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems;
                }
                set {
                    _Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_NotStableConnectionToRadioSystems");
                }
            }

            /// <summary>
            /// The name is used as it stands, run of capitals included, and the literal in the
            /// setter repeats it letter for letter; any binding path that targets this property
            /// must do the same.
            /// </summary>
            public string Enum_DefaultDetectionRuleType_RDACACLongFailure {
                get {
                    return _Enum_DefaultDetectionRuleType_RDACACLongFailure;
                }
                set {
                    _Enum_DefaultDetectionRuleType_RDACACLongFailure = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_RDACACLongFailure");
                }
            }

            public string Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable {
                get {
                    return _Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable;
                }
                set {
                    _Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_RDACEquipmentWorksUnstable");
                }
            }

            public string Enum_DefaultDetectionRuleType_RDACHardwareFailure {
                get {
                    return _Enum_DefaultDetectionRuleType_RDACHardwareFailure;
                }
                set {
                    _Enum_DefaultDetectionRuleType_RDACHardwareFailure = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_RDACHardwareFailure");
                }
            }

            public string Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights {
                get {
                    return _Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights;
                }
                set {
                    _Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_UserCreatedWithAdminRights");
                }
            }

            /// <summary>
            /// The setter performs no validation, so an empty string is stored and announced like
            /// any other text; a bound element then shows nothing instead of falling back to some
            /// other value.
            /// </summary>
            public string Zone_Name {
                get {
                    return _Zone_Name;
                }
                set {
                    _Zone_Name = value;
                    this.OnPropertyChanged("Zone_Name");
                }
            }

            public string Cfg_Default_PnName {
                get {
                    return _Cfg_Default_PnName;
                }
                set {
                    _Cfg_Default_PnName = value;
                    this.OnPropertyChanged("Cfg_Default_PnName");
                }
            }

            /// <summary>
            /// The lower-case txt_ prefix belongs to the name. WPF property paths are
            /// case-sensitive, so a binding must use txt_Validation_BaseIPDuplicated exactly, and
            /// the setter's literal repeats the same casing.
            /// </summary>
            public string txt_Validation_BaseIPDuplicated {
                get {
                    return _txt_Validation_BaseIPDuplicated;
                }
                set {
                    _txt_Validation_BaseIPDuplicated = value;
                    this.OnPropertyChanged("txt_Validation_BaseIPDuplicated");
                }
            }

            public string txt_Validation_ConnectionParametersDuplicated {
                get {
                    return _txt_Validation_ConnectionParametersDuplicated;
                }
                set {
                    _txt_Validation_ConnectionParametersDuplicated = value;
                    this.OnPropertyChanged("txt_Validation_ConnectionParametersDuplicated");
                }
            }

            public string txt_Validation_LocalPortDuplicated {
                get {
                    return _txt_Validation_LocalPortDuplicated;
                }
                set {
                    _txt_Validation_LocalPortDuplicated = value;
                    this.OnPropertyChanged("txt_Validation_LocalPortDuplicated");
                }
            }

            public string txt_Validation_NameEmpty {
                get {
                    return _txt_Validation_NameEmpty;
                }
                set {
                    _txt_Validation_NameEmpty = value;
                    this.OnPropertyChanged("txt_Validation_NameEmpty");
                }
            }

            public string txt_Validation_NetworkAddressEmpty {
                get {
                    return _txt_Validation_NetworkAddressEmpty;
                }
                set {
                    _txt_Validation_NetworkAddressEmpty = value;
                    this.OnPropertyChanged("txt_Validation_NetworkAddressEmpty");
                }
            }

            public string txt_Validation_SiteIdDuplicated {
                get {
                    return _txt_Validation_SiteIdDuplicated;
                }
                set {
                    _txt_Validation_SiteIdDuplicated = value;
                    this.OnPropertyChanged("txt_Validation_SiteIdDuplicated");
                }
            }

            /// <summary>
            /// Like the other txt_Validation_ properties, this one only holds message text; the
            /// class checks no port itself and just returns whatever string was last assigned.
            /// </summary>
            public string txt_Validation_InvalidPort {
                get {
                    return _txt_Validation_InvalidPort;
                }
                set {
                    _txt_Validation_InvalidPort = value;
                    this.OnPropertyChanged("txt_Validation_InvalidPort");
                }
            }

            /// <summary>
            /// The class holds only text; nothing in it maps an enum value to this property, so a
            /// caller that wants the text for a given member has to know the full property name,
            /// prefix included.
            /// </summary>
            public string Enum_SystemType_CapMax {
                get {
                    return _Enum_SystemType_CapMax;
                }
                set {
                    _Enum_SystemType_CapMax = value;
                    this.OnPropertyChanged("Enum_SystemType_CapMax");
                }
            }

            public string Enum_SystemType_Cp {
                get {
                    return _Enum_SystemType_Cp;
                }
                set {
                    _Enum_SystemType_Cp = value;
                    this.OnPropertyChanged("Enum_SystemType_Cp");
                }
            }

            public string Enum_SystemType_Erdm {
                get {
                    return _Enum_SystemType_Erdm;
                }
                set {
                    _Enum_SystemType_Erdm = value;
                    this.OnPropertyChanged("Enum_SystemType_Erdm");
                }
            }

            public string Enum_SystemType_Galdezo {
                get {
                    return _Enum_SystemType_Galdezo;
                }
                set {
                    _Enum_SystemType_Galdezo = value;
                    this.OnPropertyChanged("Enum_SystemType_Galdezo");
                }
            }

            public string Enum_SystemType_Lcp {
                get {
                    return _Enum_SystemType_Lcp;
                }
                set {
                    _Enum_SystemType_Lcp = value;
                    this.OnPropertyChanged("Enum_SystemType_Lcp");
                }
            }

            public string Enum_SystemType_Swift {
                get {
                    return _Enum_SystemType_Swift;
                }
                set {
                    _Enum_SystemType_Swift = value;
                    this.OnPropertyChanged("Enum_SystemType_Swift");
                }
            }

            public string Enum_SystemType_Unknown {
                get {
                    return _Enum_SystemType_Unknown;
                }
                set {
                    _Enum_SystemType_Unknown = value;
                    this.OnPropertyChanged("Enum_SystemType_Unknown");
                }
            }

            /// <summary>
            /// Being an ordinary settable string, a default-name text can be replaced at run time,
            /// and each replacement notifies straight away, so anything bound to it updates to the
            /// new text instead of keeping the first one.
            /// </summary>
            public string Cfg_Default_Name_CP {
                get {
                    return _Cfg_Default_Name_CP;
                }
                set {
                    _Cfg_Default_Name_CP = value;
                    this.OnPropertyChanged("Cfg_Default_Name_CP");
                }
            }

            public string Cfg_Default_Name_ERDM {
                get {
                    return _Cfg_Default_Name_ERDM;
                }
                set {
                    _Cfg_Default_Name_ERDM = value;
                    this.OnPropertyChanged("Cfg_Default_Name_ERDM");
                }
            }

            public string Cfg_Default_Name_GALDEZO {
                get {
                    return _Cfg_Default_Name_GALDEZO;
                }
                set {
                    _Cfg_Default_Name_GALDEZO = value;
                    this.OnPropertyChanged("Cfg_Default_Name_GALDEZO");
                }
            }

            public string Cfg_Default_Name_LCP {
                get {
                    return _Cfg_Default_Name_LCP;
                }
                set {
                    _Cfg_Default_Name_LCP = value;
                    this.OnPropertyChanged("Cfg_Default_Name_LCP");
                }
            }

            /// <summary>
            /// The device-type texts follow the same rule as the rest: seven independent
            /// properties, each notifying under its own full name, with no shared state between
            /// them beyond belonging to the same object.
            /// </summary>
            public string Enum_DeviceType_Application {
                get {
                    return _Enum_DeviceType_Application;
                }
                set {
                    _Enum_DeviceType_Application = value;
                    this.OnPropertyChanged("Enum_DeviceType_Application");
                }
            }

            public string Enum_DeviceType_CmbProxyRadio {
                get {
                    return _Enum_DeviceType_CmbProxyRadio;
                }
                set {
                    _Enum_DeviceType_CmbProxyRadio = value;
                    this.OnPropertyChanged("Enum_DeviceType_CmbProxyRadio");
                }
            }

            public string Enum_DeviceType_DataGw {
                get {
                    return _Enum_DeviceType_DataGw;
                }
                set {
                    _Enum_DeviceType_DataGw = value;
                    this.OnPropertyChanged("Enum_DeviceType_DataGw");
                }
            }

            public string Enum_DeviceType_Radio {
                get {
                    return _Enum_DeviceType_Radio;
                }
                set {
                    _Enum_DeviceType_Radio = value;
                    this.OnPropertyChanged("Enum_DeviceType_Radio");
                }
            }

            public string Enum_DeviceType_Unknown {
                get {
                    return _Enum_DeviceType_Unknown;
                }
                set {
                    _Enum_DeviceType_Unknown = value;
                    this.OnPropertyChanged("Enum_DeviceType_Unknown");
                }
            }

            public string Enum_DeviceType_VirtualId {
                get {
                    return _Enum_DeviceType_VirtualId;
                }
                set {
                    _Enum_DeviceType_VirtualId = value;
                    this.OnPropertyChanged("Enum_DeviceType_VirtualId");
                }
            }

            public string Enum_DeviceType_WaveDevice {
                get {
                    return _Enum_DeviceType_WaveDevice;
                }
                // The last setter uses the same store-then-notify order as every other one here; a
                // property added after it should keep both that order and a literal equal to its
                // own name so that bindings keep refreshing.
                set {
                    _Enum_DeviceType_WaveDevice = value;
                    this.OnPropertyChanged("Enum_DeviceType_WaveDevice");
                }
            }
        }
        
        /// <summary>
        /// Describes a handler that takes a CultureInfo as its only argument and returns nothing.
        /// Nested in Resources, it is named Resources.LocalizationCultureChangedDelegate from
        /// outside the class, and the signature itself does not rule out a null culture.
        /// </summary>
        public delegate void LocalizationCultureChangedDelegate(System.Globalization.CultureInfo Culture);
    }
}
