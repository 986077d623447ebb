namespace GALVETIX.Watch.UI.WPF.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged {
            public string SettingsAliases_DeleteTagHeader {get {
                                                                   return _SettingsAliases_DeleteTagHeader;
                                                               } set {
                                                                   _SettingsAliases_DeleteTagHeader = value;
                                                                   OnPropertyChanged("SettingsAliases_DeleteTagHeader");
                                                               }}
            
            public string SettingsAliases_DeleteTagSure {get {
                                                                return _SettingsAliases_DeleteTagSure;
                                                            } set {
                                                                _SettingsAliases_DeleteTagSure = value;
                                                                OnPropertyChanged("SettingsAliases_DeleteTagSure");
                                                            }}
            
            public string SettingsAliases_RadioAliasAlreadyExists {get {
                                                                          return _SettingsAliases_RadioAliasAlreadyExists;
                                                                      } set {
                                                                          _SettingsAliases_RadioAliasAlreadyExists = value;
                                                                          OnPropertyChanged("SettingsAliases_RadioAliasAlreadyExists");
                                                                      }}
            
            public string SettingsRanges_addBelow {get {
                                                         return _SettingsRanges_addBelow;
                                                     } set {
                                                         _SettingsRanges_addBelow = value;
                                                         OnPropertyChanged("SettingsRanges_addBelow");
                                                     }}
            
            public string SettingsRanges_addOnTop {get {
                                                         return _SettingsRanges_addOnTop;
                                                     } set {
                                                         _SettingsRanges_addOnTop = value;
                                                         OnPropertyChanged("SettingsRanges_addOnTop");
                                                     }}
            
            public string SettingsAliases_addNewGroup {get {
                                                              return _SettingsAliases_addNewGroup;
                                                          } set {
                                                              _SettingsAliases_addNewGroup = value;
                                                              OnPropertyChanged("SettingsAliases_addNewGroup");
                                                          }}
            
            public string SettingsAliases_defaultGroupAlias {get {
                                                                   return _SettingsAliases_defaultGroupAlias;
                                                               } set {
                                                                   _SettingsAliases_defaultGroupAlias = value;
                                                                   OnPropertyChanged("SettingsAliases_defaultGroupAlias");
                                                               }}
            
            public string SettingsAliases_GroupAliasAlreadyExists {get {
                                                                          return _SettingsAliases_GroupAliasAlreadyExists;
                                                                      } set {
                                                                          _SettingsAliases_GroupAliasAlreadyExists = value;
                                                                          OnPropertyChanged("SettingsAliases_GroupAliasAlreadyExists");
                                                                      }}
            
            public string Enum_AudioCodecValues_PCM_8k_16 {get {
                                                                 return _Enum_AudioCodecValues_PCM_8k_16;
                                                             } set {
                                                                 _Enum_AudioCodecValues_PCM_8k_16 = value;
                                                                 OnPropertyChanged("Enum_AudioCodecValues_PCM_8k_16");
                                                             }}
            
            public string Enum_AudioCodecValues_PCM_8k_8 {get {
                                                               return _Enum_AudioCodecValues_PCM_8k_8;
                                                           } set {
                                                               _Enum_AudioCodecValues_PCM_8k_8 = value;
                                                               OnPropertyChanged("Enum_AudioCodecValues_PCM_8k_8");
                                                           }}
            
            public string Enum_PrivacyEnhancedAlgorithms_AES_256 {get {
                                                                        return _Enum_PrivacyEnhancedAlgorithms_AES_256;
                                                                    } set {
                                                                        _Enum_PrivacyEnhancedAlgorithms_AES_256 = value;
                                                                        OnPropertyChanged("Enum_PrivacyEnhancedAlgorithms_AES_256");
                                                                    }}
            
            public string Enum_PrivacyEnhancedAlgorithms_AES_Pritatro {get {
                                                                             return _Enum_PrivacyEnhancedAlgorithms_AES_Pritatro;
                                                                         } set {
                                                                             _Enum_PrivacyEnhancedAlgorithms_AES_Pritatro = value;
                                                                             OnPropertyChanged("Enum_PrivacyEnhancedAlgorithms_AES_Pritatro");
                                                                         }}
            
            public string Enum_PrivacyEnhancedAlgorithms_ARC4 {get {
                                                                     return _Enum_PrivacyEnhancedAlgorithms_ARC4;
                                                                 } set {
                                                                     _Enum_PrivacyEnhancedAlgorithms_ARC4 = value;
                                                                     OnPropertyChanged("Enum_PrivacyEnhancedAlgorithms_ARC4");
                                                                 }}
            
            public string MessageBox_overwrite {get {
                                                   return _MessageBox_overwrite;
                                               } set {
                                                   _MessageBox_overwrite = value;
                                                   OnPropertyChanged("MessageBox_overwrite");
                                               }}
            
            public string MessageBox_gotoAliases {get {
                                                     return _MessageBox_gotoAliases;
                                                 } set {
                                                     _MessageBox_gotoAliases = value;
                                                     OnPropertyChanged("MessageBox_gotoAliases");
                                                 }}
            
            public string IsTesting {get {
                                       return _IsTesting;
                                   } set {
                                       _IsTesting = value;
                                       OnPropertyChanged("IsTesting");
                                   }}
            
            public string PmIsAvailable {get {
                                            return _PmIsAvailable;
                                        } set {
                                            _PmIsAvailable = value;
                                            OnPropertyChanged("PmIsAvailable");
                                        }}
            
            public string Test_health_configuration {get {
                                                        return _Test_health_configuration;
                                                    } set {
                                                        _Test_health_configuration = value;
                                                        OnPropertyChanged("Test_health_configuration");
                                                    }}
            
            public string Test_health_numberOfAgents {get {
                                                         return _Test_health_numberOfAgents;
                                                     } set {
                                                         _Test_health_numberOfAgents = value;
                                                         OnPropertyChanged("Test_health_numberOfAgents");
                                                     }}
            
            public string Test_health_numberOfSystems {get {
                                                          return _Test_health_numberOfSystems;
                                                      } set {
                                                          _Test_health_numberOfSystems = value;
                                                          OnPropertyChanged("Test_health_numberOfSystems");
                                                      }}
            
            public string Test_health_peerId {get {
                                                 return _Test_health_peerId;
                                             } set {
                                                 _Test_health_peerId = value;
                                                 OnPropertyChanged("Test_health_peerId");
                                             }}
            
            public string Test_health_pmProtocol {get {
                                                     return _Test_health_pmProtocol;
                                                 } set {
                                                     _Test_health_pmProtocol = value;
                                                     OnPropertyChanged("Test_health_pmProtocol");
                                                 }}
            
            public string Test_health_pmProtocolFormatStr {get {
                                                              return _Test_health_pmProtocolFormatStr;
                                                          } set {
                                                              _Test_health_pmProtocolFormatStr = value;
                                                              OnPropertyChanged("Test_health_pmProtocolFormatStr");
                                                          }}
            
            public string Test_health_systemType {get {
                                                     return _Test_health_systemType;
                                                 } set {
                                                     _Test_health_systemType = value;
                                                     OnPropertyChanged("Test_health_systemType");
                                                 }}
            
            public string Test_health_used {get {
                                               return _Test_health_used;
                                           } set {
                                               _Test_health_used = value;
                                               OnPropertyChanged("Test_health_used");
                                           }}
            
            public string Test_health_version {get {
                                                  return _Test_health_version;
                                              } set {
                                                  _Test_health_version = value;
                                                  OnPropertyChanged("Test_health_version");
                                              }}
            
            public string Test_health_willNotBeImported {get {
                                                            return _Test_health_willNotBeImported;
                                                        } set {
                                                            _Test_health_willNotBeImported = value;
                                                            OnPropertyChanged("Test_health_willNotBeImported");
                                                        }}
            
            public string Test_pn_firmware {get {
                                               return _Test_pn_firmware;
                                           } set {
                                               _Test_pn_firmware = value;
                                               OnPropertyChanged("Test_pn_firmware");
                                           }}
            
            public string Test_pn_serial {get {
                                             return _Test_pn_serial;
                                         } set {
                                             _Test_pn_serial = value;
                                             OnPropertyChanged("Test_pn_serial");
                                         }}
            
            public string Test_dgw_available {get {
                                                 return _Test_dgw_available;
                                             } set {
                                                 _Test_dgw_available = value;
                                                 OnPropertyChanged("Test_dgw_available");
                                             }}
            
            public string Test_pn_available {get {
                                                return _Test_pn_available;
                                            } set {
                                                _Test_pn_available = value;
                                                OnPropertyChanged("Test_pn_available");
                                            }}
            
            public string Test_vrc_available {get {
                                                 return _Test_vrc_available;
                                             } set {
                                                 _Test_vrc_available = value;
                                                 OnPropertyChanged("Test_vrc_available");
                                             }}
            
            public string Test_swift_available {get {
                                                   return _Test_swift_available;
                                               } set {
                                                   _Test_swift_available = value;
                                                   OnPropertyChanged("Test_swift_available");
                                               }}
            
            public string Test_swift_firmare {get {
                                                 return _Test_swift_firmare;
                                             } set {
                                                 _Test_swift_firmare = value;
                                                 OnPropertyChanged("Test_swift_firmare");
                                             }}
            
            public string Test_swift_radioId {get {
                                                 return _Test_swift_radioId;
                                             } set {
                                                 _Test_swift_radioId = value;
                                                 OnPropertyChanged("Test_swift_radioId");
                                             }}
            
            public string Test_swift_serial {get {
                                                return _Test_swift_serial;
                                            } set {
                                                _Test_swift_serial = value;
                                                OnPropertyChanged("Test_swift_serial");
                                            }}
            
            public string Test_repeater_available {get {
                                                      return _Test_repeater_available;
                                                  } set {
                                                      _Test_repeater_available = value;
                                                      OnPropertyChanged("Test_repeater_available");
                                                  }}
            
            public string Test_repeater_firmware {get {
                                                     return _Test_repeater_firmware;
                                                 } set {
                                                     _Test_repeater_firmware = value;
                                                     OnPropertyChanged("Test_repeater_firmware");
                                                 }}
            
            public string Test_repeater_serial {get {
                                                   return _Test_repeater_serial;
                                               } set {
                                                   _Test_repeater_serial = value;
                                                   OnPropertyChanged("Test_repeater_serial");
                                               }}
            
            public string txt_im_ClosedDate {get {
                                                return _txt_im_ClosedDate;
                                            } set {
                                                _txt_im_ClosedDate = value;
                                                OnPropertyChanged("txt_im_ClosedDate");
                                            }}
            
            public string txt_im_ClosedTime {get {
                                                return _txt_im_ClosedTime;
                                            } set {
                                                _txt_im_ClosedTime = value;
                                                OnPropertyChanged("txt_im_ClosedTime");
                                            }}
            
            public string txt_im_CreatedDate {get {
                                                 return _txt_im_CreatedDate;
                                             } set {
                                                 _txt_im_CreatedDate = value;
                                                 OnPropertyChanged("txt_im_CreatedDate");
                                             }}
            
            public string txt_im_CreatedTime {get {
                                                 return _txt_im_CreatedTime;
                                             } set {
                                                 _txt_im_CreatedTime = value;
                                                 OnPropertyChanged("txt_im_CreatedTime");
                                             }}
            
            public string txt_im_UpdatedDate {get {
                                                 return _txt_im_UpdatedDate;
                                             } set {
                                                 _txt_im_UpdatedDate = value;
                                                 OnPropertyChanged("txt_im_UpdatedDate");
                                             }}
            
            public string txt_im_UpdatedTime {get {
                                                 return _txt_im_UpdatedTime;
                                             } set {
                                                 _txt_im_UpdatedTime = value;
                                                 OnPropertyChanged("txt_im_UpdatedTime");
                                             }}
            
            public string CopiedToClipboard_header {get {
                                                       return _CopiedToClipboard_header;
                                                   } set {
                                                       _CopiedToClipboard_header = value;
                                                       OnPropertyChanged("CopiedToClipboard_header");
                                                   }}
            
            public string CopiedToClipboard_message {get {
                                                        return _CopiedToClipboard_message;
                                                    } set {
                                                        _CopiedToClipboard_message = value;
                                                        OnPropertyChanged("CopiedToClipboard_message");
                                                    }}
            
            public string Enum_DurationFormat_Days {get {
                                                       return _Enum_DurationFormat_Days;
                                                   } set {
                                                       _Enum_DurationFormat_Days = value;
                                                       OnPropertyChanged("Enum_DurationFormat_Days");
                                                   }}
            
            public string Enum_DurationFormat_Hours {get {
                                                        return _Enum_DurationFormat_Hours;
                                                    } set {
                                                        _Enum_DurationFormat_Hours = value;
                                                        OnPropertyChanged("Enum_DurationFormat_Hours");
                                                    }}
            
            public string Enum_DurationFormat_Milliseconds1 {get {
                                                                return _Enum_DurationFormat_Milliseconds1;
                                                            } set {
                                                                _Enum_DurationFormat_Milliseconds1 = value;
                                                                OnPropertyChanged("Enum_DurationFormat_Milliseconds1");
                                                            }}
            
            public string Enum_DurationFormat_Milliseconds2 {get {
                                                                return _Enum_DurationFormat_Milliseconds2;
                                                            } set {
                                                                _Enum_DurationFormat_Milliseconds2 = value;
                                                                OnPropertyChanged("Enum_DurationFormat_Milliseconds2");
                                                            }}
            
            public string Enum_DurationFormat_Milliseconds4 {get {
                                                                return _Enum_DurationFormat_Milliseconds4;
                                                            } set {
                                                                _Enum_DurationFormat_Milliseconds4 = value;
                                                                OnPropertyChanged("Enum_DurationFormat_Milliseconds4");
                                                            }}
            
            public string Enum_DurationFormat_Minutes {get {
                                                          return _Enum_DurationFormat_Minutes;
                                                      } set {
                                                          _Enum_DurationFormat_Minutes = value;
                                                          OnPropertyChanged("Enum_DurationFormat_Minutes");
                                                      }}
            
            public string Enum_DurationFormat_None {get {
                                                       return _Enum_DurationFormat_None;
                                                   } set {
                                                       _Enum_DurationFormat_None = value;
                                                       OnPropertyChanged("Enum_DurationFormat_None");
                                                   }}
            
            public string Enum_DurationFormat_Seconds {get {
                                                          return _Enum_DurationFormat_Seconds;
                                                      } set {
                                                          _Enum_DurationFormat_Seconds = value;
                                                          OnPropertyChanged("Enum_DurationFormat_Seconds");
                                                      }}
            
            public string Test_health_canReceiveGps {get {
                                                        return _Test_health_canReceiveGps;
                                                    } set {
                                                        _Test_health_canReceiveGps = value;
                                                        OnPropertyChanged("Test_health_canReceiveGps");
                                                    }}
            
            public string SystemDisabled {get {
                                             return _SystemDisabled;
                                         } set {
                                             _SystemDisabled = value;
                                             OnPropertyChanged("SystemDisabled");
                                         }}
            
            public string IpAddress {get {
                                        return _IpAddress;
                                    } set {
                                        _IpAddress = value;
                                        OnPropertyChanged("IpAddress");
                                    }}
            
            public string Test_health_redundantSwift {get {
                                                         return _Test_health_redundantSwift;
                                                     } set {
                                                         _Test_health_redundantSwift = value;
                                                         OnPropertyChanged("Test_health_redundantSwift");
                                                     }}
            
            public string MessageBox_importAndDisable {get {
                                                          return _MessageBox_importAndDisable;
                                                      } set {
                                                          _MessageBox_importAndDisable = value;
                                                          OnPropertyChanged("MessageBox_importAndDisable");
                                                      }}
            
            public string txt_ApplyChanges {get {
                                               return _txt_ApplyChanges;
                                           } set {
                                               _txt_ApplyChanges = value;
                                               OnPropertyChanged("txt_ApplyChanges");
                                           }}
            
            public string txt_ApplyChanges_Desc {get {
                                                    return _txt_ApplyChanges_Desc;
                                                } set {
                                                    _txt_ApplyChanges_Desc = value;
                                                    OnPropertyChanged("txt_ApplyChanges_Desc");
                                                }}
            
            public string Enum_ImportResult_Conflict {get {
                                                         return _Enum_ImportResult_Conflict;
                                                     } set {
                                                         _Enum_ImportResult_Conflict = value;
                                                         OnPropertyChanged("Enum_ImportResult_Conflict");
                                                     }}
            
            public string Enum_ImportResult_Imported {get {
                                                         return _Enum_ImportResult_Imported;
                                                     } set {
                                                         _Enum_ImportResult_Imported = value;
                                                         OnPropertyChanged("Enum_ImportResult_Imported");
                                                     }}
            
            public string Enum_ImportResult_Skipped {get {
                                                        return _Enum_ImportResult_Skipped;
                                                    } set {
                                                        _Enum_ImportResult_Skipped = value;
                                                        OnPropertyChanged("Enum_ImportResult_Skipped");
                                                    }}
            
            public string TestWindow_endpoint {get {
                                                  return _TestWindow_endpoint;
                                              } set {
                                                  _TestWindow_endpoint = value;
                                                  OnPropertyChanged("TestWindow_endpoint");
                                              }}
            
            public string TestWindow_endpointConflict {get {
                                                          return _TestWindow_endpointConflict;
                                                      } set {
                                                          _TestWindow_endpointConflict = value;
                                                          OnPropertyChanged("TestWindow_endpointConflict");
                                                      }}
            
            public string TestWindow_enterpriseType {get {
                                                        return _TestWindow_enterpriseType;
                                                    } set {
                                                        _TestWindow_enterpriseType = value;
                                                        OnPropertyChanged("TestWindow_enterpriseType");
                                                    }}
            
            public string TestWindow_watchName {get {
                                                   return _TestWindow_watchName;
                                               } set {
                                                   _TestWindow_watchName = value;
                                                   OnPropertyChanged("TestWindow_watchName");
                                               }}
            
            public string TestWindow_watchType {get {
                                                   return _TestWindow_watchType;
                                               } set {
                                                   _TestWindow_watchType = value;
                                                   OnPropertyChanged("TestWindow_watchType");
                                               }}
            
            public string txt_ByTags {get {
                                         return _txt_ByTags;
                                     } set {
                                         _txt_ByTags = value;
                                         OnPropertyChanged("txt_ByTags");
                                     }}
            
            public string Cfg_popup_info {get {
                                            return _Cfg_popup_info;
                                        } set {
                                            _Cfg_popup_info = value;
                                            OnPropertyChanged("Cfg_popup_info");
                                        }}
            
            public string Enum_SystemTypes_ERDM {get {
                                                    return _Enum_SystemTypes_ERDM;
                                                } set {
                                                    _Enum_SystemTypes_ERDM = value;
                                                    OnPropertyChanged("Enum_SystemTypes_ERDM");
                                                }}
            
            public string Cfg_ApplyCancel_applyBtn {get {
                                                       return _Cfg_ApplyCancel_applyBtn;
                                                   } set {
                                                       _Cfg_ApplyCancel_applyBtn = value;
                                                       OnPropertyChanged("Cfg_ApplyCancel_applyBtn");
                                                   }}
            
            public string Enum_ValidationErrorCode_CapMaxDgwSiteIdDuplicated {get {
                                                                                 return _Enum_ValidationErrorCode_CapMaxDgwSiteIdDuplicated;
                                                                             } set {
                                                                                 _Enum_ValidationErrorCode_CapMaxDgwSiteIdDuplicated = value;
                                                                                 OnPropertyChanged("Enum_ValidationErrorCode_CapMaxDgwSiteIdDuplicated");
                                                                             }}
            
            public string Enum_ValidationErrorCode_CapMaxHostNameDuplicated {get {
                                                                                return _Enum_ValidationErrorCode_CapMaxHostNameDuplicated;
                                                                            } set {
                                                                                _Enum_ValidationErrorCode_CapMaxHostNameDuplicated = value;
                                                                                OnPropertyChanged("Enum_ValidationErrorCode_CapMaxHostNameDuplicated");
                                                                            }}
            
            public string Enum_ValidationErrorCode_CapMaxPeerIdDuplicated {get {
                                                                              return _Enum_ValidationErrorCode_CapMaxPeerIdDuplicated;
                                                                          } set {
                                                                              _Enum_ValidationErrorCode_CapMaxPeerIdDuplicated = value;
                                                                              OnPropertyChanged("Enum_ValidationErrorCode_CapMaxPeerIdDuplicated");
                                                                          }}
            
            public string Enum_ValidationErrorCode_CapMaxRFSiteBaseIpDuplicated {get {
                                                                                    return _Enum_ValidationErrorCode_CapMaxRFSiteBaseIpDuplicated;
                                                                                } set {
                                                                                    _Enum_ValidationErrorCode_CapMaxRFSiteBaseIpDuplicated = value;
                                                                                    OnPropertyChanged("Enum_ValidationErrorCode_CapMaxRFSiteBaseIpDuplicated");
                                                                                }}
            
            public string Enum_ValidationErrorCode_CapMaxRFSiteIpEqual {get {
                                                                          return _Enum_ValidationErrorCode_CapMaxRFSiteIpEqual;
                                                                      } set {
                                                                          _Enum_ValidationErrorCode_CapMaxRFSiteIpEqual = value;
                                                                          OnPropertyChanged("Enum_ValidationErrorCode_CapMaxRFSiteIpEqual");
                                                                      }}
            
            public string Enum_ValidationErrorCode_CapMaxRFSiteRouterIPDuplicated {get {
                                                                                     return _Enum_ValidationErrorCode_CapMaxRFSiteRouterIPDuplicated;
                                                                                 } set {
                                                                                     _Enum_ValidationErrorCode_CapMaxRFSiteRouterIPDuplicated = value;
                                                                                     OnPropertyChanged("Enum_ValidationErrorCode_CapMaxRFSiteRouterIPDuplicated");
                                                                                 }}
            
            public string Enum_ValidationErrorCode_CapMaxRFSiteSiteIdDuplicated {get {
                                                                                   return _Enum_ValidationErrorCode_CapMaxRFSiteSiteIdDuplicated;
                                                                               } set {
                                                                                   _Enum_ValidationErrorCode_CapMaxRFSiteSiteIdDuplicated = value;
                                                                                   OnPropertyChanged("Enum_ValidationErrorCode_CapMaxRFSiteSiteIdDuplicated");
                                                                               }}
            
            public string Enum_ValidationErrorCode_CapMaxTcSiteIdDuplicated {get {
                                                                                return _Enum_ValidationErrorCode_CapMaxTcSiteIdDuplicated;
                                                                            } set {
                                                                                _Enum_ValidationErrorCode_CapMaxTcSiteIdDuplicated = value;
                                                                                OnPropertyChanged("Enum_ValidationErrorCode_CapMaxTcSiteIdDuplicated");
                                                                            }}
            
            public string Enum_ValidationErrorCode_CapMaxVrcSiteIdDuplicated {get {
                                                                                return _Enum_ValidationErrorCode_CapMaxVrcSiteIdDuplicated;
                                                                            } set {
                                                                                _Enum_ValidationErrorCode_CapMaxVrcSiteIdDuplicated = value;
                                                                                OnPropertyChanged("Enum_ValidationErrorCode_CapMaxVrcSiteIdDuplicated");
                                                                            }}
            
            public string Enum_ValidationErrorCode_ConnectionParametersDuplicated {get {
                                                                                      return _Enum_ValidationErrorCode_ConnectionParametersDuplicated;
                                                                                  } set {
                                                                                      _Enum_ValidationErrorCode_ConnectionParametersDuplicated = value;
                                                                                      OnPropertyChanged("Enum_ValidationErrorCode_ConnectionParametersDuplicated");
                                                                                  }}
            
            public string Enum_ValidationErrorCode_HostEmpty {get {
                                                             return _Enum_ValidationErrorCode_HostEmpty;
                                                         } set {
                                                             _Enum_ValidationErrorCode_HostEmpty = value;
                                                             OnPropertyChanged("Enum_ValidationErrorCode_HostEmpty");
                                                         }}
            
            public string Enum_ValidationErrorCode_LicenseCountLimit {get {
                                                                         return _Enum_ValidationErrorCode_LicenseCountLimit;
                                                                     } set {
                                                                         _Enum_ValidationErrorCode_LicenseCountLimit = value;
                                                                         OnPropertyChanged("Enum_ValidationErrorCode_LicenseCountLimit");
                                                                     }}
            
            public string Enum_ValidationErrorCode_LocalPortDuplicated {get {
                                                                           return _Enum_ValidationErrorCode_LocalPortDuplicated;
                                                                       } set {
                                                                           _Enum_ValidationErrorCode_LocalPortDuplicated = value;
                                                                           OnPropertyChanged("Enum_ValidationErrorCode_LocalPortDuplicated");
                                                                       }}
            
            public string Enum_ValidationErrorCode_NameEmpty {get {
                                                             return _Enum_ValidationErrorCode_NameEmpty;
                                                         } set {
                                                             _Enum_ValidationErrorCode_NameEmpty = value;
                                                             OnPropertyChanged("Enum_ValidationErrorCode_NameEmpty");
                                                         }}
            
            public string Enum_ValidationErrorCode_SystemGenericPeerIdDuplicated {get {
                                                                                     return _Enum_ValidationErrorCode_SystemGenericPeerIdDuplicated;
                                                                                 } set {
                                                                                     _Enum_ValidationErrorCode_SystemGenericPeerIdDuplicated = value;
                                                                                     OnPropertyChanged("Enum_ValidationErrorCode_SystemGenericPeerIdDuplicated");
                                                                                 }}
            
            public string Enum_ValidationErrorCode_SystemGenericPrivacyEmpty {get {
                                                                                 return _Enum_ValidationErrorCode_SystemGenericPrivacyEmpty;
                                                                             } set {
                                                                                 _Enum_ValidationErrorCode_SystemGenericPrivacyEmpty = value;
                                                                                 OnPropertyChanged("Enum_ValidationErrorCode_SystemGenericPrivacyEmpty");
                                                                             }}
            
            public string Enum_ValidationErrorCode_SystemGenericSiteIdDuplicated {get {
                                                                                    return _Enum_ValidationErrorCode_SystemGenericSiteIdDuplicated;
                                                                                } set {
                                                                                    _Enum_ValidationErrorCode_SystemGenericSiteIdDuplicated = value;
                                                                                    OnPropertyChanged("Enum_ValidationErrorCode_SystemGenericSiteIdDuplicated");
                                                                                }}
            
            public string Cfg_Blocked {get {
                                         return _Cfg_Blocked;
                                     } set {
                                         _Cfg_Blocked = value;
                                         OnPropertyChanged("Cfg_Blocked");
                                     }}
            
            public string Cfg_KeysNotFound {get {
                                           return _Cfg_KeysNotFound;
                                       } set {
                                           _Cfg_KeysNotFound = value;
                                           OnPropertyChanged("Cfg_KeysNotFound");
                                       }}
            
            public string Cfg_StateWillBe_Added {get {
                                                    return _Cfg_StateWillBe_Added;
                                                } set {
                                                    _Cfg_StateWillBe_Added = value;
                                                    OnPropertyChanged("Cfg_StateWillBe_Added");
                                                }}
            
            public string Cfg_StateWillBe_DisabledInDraft {get {
                                                              return _Cfg_StateWillBe_DisabledInDraft;
                                                          } set {
                                                              _Cfg_StateWillBe_DisabledInDraft = value;
                                                              OnPropertyChanged("Cfg_StateWillBe_DisabledInDraft");
                                                          }}
            
            public string Cfg_StateWillBe_EnabledInDraft {get {
                                                             return _Cfg_StateWillBe_EnabledInDraft;
                                                         } set {
                                                             _Cfg_StateWillBe_EnabledInDraft = value;
                                                             OnPropertyChanged("Cfg_StateWillBe_EnabledInDraft");
                                                         }}
            
            public string Cfg_StateWillBe_Modified {get {
                                                       return _Cfg_StateWillBe_Modified;
                                                   } set {
                                                       _Cfg_StateWillBe_Modified = value;
                                                       OnPropertyChanged("Cfg_StateWillBe_Modified");
                                                   }}
            
            public string Cfg_StateWillBe_Removed {get {
                                                      return _Cfg_StateWillBe_Removed;
                                                  } set {
                                                      _Cfg_StateWillBe_Removed = value;
                                                      OnPropertyChanged("Cfg_StateWillBe_Removed");
                                                  }}
            
            public string Map_Manual {get {
                                         return _Map_Manual;
                                     } set {
                                         _Map_Manual = value;
                                         OnPropertyChanged("Map_Manual");
                                     }}
            
            public string Map_Predefined {get {
                                             return _Map_Predefined;
                                         } set {
                                             _Map_Predefined = value;
                                             OnPropertyChanged("Map_Predefined");
                                         }}
            
            public string Map_ViewRSSILevels {get {
                                                return _Map_ViewRSSILevels;
                                            } set {
                                                _Map_ViewRSSILevels = value;
                                                OnPropertyChanged("Map_ViewRSSILevels");
                                            }}
            
            public string RangeEditor_ShouldBeLess {get {
                                                       return _RangeEditor_ShouldBeLess;
                                                   } set {
                                                       _RangeEditor_ShouldBeLess = value;
                                                       OnPropertyChanged("RangeEditor_ShouldBeLess");
                                                   }}
            
            public string RangeEditor_ShouldBeMore {get {
                                                       return _RangeEditor_ShouldBeMore;
                                                   } set {
                                                       _RangeEditor_ShouldBeMore = value;
                                                       OnPropertyChanged("RangeEditor_ShouldBeMore");
                                                   }}
            
            public string txt_AllSquares {get {
                                            return _txt_AllSquares;
                                        } set {
                                            _txt_AllSquares = value;
                                            OnPropertyChanged("txt_AllSquares");
                                        }}
            
            public string txt_BadSquares {get {
                                            return _txt_BadSquares;
                                        } set {
                                            _txt_BadSquares = value;
                                            OnPropertyChanged("txt_BadSquares");
                                        }}
            
            public string txt_DoesNotDegrade {get {
                                                return _txt_DoesNotDegrade;
                                            } set {
                                                _txt_DoesNotDegrade = value;
                                                OnPropertyChanged("txt_DoesNotDegrade");
                                            }}
            
            public string txt_EndDate {get {
                                          return _txt_EndDate;
                                      } set {
                                          _txt_EndDate = value;
                                          OnPropertyChanged("txt_EndDate");
                                      }}
            
            public string txt_GoodSquares {get {
                                             return _txt_GoodSquares;
                                         } set {
                                             _txt_GoodSquares = value;
                                             OnPropertyChanged("txt_GoodSquares");
                                         }}
            
            public string txt_PeerDegradationAnalysis {get {
                                                      return _txt_PeerDegradationAnalysis;
                                                  } set {
                                                      _txt_PeerDegradationAnalysis = value;
                                                      OnPropertyChanged("txt_PeerDegradationAnalysis");
                                                  }}
            
            public string txt_StartDate {get {
                                            return _txt_StartDate;
                                        } set {
                                            _txt_StartDate = value;
                                            OnPropertyChanged("txt_StartDate");
                                        }}
            
            public string Enum_ValidationErrorCode_CapMaxSiteIdOutOfRange {get {
                                                                             return _Enum_ValidationErrorCode_CapMaxSiteIdOutOfRange;
                                                                         } set {
                                                                             _Enum_ValidationErrorCode_CapMaxSiteIdOutOfRange = value;
                                                                             OnPropertyChanged("Enum_ValidationErrorCode_CapMaxSiteIdOutOfRange");
                                                                         }}
            
            public string Enum_ValidationErrorCode_LocalPortOutOfRange {get {
                                                                          return _Enum_ValidationErrorCode_LocalPortOutOfRange;
                                                                      } set {
                                                                          _Enum_ValidationErrorCode_LocalPortOutOfRange = value;
                                                                          OnPropertyChanged("Enum_ValidationErrorCode_LocalPortOutOfRange");
                                                                      }}
            
            public string Enum_ValidationErrorCode_PeerIdOutOfRange {get {
                                                                      return _Enum_ValidationErrorCode_PeerIdOutOfRange;
                                                                  } set {
                                                                      _Enum_ValidationErrorCode_PeerIdOutOfRange = value;
                                                                      OnPropertyChanged("Enum_ValidationErrorCode_PeerIdOutOfRange");
                                                                  }}
            
            public string Enum_ValidationErrorCode_PortOutOfRange {get {
                                                                     return _Enum_ValidationErrorCode_PortOutOfRange;
                                                                 } set {
                                                                     _Enum_ValidationErrorCode_PortOutOfRange = value;
                                                                     OnPropertyChanged("Enum_ValidationErrorCode_PortOutOfRange");
                                                                 }}
            
            public string Enum_ValidationErrorCode_SystemGenericSiteIdOutOfRange {get {
                                                                                    return _Enum_ValidationErrorCode_SystemGenericSiteIdOutOfRange;
                                                                                } set {
                                                                                    _Enum_ValidationErrorCode_SystemGenericSiteIdOutOfRange = value;
                                                                                    OnPropertyChanged("Enum_ValidationErrorCode_SystemGenericSiteIdOutOfRange");
                                                                                }}
            
            public string txt_ApplyChanges_DescOnClose {get {
                                                           return _txt_ApplyChanges_DescOnClose;
                                                       } set {
                                                           _txt_ApplyChanges_DescOnClose = value;
                                                           OnPropertyChanged("txt_ApplyChanges_DescOnClose");
                                                       }}
            
            public string txt_ApplyChanges_DescOnError {get {
                                                           return _txt_ApplyChanges_DescOnError;
                                                       } set {
                                                           _txt_ApplyChanges_DescOnError = value;
                                                           OnPropertyChanged("txt_ApplyChanges_DescOnError");
                                                       }}
            
            public string txt_ApplyChanges_DescOnErrorOnClose {get {
                                                                 return _txt_ApplyChanges_DescOnErrorOnClose;
                                                             } set {
                                                                 _txt_ApplyChanges_DescOnErrorOnClose = value;
                                                                 OnPropertyChanged("txt_ApplyChanges_DescOnErrorOnClose");
                                                             }}
            
            public string txt_ResetAndClose {get {
                                                return _txt_ResetAndClose;
                                            } set {
                                                _txt_ResetAndClose = value;
                                                OnPropertyChanged("txt_ResetAndClose");
                                            }}
        }
    }
}
