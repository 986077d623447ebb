/*
 * Holds a set of display strings as properties on a private class nested in Resources, and tells
 * listeners each time one of them is assigned. Each property keeps its text in its own backing
 * field. Its setter stores the new value first, then calls OnPropertyChanged with the property's
 * own name written as a literal, so a WPF binding on that path can read it again. No property
 * reads or writes another property's field, and no call order is needed. Any property can be set
 * at any time, and only the one assigned is announced.
 */
namespace GALVETIX.Watch.UI.WPF.Properties
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    
    public partial class Resources
    {
        private partial class Resources_DO : IResources_DO, INotifyPropertyChanged
        {
            #region NeedsReplacement
            /// <summary>
            /// Resources_DO is private and nested, so only code inside Resources can name the type.
            /// Without reflection, code outside Resources can use an instance only as
            /// IResources_DO, as INotifyPropertyChanged or as an object. This property shows the
            /// shape every property here repeats: a getter that returns one field, and a setter
            /// that writes that field and then announces its own name.
            /// </summary>
            public string Enum_MouseLaLoLocation_BottomRight
            {
                // Reading does nothing beyond returning the field. A read before any assignment
                // returns whatever the field holds at that moment, and the getter neither computes
                // nor caches anything.
                get => this._Enum_MouseLaLoLocation_BottomRight;
                set
                {
                    // The field is written before the notification, so a handler that reads the
                    // property during the event sees the new text. If the two lines were swapped,
                    // a binding would refresh to the old value and stay one change behind.
                    this._Enum_MouseLaLoLocation_BottomRight = value;
                    // This literal must match the property name exactly. WPF bindings compare the
                    // announced name with their path, so a misspelling would leave bound text
                    // stale without any error. Renaming the property means editing this string as
                    // well.
                    this.OnPropertyChanged("Enum_MouseLaLoLocation_BottomRight");
                }
            }
            
            /// <summary>
            /// Nothing checks the incoming value. Null, an empty string or very long text is stored
            /// exactly as given and announced the same way as any other value.
            /// </summary>
            public string Enum_MouseLaLoLocation_None
            {
                get => this._Enum_MouseLaLoLocation_None;
                set
                {
                    // No equality test comes before the write. Assigning "None" and then "None"
                    // again stores the value twice and raises two change events, and listeners
                    // read the property again each time.
                    this._Enum_MouseLaLoLocation_None = value;
                    this.OnPropertyChanged("Enum_MouseLaLoLocation_None");
                }
            }
            
            /// <summary>
            /// The four keys that start with Enum_GlyphSize_ differ only in their last segment:
            /// s16, s24, s32 and s48. Each has its own field and its own literal, so changing the
            /// text for one size leaves the other three as they were.
            /// </summary>
            public string Enum_GlyphSize_s16
            {
                get => this._Enum_GlyphSize_s16;
                set
                {
                    this._Enum_GlyphSize_s16 = value;
                    // The name passed here is specific and not empty. WPF treats such a name as a
                    // change to that one path. An empty or null name would mean that every
                    // property had changed, so using the exact name limits the refresh to bindings
                    // on this property.
                    this.OnPropertyChanged("Enum_GlyphSize_s16");
                }
            }
            
            public string Enum_GlyphSize_s24
            {
                get => this._Enum_GlyphSize_s24;
                set
                {
                    this._Enum_GlyphSize_s24 = value;
                    this.OnPropertyChanged("Enum_GlyphSize_s24");
                }
            }
            
            public string Enum_GlyphSize_s32
            {
                get => this._Enum_GlyphSize_s32;
                set
                {
                    this._Enum_GlyphSize_s32 = value;
                    this.OnPropertyChanged("Enum_GlyphSize_s32");
                }
            }
            
            /// <summary>
            /// To add another size key, add a property with the same two-step setter, a backing
            /// field of its own and a literal that spells the new property name exactly.
            /// </summary>
            public string Enum_GlyphSize_s48
            {
                get => this._Enum_GlyphSize_s48;
                set
                {
                    this._Enum_GlyphSize_s48 = value;
                    this.OnPropertyChanged("Enum_GlyphSize_s48");
                }
            }
            
            /// <summary>
            /// Four keys under Enum_MeasurementSystemsEnum_ follow: Metric, Nautical, SystemDefault
            /// and US. Their setters never touch each other, so code that refreshes this group has
            /// to assign all four for all four to be announced.
            /// </summary>
            public string Enum_MeasurementSystemsEnum_Metric
            {
                get => this._Enum_MeasurementSystemsEnum_Metric;
                set
                {
                    this._Enum_MeasurementSystemsEnum_Metric = value;
                    this.OnPropertyChanged("Enum_MeasurementSystemsEnum_Metric");
                }
            }
            
            public string Enum_MeasurementSystemsEnum_Nautical
            {
                get => this._Enum_MeasurementSystemsEnum_Nautical;
                set
                {
                    this._Enum_MeasurementSystemsEnum_Nautical = value;
                    this.OnPropertyChanged("Enum_MeasurementSystemsEnum_Nautical");
                }
            }
            
            public string Enum_MeasurementSystemsEnum_SystemDefault
            {
                get => this._Enum_MeasurementSystemsEnum_SystemDefault;
                set
                {
                    // SystemDefault is stored and announced like its three siblings. Nothing in
                    // this class gives it a default or fallback role, despite its name.
                    this._Enum_MeasurementSystemsEnum_SystemDefault = value;
                    this.OnPropertyChanged("Enum_MeasurementSystemsEnum_SystemDefault");
                }
            }
            
            public string Enum_MeasurementSystemsEnum_US
            {
                get => this._Enum_MeasurementSystemsEnum_US;
                set
                {
                    this._Enum_MeasurementSystemsEnum_US = value;
                    this.OnPropertyChanged("Enum_MeasurementSystemsEnum_US");
                }
            }
            
            /// <summary>
            /// Eight keys under Enum_PeerType_ run from DigitalSatelliteReceiver to XRC. The order
            /// they are declared in has no effect on behaviour, because nothing in this class
            /// iterates over them and each one is reached only by its name.
            /// </summary>
            public string Enum_PeerType_DigitalSatelliteReceiver
            {
                get => this._Enum_PeerType_DigitalSatelliteReceiver;
                set
                {
                    this._Enum_PeerType_DigitalSatelliteReceiver = value;
                    this.OnPropertyChanged("Enum_PeerType_DigitalSatelliteReceiver");
                }
            }
            
            public string Enum_PeerType_DigitalVotingRepeater
            {
                get => this._Enum_PeerType_DigitalVotingRepeater;
                set
                {
                    this._Enum_PeerType_DigitalVotingRepeater = value;
                    this.OnPropertyChanged("Enum_PeerType_DigitalVotingRepeater");
                }
            }
            
            public string Enum_PeerType_Enterprise
            {
                get => this._Enum_PeerType_Enterprise;
                set
                {
                    this._Enum_PeerType_Enterprise = value;
                    this.OnPropertyChanged("Enum_PeerType_Enterprise");
                }
            }
            
            public string Enum_PeerType_Mnis
            {
                get => this._Enum_PeerType_Mnis;
                set
                {
                    this._Enum_PeerType_Mnis = value;
                    this.OnPropertyChanged("Enum_PeerType_Mnis");
                }
            }
            
            public string Enum_PeerType_Repeater
            {
                get => this._Enum_PeerType_Repeater;
                set
                {
                    this._Enum_PeerType_Repeater = value;
                    this.OnPropertyChanged("Enum_PeerType_Repeater");
                }
            }
            
            /// <summary>
            /// Unknown is an ordinary key here. If it has never been set, a read returns whatever
            /// its field holds, the same as any other property, and no other key's text is used in
            /// its place.
            /// </summary>
            public string Enum_PeerType_Unknown
            {
                get => this._Enum_PeerType_Unknown;
                set
                {
                    this._Enum_PeerType_Unknown = value;
                    this.OnPropertyChanged("Enum_PeerType_Unknown");
                }
            }
            
            public string Enum_PeerType_Watch
            {
                get => this._Enum_PeerType_Watch;
                set
                {
                    this._Enum_PeerType_Watch = value;
                    this.OnPropertyChanged("Enum_PeerType_Watch");
                }
            }
            
            public string Enum_PeerType_XRC
            {
                get => this._Enum_PeerType_XRC;
                set
                {
                    this._Enum_PeerType_XRC = value;
                    this.OnPropertyChanged("Enum_PeerType_XRC");
                }
            }
            
            /// <summary>
            /// From here on, the names drop the Enum_ prefix and use txt, btn or plain words. The
            /// setter works exactly as before, and no prefix changes behaviour in this class.
            /// </summary>
            public string txtHostOrIP
            {
                get => this._txtHostOrIP;
                set
                {
                    this._txtHostOrIP = value;
                    this.OnPropertyChanged("txtHostOrIP");
                }
            }
            
            /// <summary>
            /// The stored text reaches listeners unchanged. The setter does no trimming, formatting
            /// or substitution, so any placeholders or line breaks in the value are passed through
            /// as they are.
            /// </summary>
            public string ResetCmtToSwiftAgent
            {
                get => this._ResetCmtToSwiftAgent;
                set
                {
                    this._ResetCmtToSwiftAgent = value;
                    this.OnPropertyChanged("ResetCmtToSwiftAgent");
                }
            }
            
            public string txtMessage
            {
                get => this._txtMessage;
                set
                {
                    this._txtMessage = value;
                    this.OnPropertyChanged("txtMessage");
                }
            }
            
            /// <summary>
            /// A handler on PropertyChanged receives the name txtPeer only when this setter runs.
            /// Setting txtMessage just above raises a separate event that carries its own name.
            /// </summary>
            public string txtPeer
            {
                get => this._txtPeer;
                set
                {
                    this._txtPeer = value;
                    this.OnPropertyChanged("txtPeer");
                }
            }
            
            /// <summary>
            /// The lower-case spelling is used in both the property and its literal. The literal
            /// must keep that casing, because a name that differs only in letter case would not
            /// match this property.
            /// </summary>
            public string radioName
            {
                get => this._radioName;
                set
                {
                    this._radioName = value;
                    this.OnPropertyChanged("radioName");
                }
            }
            
            public string txtMaster
            {
                get => this._txtMaster;
                set
                {
                    this._txtMaster = value;
                    this.OnPropertyChanged("txtMaster");
                }
            }
            
            /// <summary>
            /// Like every member here, this is a string. The setter parses or formats no time
            /// value, so listeners get back exactly the text that was assigned.
            /// </summary>
            public string connectionTime
            {
                get => this._connectionTime;
                set
                {
                    this._connectionTime = value;
                    this.OnPropertyChanged("connectionTime");
                }
            }
            
            /// <summary>
            /// Three keys under Enum_CapMaxElementType_ follow, ending in Dgw, Tc and Vgw. They are
            /// separate strings with separate notifications, so updating one does not refresh
            /// bindings on the other two.
            /// </summary>
            public string Enum_CapMaxElementType_CapMaxDgw
            {
                get => this._Enum_CapMaxElementType_CapMaxDgw;
                set
                {
                    this._Enum_CapMaxElementType_CapMaxDgw = value;
                    this.OnPropertyChanged("Enum_CapMaxElementType_CapMaxDgw");
                }
            }
            
            public string Enum_CapMaxElementType_CapMaxTc
            {
                get => this._Enum_CapMaxElementType_CapMaxTc;
                set
                {
                    this._Enum_CapMaxElementType_CapMaxTc = value;
                    this.OnPropertyChanged("Enum_CapMaxElementType_CapMaxTc");
                }
            }
            
            public string Enum_CapMaxElementType_CapMaxVgw
            {
                get => this._Enum_CapMaxElementType_CapMaxVgw;
                set
                {
                    this._Enum_CapMaxElementType_CapMaxVgw = value;
                    this.OnPropertyChanged("Enum_CapMaxElementType_CapMaxVgw");
                }
            }
            
            /// <summary>
            /// The short name Node is used exactly as it is in the literal. Bindings on this
            /// property are refreshed only when the announced name matches it exactly.
            /// </summary>
            public string Node
            {
                get => this._Node;
                set
                {
                    this._Node = value;
                    this.OnPropertyChanged("Node");
                }
            }
            
            public string rfSite
            {
                get => this._rfSite;
                set
                {
                    this._rfSite = value;
                    this.OnPropertyChanged("rfSite");
                }
            }
            
            /// <summary>
            /// This value is text, not a number. A port would be assigned as a string such as
            /// "8080", and nothing here parses it or checks its range.
            /// </summary>
            public string monitoringPort
            {
                get => this._monitoringPort;
                set
                {
                    this._monitoringPort = value;
                    this.OnPropertyChanged("monitoringPort");
                }
            }
            
            /// <summary>
            /// The literal repeats both parts of the name, including the underscore. The event
            /// carries the full name, so a binding on roipTooltip_firmware is the only kind that
            /// matches.
            /// </summary>
            public string roipTooltip_firmware
            {
                get => this._roipTooltip_firmware;
                set
                {
                    this._roipTooltip_firmware = value;
                    this.OnPropertyChanged("roipTooltip_firmware");
                }
            }
            
            public string txtIo
            {
                get => this._txtIo;
                set
                {
                    this._txtIo = value;
                    this.OnPropertyChanged("txtIo");
                }
            }
            
            /// <summary>
            /// The value is kept exactly as assigned, with no formatting or length check, and the
            /// value assigned last replaces the one before it.
            /// </summary>
            public string txtSerialNumber
            {
                get => this._txtSerialNumber;
                set
                {
                    this._txtSerialNumber = value;
                    this.OnPropertyChanged("txtSerialNumber");
                }
            }
            
            /// <summary>
            /// Each assignment replaces the whole string and announces it at once. No earlier value
            /// is kept, so reading after two quick sets returns only the second one.
            /// </summary>
            public string txtUnlimited
            {
                get => this._txtUnlimited;
                set
                {
                    this._txtUnlimited = value;
                    this.OnPropertyChanged("txtUnlimited");
                }
            }
            
            /// <summary>
            /// Enum_FilterIMStatuses_Deferred, declared much further down, shares this prefix.
            /// Where the two appear in the class does not group them: each is set and announced on
            /// its own.
            /// </summary>
            public string Enum_FilterIMStatuses_SLAAll
            {
                get => this._Enum_FilterIMStatuses_SLAAll;
                set
                {
                    this._Enum_FilterIMStatuses_SLAAll = value;
                    this.OnPropertyChanged("Enum_FilterIMStatuses_SLAAll");
                }
            }
            
            public string txtSlaFilterHeader
            {
                get => this._txtSlaFilterHeader;
                set
                {
                    this._txtSlaFilterHeader = value;
                    this.OnPropertyChanged("txtSlaFilterHeader");
                }
            }
            
            /// <summary>
            /// The property holds only a name string. Assigning it changes no map or control state
            /// here; it stores the text and raises one notification.
            /// </summary>
            public string MapConfigControl_DefaultMapName
            {
                get => this._MapConfigControl_DefaultMapName;
                set
                {
                    this._MapConfigControl_DefaultMapName = value;
                    this.OnPropertyChanged("MapConfigControl_DefaultMapName");
                }
            }
            
            /// <summary>
            /// The txt_im_ keys that follow are independent strings. Changing one raises a
            /// notification only for that key, and the others keep their current values.
            /// </summary>
            public string txt_im_Add_Note
            {
                get => this._txt_im_Add_Note;
                set
                {
                    this._txt_im_Add_Note = value;
                    this.OnPropertyChanged("txt_im_Add_Note");
                }
            }
            
            public string txt_im_Conditions
            {
                get => this._txt_im_Conditions;
                set
                {
                    this._txt_im_Conditions = value;
                    this.OnPropertyChanged("txt_im_Conditions");
                }
            }
            
            public string txt_im_history_from
            {
                get => this._txt_im_history_from;
                set
                {
                    this._txt_im_history_from = value;
                    this.OnPropertyChanged("txt_im_history_from");
                }
            }
            
            /// <summary>
            /// The header and the message are two separate properties. Code that shows them
            /// together must set both. Each assignment raises its own event, so between the two
            /// calls a listener can see the new header next to the old message.
            /// </summary>
            public string txt_AddEmail_Error_Header
            {
                get => this._txt_AddEmail_Error_Header;
                set
                {
                    this._txt_AddEmail_Error_Header = value;
                    this.OnPropertyChanged("txt_AddEmail_Error_Header");
                }
            }
            
            /// <summary>
            /// Setting the message does not set the header again or announce it. Only the name
            /// txt_AddEmail_Error_Message is passed with this change.
            /// </summary>
            public string txt_AddEmail_Error_Message
            {
                get => this._txt_AddEmail_Error_Message;
                set
                {
                    this._txt_AddEmail_Error_Message = value;
                    this.OnPropertyChanged("txt_AddEmail_Error_Message");
                }
            }
            
            /// <summary>
            /// Seventeen keys under Enum_StatusEventTypesEnum_ start here and end at
            /// UserCreatedWithAdminRights. They are not in alphabetical order, for example
            /// MemoryUsageChanged comes before InputOutputChanged. This has no effect, because each
            /// key is reached by name.
            /// </summary>
            public string Enum_StatusEventTypesEnum_BlockedUserTriesToLogin
            {
                get => this._Enum_StatusEventTypesEnum_BlockedUserTriesToLogin;
                set
                {
                    this._Enum_StatusEventTypesEnum_BlockedUserTriesToLogin = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_BlockedUserTriesToLogin");
                }
            }
            
            public string Enum_StatusEventTypesEnum_ChannelsAreBusy
            {
                get => this._Enum_StatusEventTypesEnum_ChannelsAreBusy;
                set
                {
                    this._Enum_StatusEventTypesEnum_ChannelsAreBusy = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_ChannelsAreBusy");
                }
            }
            
            public string Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost
            {
                get => this._Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost;
                set
                {
                    this._Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_ConnectionToEquipmentEstablishedOrLost");
                }
            }
            
            /// <summary>
            /// Each key in this group stores only its label text. The setter keeps no count,
            /// threshold or event data, so the value read back is exactly the last string assigned.
            /// </summary>
            public string Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow
            {
                get => this._Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow;
                set
                {
                    this._Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_DatabaseWriteQueueOverflow");
                }
            }
            
            public string Enum_StatusEventTypesEnum_DiskSpaceChanged
            {
                get => this._Enum_StatusEventTypesEnum_DiskSpaceChanged;
                set
                {
                    this._Enum_StatusEventTypesEnum_DiskSpaceChanged = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_DiskSpaceChanged");
                }
            }
            
            public string Enum_StatusEventTypesEnum_FreeSpaceInTheDatabaseChanged
            {
                get => this._Enum_StatusEventTypesEnum_FreeSpaceInTheDatabaseChanged;
                set
                {
                    this._Enum_StatusEventTypesEnum_FreeSpaceInTheDatabaseChanged = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_FreeSpaceInTheDatabaseChanged");
                }
            }
            
            public string Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase
            {
                get => this._Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase;
                set
                {
                    this._Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_FrequentLossOfConnectionWithTheBase");
                }
            }
            
            /// <summary>
            /// Enum_DefaultDetectionRuleType_HighCPUUsage, further down, has the same final
            /// segment. The two have separate fields and separate names, so setting one never
            /// updates or announces the other.
            /// </summary>
            public string Enum_StatusEventTypesEnum_HighCPUUsage
            {
                get => this._Enum_StatusEventTypesEnum_HighCPUUsage;
                set
                {
                    this._Enum_StatusEventTypesEnum_HighCPUUsage = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_HighCPUUsage");
                }
            }
            
            public string Enum_StatusEventTypesEnum_MemoryUsageChanged
            {
                get => this._Enum_StatusEventTypesEnum_MemoryUsageChanged;
                set
                {
                    this._Enum_StatusEventTypesEnum_MemoryUsageChanged = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_MemoryUsageChanged");
                }
            }
            
            public string Enum_StatusEventTypesEnum_InputOutputChanged
            {
                get => this._Enum_StatusEventTypesEnum_InputOutputChanged;
                set
                {
                    this._Enum_StatusEventTypesEnum_InputOutputChanged = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_InputOutputChanged");
                }
            }
            
            public string Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded
            {
                get => this._Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded;
                set
                {
                    this._Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_LoginAttemptLimitExceeded");
                }
            }
            
            /// <summary>
            /// The same final segment also appears under Enum_DefaultDetectionRuleType_. A listener
            /// watching this full name is not told when that other property changes, and the
            /// reverse is also true.
            /// </summary>
            public string Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase
            {
                get => this._Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase;
                set
                {
                    this._Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_LongtermLossOfConnectionWithTheBase");
                }
            }
            
            /// <summary>
            /// The literal repeats RDACEvensHappened letter for letter. Changing the spelling in
            /// only one of the two places would break the match between the property and its
            /// notification.
            /// </summary>
            public string Enum_StatusEventTypesEnum_RDACEvensHappened
            {
                get => this._Enum_StatusEventTypesEnum_RDACEvensHappened;
                set
                {
                    this._Enum_StatusEventTypesEnum_RDACEvensHappened = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_RDACEvensHappened");
                }
            }
            
            public string Enum_StatusEventTypesEnum_RDACStateActive
            {
                get => this._Enum_StatusEventTypesEnum_RDACStateActive;
                set
                {
                    this._Enum_StatusEventTypesEnum_RDACStateActive = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_RDACStateActive");
                }
            }
            
            public string Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged
            {
                get => this._Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged;
                set
                {
                    this._Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_TheStateEquipmentHasChanged");
                }
            }
            
            public string Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword
            {
                get => this._Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword;
                set
                {
                    this._Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_TryingToLogInWithWrongPassword");
                }
            }
            
            /// <summary>
            /// This property ends the Enum_StatusEventTypesEnum_ group. It follows the same
            /// write-then-announce order as every other key.
            /// </summary>
            public string Enum_StatusEventTypesEnum_UserCreatedWithAdminRights
            {
                get => this._Enum_StatusEventTypesEnum_UserCreatedWithAdminRights;
                set
                {
                    this._Enum_StatusEventTypesEnum_UserCreatedWithAdminRights = value;
                    this.OnPropertyChanged("Enum_StatusEventTypesEnum_UserCreatedWithAdminRights");
                }
            }
            
            /// <summary>
            /// The value may be any length. The setter stores the reference it receives, and
            /// readers get that same string back.
            /// </summary>
            public string txt_im_ObjectTreeInfo
            {
                get => this._txt_im_ObjectTreeInfo;
                set
                {
                    this._txt_im_ObjectTreeInfo = value;
                    this.OnPropertyChanged("txt_im_ObjectTreeInfo");
                }
            }
            
            /// <summary>
            /// The three Filtering_ keys, Peers, Systems and SystemsAndPeers, are separate strings.
            /// The combined key is its own property, not built from the other two, so changing
            /// Peers leaves SystemsAndPeers as it was.
            /// </summary>
            public string Filtering_Peers
            {
                get => this._Filtering_Peers;
                set
                {
                    this._Filtering_Peers = value;
                    this.OnPropertyChanged("Filtering_Peers");
                }
            }
            
            public string Filtering_Systems
            {
                get => this._Filtering_Systems;
                set
                {
                    this._Filtering_Systems = value;
                    this.OnPropertyChanged("Filtering_Systems");
                }
            }
            
            public string Filtering_SystemsAndPeers
            {
                get => this._Filtering_SystemsAndPeers;
                set
                {
                    this._Filtering_SystemsAndPeers = value;
                    this.OnPropertyChanged("Filtering_SystemsAndPeers");
                }
            }
            
            /// <summary>
            /// Although the name starts with btn, this is only text. The class holds no command or
            /// click logic; assigning the property only stores the string and announces it.
            /// </summary>
            public string btnCopyToClipboard
            {
                get => this._btnCopyToClipboard;
                set
                {
                    this._btnCopyToClipboard = value;
                    this.OnPropertyChanged("btnCopyToClipboard");
                }
            }
            
            /// <summary>
            /// txt_NumberOfEvents, further down, differs from this name only by an underscore. They
            /// are two properties with two fields, and setting one of them does not raise a
            /// notification for the other.
            /// </summary>
            public string txtNumberOfEvents
            {
                get => this._txtNumberOfEvents;
                set
                {
                    this._txtNumberOfEvents = value;
                    this.OnPropertyChanged("txtNumberOfEvents");
                }
            }
            
            /// <summary>
            /// Five txt_SLA keys follow: AtRisk, Breached, Closed, Completed and Normal. Each is
            /// stored and announced on its own, and the class does not connect any one state's text
            /// to another's.
            /// </summary>
            public string txt_SLAAtRisk
            {
                get => this._txt_SLAAtRisk;
                set
                {
                    this._txt_SLAAtRisk = value;
                    this.OnPropertyChanged("txt_SLAAtRisk");
                }
            }
            
            public string txt_SLABreached
            {
                get => this._txt_SLABreached;
                set
                {
                    this._txt_SLABreached = value;
                    this.OnPropertyChanged("txt_SLABreached");
                }
            }
            
            public string txt_SLAClosed
            {
                get => this._txt_SLAClosed;
                set
                {
                    this._txt_SLAClosed = value;
                    this.OnPropertyChanged("txt_SLAClosed");
                }
            }
            
            public string txt_SLACompleted
            {
                get => this._txt_SLACompleted;
                set
                {
                    this._txt_SLACompleted = value;
                    this.OnPropertyChanged("txt_SLACompleted");
                }
            }
            
            public string txt_SLANormal
            {
                get => this._txt_SLANormal;
                set
                {
                    this._txt_SLANormal = value;
                    this.OnPropertyChanged("txt_SLANormal");
                }
            }
            
            /// <summary>
            /// Three keys under Enum_RowType_ follow: RepeatersConnection, Session and WatchDown.
            /// Each setter raises exactly one event, with its own full name.
            /// </summary>
            public string Enum_RowType_RepeatersConnection
            {
                get => this._Enum_RowType_RepeatersConnection;
                set
                {
                    this._Enum_RowType_RepeatersConnection = value;
                    this.OnPropertyChanged("Enum_RowType_RepeatersConnection");
                }
            }
            
            public string Enum_RowType_Session
            {
                get => this._Enum_RowType_Session;
                set
                {
                    this._Enum_RowType_Session = value;
                    this.OnPropertyChanged("Enum_RowType_Session");
                }
            }
            
            public string Enum_RowType_WatchDown
            {
                get => this._Enum_RowType_WatchDown;
                set
                {
                    this._Enum_RowType_WatchDown = value;
                    this.OnPropertyChanged("Enum_RowType_WatchDown");
                }
            }
            
            /// <summary>
            /// This is the underscored twin of txtNumberOfEvents. A binding path has to use this
            /// exact spelling, because a path of txtNumberOfEvents would bind to the other
            /// property.
            /// </summary>
            public string txt_NumberOfEvents
            {
                get => this._txt_NumberOfEvents;
                set
                {
                    this._txt_NumberOfEvents = value;
                    this.OnPropertyChanged("txt_NumberOfEvents");
                }
            }
            
            /// <summary>
            /// Seven keys under Enum_NotifyClass_ run from Location to Voice. None of them is
            /// derived from another, so each one has to be assigned before it reads back as
            /// anything other than what its field already holds.
            /// </summary>
            public string Enum_NotifyClass_Location
            {
                get => this._Enum_NotifyClass_Location;
                set
                {
                    this._Enum_NotifyClass_Location = value;
                    this.OnPropertyChanged("Enum_NotifyClass_Location");
                }
            }
            
            public string Enum_NotifyClass_OptionBoard
            {
                get => this._Enum_NotifyClass_OptionBoard;
                set
                {
                    this._Enum_NotifyClass_OptionBoard = value;
                    this.OnPropertyChanged("Enum_NotifyClass_OptionBoard");
                }
            }
            
            public string Enum_NotifyClass_Registration
            {
                get => this._Enum_NotifyClass_Registration;
                set
                {
                    this._Enum_NotifyClass_Registration = value;
                    this.OnPropertyChanged("Enum_NotifyClass_Registration");
                }
            }
            
            public string Enum_NotifyClass_System
            {
                get => this._Enum_NotifyClass_System;
                set
                {
                    this._Enum_NotifyClass_System = value;
                    this.OnPropertyChanged("Enum_NotifyClass_System");
                }
            }
            
            public string Enum_NotifyClass_Telemetry
            {
                get => this._Enum_NotifyClass_Telemetry;
                set
                {
                    this._Enum_NotifyClass_Telemetry = value;
                    this.OnPropertyChanged("Enum_NotifyClass_Telemetry");
                }
            }
            
            public string Enum_NotifyClass_TextMessages
            {
                get => this._Enum_NotifyClass_TextMessages;
                set
                {
                    this._Enum_NotifyClass_TextMessages = value;
                    this.OnPropertyChanged("Enum_NotifyClass_TextMessages");
                }
            }
            
            public string Enum_NotifyClass_Voice
            {
                get => this._Enum_NotifyClass_Voice;
                set
                {
                    this._Enum_NotifyClass_Voice = value;
                    this.OnPropertyChanged("Enum_NotifyClass_Voice");
                }
            }
            
            /// <summary>
            /// This property is text only. Assigning it runs no authorisation or check of any kind;
            /// the setter just stores the value and announces it.
            /// </summary>
            public string Email_AuthorizeAndCheck
            {
                get => this._Email_AuthorizeAndCheck;
                set
                {
                    this._Email_AuthorizeAndCheck = value;
                    this.OnPropertyChanged("Email_AuthorizeAndCheck");
                }
            }
            
            /// <summary>
            /// A tooltip string is handled the same way as any other key. Assigning a new value
            /// raises the change at once, so a tooltip bound to this property can show the new text
            /// the next time it is read.
            /// </summary>
            public string btn_confirmNotification_tooltip
            {
                get => this._btn_confirmNotification_tooltip;
                set
                {
                    this._btn_confirmNotification_tooltip = value;
                    this.OnPropertyChanged("btn_confirmNotification_tooltip");
                }
            }
            
            public string txt_btn_HideAllNotification
            {
                get => this._txt_btn_HideAllNotification;
                set
                {
                    this._txt_btn_HideAllNotification = value;
                    this.OnPropertyChanged("txt_btn_HideAllNotification");
                }
            }
            
            /// <summary>
            /// Only the text is stored here; the class keeps no timer or countdown state. The value
            /// changes only when code assigns it.
            /// </summary>
            public string txt_notificationtimer_tooltip
            {
                get => this._txt_notificationtimer_tooltip;
                set
                {
                    this._txt_notificationtimer_tooltip = value;
                    this.OnPropertyChanged("txt_notificationtimer_tooltip");
                }
            }
            
            /// <summary>
            /// Four DiagMototrboPeersWidget_ keys follow. The plain Reset/Set texts and the
            /// Sure-prefixed texts are separate properties, so changing a short label does not
            /// change the matching longer one.
            /// </summary>
            public string DiagMototrboPeersWidget_ResetSettings
            {
                get => this._DiagMototrboPeersWidget_ResetSettings;
                set
                {
                    this._DiagMototrboPeersWidget_ResetSettings = value;
                    this.OnPropertyChanged("DiagMototrboPeersWidget_ResetSettings");
                }
            }
            
            public string DiagMototrboPeersWidget_SetSettings
            {
                get => this._DiagMototrboPeersWidget_SetSettings;
                set
                {
                    this._DiagMototrboPeersWidget_SetSettings = value;
                    this.OnPropertyChanged("DiagMototrboPeersWidget_SetSettings");
                }
            }
            
            /// <summary>
            /// The Sure-prefixed text is independent of DiagMototrboPeersWidget_ResetSettings
            /// above. A dialog that shows both must have each one assigned, and each is announced
            /// on its own.
            /// </summary>
            public string DiagMototrboPeersWidget_SureResetSettings
            {
                get => this._DiagMototrboPeersWidget_SureResetSettings;
                set
                {
                    this._DiagMototrboPeersWidget_SureResetSettings = value;
                    this.OnPropertyChanged("DiagMototrboPeersWidget_SureResetSettings");
                }
            }
            
            public string DiagMototrboPeersWidget_SureSetSettings
            {
                get => this._DiagMototrboPeersWidget_SureSetSettings;
                set
                {
                    this._DiagMototrboPeersWidget_SureSetSettings = value;
                    this.OnPropertyChanged("DiagMototrboPeersWidget_SureSetSettings");
                }
            }
            
            public string txt_im_OrderbyPriorityAsc
            {
                get => this._txt_im_OrderbyPriorityAsc;
                set
                {
                    this._txt_im_OrderbyPriorityAsc = value;
                    this.OnPropertyChanged("txt_im_OrderbyPriorityAsc");
                }
            }
            
            /// <summary>
            /// The text is kept exactly as assigned, and the setter neither checks nor applies it
            /// as a pattern. An empty string, for example, is stored and announced like any other
            /// value.
            /// </summary>
            public string txtSystemOverviewTimespanFormat
            {
                get => this._txtSystemOverviewTimespanFormat;
                set
                {
                    this._txtSystemOverviewTimespanFormat = value;
                    this.OnPropertyChanged("txtSystemOverviewTimespanFormat");
                }
            }
            
            public string txtAddMap
            {
                get => this._txtAddMap;
                set
                {
                    this._txtAddMap = value;
                    this.OnPropertyChanged("txtAddMap");
                }
            }
            
            /// <summary>
            /// Four Workflow keys follow: Close, Defer, Reject and StartTask. The properties carry
            /// labels only; setting them starts no workflow step and changes no other property.
            /// </summary>
            public string WorkflowClose
            {
                get => this._WorkflowClose;
                set
                {
                    this._WorkflowClose = value;
                    this.OnPropertyChanged("WorkflowClose");
                }
            }
            
            public string WorkflowDefer
            {
                get => this._WorkflowDefer;
                set
                {
                    this._WorkflowDefer = value;
                    this.OnPropertyChanged("WorkflowDefer");
                }
            }
            
            public string WorkflowReject
            {
                get => this._WorkflowReject;
                set
                {
                    this._WorkflowReject = value;
                    this.OnPropertyChanged("WorkflowReject");
                }
            }
            
            public string WorkflowStartTask
            {
                get => this._WorkflowStartTask;
                set
                {
                    this._WorkflowStartTask = value;
                    this.OnPropertyChanged("WorkflowStartTask");
                }
            }
            
            /// <summary>
            /// This key shares its prefix with Enum_FilterIMStatuses_SLAAll, declared further up.
            /// Declaring it here does not affect how that property behaves.
            /// </summary>
            public string Enum_FilterIMStatuses_Deferred
            {
                get => this._Enum_FilterIMStatuses_Deferred;
                set
                {
                    this._Enum_FilterIMStatuses_Deferred = value;
                    this.OnPropertyChanged("Enum_FilterIMStatuses_Deferred");
                }
            }
            
            /// <summary>
            /// Thirteen keys under Enum_DefaultDetectionRuleType_ start here and end at
            /// MultipleLoginsBlocked. Each is stored and announced separately, with no link to the
            /// status-event keys that share some of the same final segments.
            /// </summary>
            public string Enum_DefaultDetectionRuleType_BlockedUserLogin
            {
                get => this._Enum_DefaultDetectionRuleType_BlockedUserLogin;
                set
                {
                    this._Enum_DefaultDetectionRuleType_BlockedUserLogin = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_BlockedUserLogin");
                }
            }
            
            public string Enum_DefaultDetectionRuleType_ConnectionLost
            {
                get => this._Enum_DefaultDetectionRuleType_ConnectionLost;
                set
                {
                    this._Enum_DefaultDetectionRuleType_ConnectionLost = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_ConnectionLost");
                }
            }
            
            public string Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed
            {
                get => this._Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed;
                set
                {
                    this._Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_ConnectionToDatabaseFailed");
                }
            }
            
            public string Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable
            {
                get => this._Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable;
                set
                {
                    this._Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_ConnectionToDatabaseServerIsNotStable");
                }
            }
            
            /// <summary>
            /// DatabaseAlmostFull and DatabaseFull, just below, are separate properties. Setting
            /// one leaves the other's text and bindings unchanged.
            /// </summary>
            public string Enum_DefaultDetectionRuleType_DatabaseAlmostFull
            {
                get => this._Enum_DefaultDetectionRuleType_DatabaseAlmostFull;
                set
                {
                    this._Enum_DefaultDetectionRuleType_DatabaseAlmostFull = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_DatabaseAlmostFull");
                }
            }
            
            public string Enum_DefaultDetectionRuleType_DatabaseFull
            {
                get => this._Enum_DefaultDetectionRuleType_DatabaseFull;
                set
                {
                    this._Enum_DefaultDetectionRuleType_DatabaseFull = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_DatabaseFull");
                }
            }
            
            public string Enum_DefaultDetectionRuleType_DiskAlmostFull
            {
                get => this._Enum_DefaultDetectionRuleType_DiskAlmostFull;
                set
                {
                    this._Enum_DefaultDetectionRuleType_DiskAlmostFull = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_DiskAlmostFull");
                }
            }
            
            public string Enum_DefaultDetectionRuleType_FailedLoginAttempt
            {
                get => this._Enum_DefaultDetectionRuleType_FailedLoginAttempt;
                set
                {
                    this._Enum_DefaultDetectionRuleType_FailedLoginAttempt = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_FailedLoginAttempt");
                }
            }
            
            /// <summary>
            /// This key has the same final segment as Enum_StatusEventTypesEnum_HighCPUUsage, but
            /// the full name in the literal is different, so listeners can tell the two changes
            /// apart.
            /// </summary>
            public string Enum_DefaultDetectionRuleType_HighCPUUsage
            {
                get => this._Enum_DefaultDetectionRuleType_HighCPUUsage;
                set
                {
                    this._Enum_DefaultDetectionRuleType_HighCPUUsage = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_HighCPUUsage");
                }
            }
            
            public string Enum_DefaultDetectionRuleType_HighRAMUsage
            {
                get => this._Enum_DefaultDetectionRuleType_HighRAMUsage;
                set
                {
                    this._Enum_DefaultDetectionRuleType_HighRAMUsage = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_HighRAMUsage");
                }
            }
            
            /// <summary>
            /// A long name needs no special handling. The literal must still repeat it in full,
            /// because a shortened or partial name in the notification would not match the binding
            /// path.
            /// </summary>
            public string Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems
            {
                get => this._Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems;
                set
                {
                    this._Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_ImproveConnectionToRadioSystems");
                }
            }
            
            public string Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase
            {
                get => this._Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase;
                set
                {
                    this._Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_LongtermLossOfConnectionWithTheBase");
                }
            }
            
            /// <summary>
            /// MultipleLoginsBlocked closes the region. A new entry after it needs the same shape:
            /// a public string property whose setter writes its own field and then passes its exact
            /// name.
            /// </summary>
            public string Enum_DefaultDetectionRuleType_MultipleLoginsBlocked
            {
                get => this._Enum_DefaultDetectionRuleType_MultipleLoginsBlocked;
                set
                {
                    this._Enum_DefaultDetectionRuleType_MultipleLoginsBlocked = value;
                    this.OnPropertyChanged("Enum_DefaultDetectionRuleType_MultipleLoginsBlocked");
                }
            }
            #endregion
        }
    }
}
