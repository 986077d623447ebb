namespace GALVETIX.Watch.UI.WPF.Properties {
    public partial class Resources {
        private partial class Resources_DO : IResources_DO, System.ComponentModel.INotifyPropertyChanged {
            public string Enum_ValidationErrorCode_SystemGenericPeerIdDuplicatedDeleted {
                get {
                    return this._Enum_ValidationErrorCode_SystemGenericPeerIdDuplicatedDeleted;
                }
                set {
                    this._Enum_ValidationErrorCode_SystemGenericPeerIdDuplicatedDeleted = value;
                    this.OnPropertyChanged("Enum_ValidationErrorCode_SystemGenericPeerIdDuplicatedDeleted");
                }
            }
            public string Enum_ValidationErrorCode_SystemGenericSiteIdDuplicatedDeleted {
                get {
                    return this._Enum_ValidationErrorCode_SystemGenericSiteIdDuplicatedDeleted;
                }
                set {
                    this._Enum_ValidationErrorCode_SystemGenericSiteIdDuplicatedDeleted = value;
                    this.OnPropertyChanged("Enum_ValidationErrorCode_SystemGenericSiteIdDuplicatedDeleted");
                }
            }
            public string txt_TagsFilterInfo {
                get {
                    return this._txt_TagsFilterInfo;
                }
                set {
                    this._txt_TagsFilterInfo = value;
                    this.OnPropertyChanged("txt_TagsFilterInfo");
                }
            }
            public string Enum_ValidationErrorCode_CapMaxPeerIdOutOfRange {
                get {
                    return this._Enum_ValidationErrorCode_CapMaxPeerIdOutOfRange;
                }
                set {
                    this._Enum_ValidationErrorCode_CapMaxPeerIdOutOfRange = value;
                    this.OnPropertyChanged("Enum_ValidationErrorCode_CapMaxPeerIdOutOfRange");
                }
            }
            public string Enum_ConfigViewState_Added {
                get {
                    return this._Enum_ConfigViewState_Added;
                }
                set {
                    this._Enum_ConfigViewState_Added = value;
                    this.OnPropertyChanged("Enum_ConfigViewState_Added");
                }
            }
            public string Enum_descr_ConfigViewState_Added {
                get {
                    return this._Enum_descr_ConfigViewState_Added;
                }
                set {
                    this._Enum_descr_ConfigViewState_Added = value;
                    this.OnPropertyChanged("Enum_descr_ConfigViewState_Added");
                }
            }
            public string Enum_ConfigViewState_DisabledInDraft {
                get {
                    return this._Enum_ConfigViewState_DisabledInDraft;
                }
                set {
                    this._Enum_ConfigViewState_DisabledInDraft = value;
                    this.OnPropertyChanged("Enum_ConfigViewState_DisabledInDraft");
                }
            }
            public string Enum_descr_ConfigViewState_DisabledInDraft {
                get {
                    return this._Enum_descr_ConfigViewState_DisabledInDraft;
                }
                set {
                    this._Enum_descr_ConfigViewState_DisabledInDraft = value;
                    this.OnPropertyChanged("Enum_descr_ConfigViewState_DisabledInDraft");
                }
            }
            public string Enum_ConfigViewState_EnabledInDraft {
                get {
                    return this._Enum_ConfigViewState_EnabledInDraft;
                }
                set {
                    this._Enum_ConfigViewState_EnabledInDraft = value;
                    this.OnPropertyChanged("Enum_ConfigViewState_EnabledInDraft");
                }
            }
            public string Enum_descr_ConfigViewState_EnabledInDraft {
                get {
                    return this._Enum_descr_ConfigViewState_EnabledInDraft;
                }
                set {
                    this._Enum_descr_ConfigViewState_EnabledInDraft = value;
                    this.OnPropertyChanged("Enum_descr_ConfigViewState_EnabledInDraft");
                }
            }
            public string Enum_ConfigViewState_Locked {
                get {
                    return this._Enum_ConfigViewState_Locked;
                }
                set {
                    this._Enum_ConfigViewState_Locked = value;
                    this.OnPropertyChanged("Enum_ConfigViewState_Locked");
                }
            }
            public string Enum_ConfigViewState_Modified {
                get {
                    return this._Enum_ConfigViewState_Modified;
                }
                set {
                    this._Enum_ConfigViewState_Modified = value;
                    this.OnPropertyChanged("Enum_ConfigViewState_Modified");
                }
            }
            public string Enum_descr_ConfigViewState_Modified {
                get {
                    return this._Enum_descr_ConfigViewState_Modified;
                }
                set {
                    this._Enum_descr_ConfigViewState_Modified = value;
                    this.OnPropertyChanged("Enum_descr_ConfigViewState_Modified");
                }
            }
            public string Enum_ConfigViewState_Removed {
                get {
                    return this._Enum_ConfigViewState_Removed;
                }
                set {
                    this._Enum_ConfigViewState_Removed = value;
                    this.OnPropertyChanged("Enum_ConfigViewState_Removed");
                }
            }
            public string Enum_descr_ConfigViewState_Removed {
                get {
                    return this._Enum_descr_ConfigViewState_Removed;
                }
                set {
                    this._Enum_descr_ConfigViewState_Removed = value;
                    this.OnPropertyChanged("Enum_descr_ConfigViewState_Removed");
                }
            }
            public string Header_AllData {
                get {
                    return this._Header_AllData;
                }
                set {
                    this._Header_AllData = value;
                    this.OnPropertyChanged("Header_AllData");
                }
            }
            public string txt_RssiFromTo {
                get {
                    return this._txt_RssiFromTo;
                }
                set {
                    this._txt_RssiFromTo = value;
                    this.OnPropertyChanged("txt_RssiFromTo");
                }
            }
            public string Enum_ImportResult_ImportedWithDefValues {
                get {
                    return this._Enum_ImportResult_ImportedWithDefValues;
                }
                set {
                    this._Enum_ImportResult_ImportedWithDefValues = value;
                    this.OnPropertyChanged("Enum_ImportResult_ImportedWithDefValues");
                }
            }
            public string Enum_ViewState_Locked {
                get {
                    return this._Enum_ViewState_Locked;
                }
                set {
                    this._Enum_ViewState_Locked = value;
                    this.OnPropertyChanged("Enum_ViewState_Locked");
                }
            }
            public string Enum_ViewState_Disabled {
                get {
                    return this._Enum_ViewState_Disabled;
                }
                set {
                    this._Enum_ViewState_Disabled = value;
                    this.OnPropertyChanged("Enum_ViewState_Disabled");
                }
            }
            public string Enum_ViewState_KnockedDown {
                get {
                    return this._Enum_ViewState_KnockedDown;
                }
                set {
                    this._Enum_ViewState_KnockedDown = value;
                    this.OnPropertyChanged("Enum_ViewState_KnockedDown");
                }
            }
            public string txtLockedDescr {
                get {
                    return this._txtLockedDescr;
                }
                set {
                    this._txtLockedDescr = value;
                    this.OnPropertyChanged("txtLockedDescr");
                }
            }
            public string txtKnockedDownDescr {
                get {
                    return this._txtKnockedDownDescr;
                }
                set {
                    this._txtKnockedDownDescr = value;
                    this.OnPropertyChanged("txtKnockedDownDescr");
                }
            }
            public string txtDisabledDescr {
                get {
                    return this._txtDisabledDescr;
                }
                set {
                    this._txtDisabledDescr = value;
                    this.OnPropertyChanged("txtDisabledDescr");
                }
            }
            public string Enum_ViewState_Minor {
                get {
                    return this._Enum_ViewState_Minor;
                }
                set {
                    this._Enum_ViewState_Minor = value;
                    this.OnPropertyChanged("Enum_ViewState_Minor");
                }
            }
            public string Enum_ViewState_Major {
                get {
                    return this._Enum_ViewState_Major;
                }
                set {
                    this._Enum_ViewState_Major = value;
                    this.OnPropertyChanged("Enum_ViewState_Major");
                }
            }
            public string Validation_EmptyRule {
                get {
                    return this._Validation_EmptyRule;
                }
                set {
                    this._Validation_EmptyRule = value;
                    this.OnPropertyChanged("Validation_EmptyRule");
                }
            }
            public string Validation_EmptyEmailGroup {
                get {
                    return this._Validation_EmptyEmailGroup;
                }
                set {
                    this._Validation_EmptyEmailGroup = value;
                    this.OnPropertyChanged("Validation_EmptyEmailGroup");
                }
            }
            public string Validation_EmptyNotificationProfile {
                get {
                    return this._Validation_EmptyNotificationProfile;
                }
                set {
                    this._Validation_EmptyNotificationProfile = value;
                    this.OnPropertyChanged("Validation_EmptyNotificationProfile");
                }
            }
            public string Validation_EmptyComment {
                get {
                    return this._Validation_EmptyComment;
                }
                set {
                    this._Validation_EmptyComment = value;
                    this.OnPropertyChanged("Validation_EmptyComment");
                }
            }
            public string RuleName {
                get {
                    return this._RuleName;
                }
                set {
                    this._RuleName = value;
                    this.OnPropertyChanged("RuleName");
                }
            }
            public string CommentName {
                get {
                    return this._CommentName;
                }
                set {
                    this._CommentName = value;
                    this.OnPropertyChanged("CommentName");
                }
            }
            public string EmailGroupName {
                get {
                    return this._EmailGroupName;
                }
                set {
                    this._EmailGroupName = value;
                    this.OnPropertyChanged("EmailGroupName");
                }
            }
            public string NotificationProfileName {
                get {
                    return this._NotificationProfileName;
                }
                set {
                    this._NotificationProfileName = value;
                    this.OnPropertyChanged("NotificationProfileName");
                }
            }
            public string TreeToolbar_Sort {
                get {
                    return this._TreeToolbar_Sort;
                }
                set {
                    this._TreeToolbar_Sort = value;
                    this.OnPropertyChanged("TreeToolbar_Sort");
                }
            }
            public string TreeToolbar_SortAsc {
                get {
                    return this._TreeToolbar_SortAsc;
                }
                set {
                    this._TreeToolbar_SortAsc = value;
                    this.OnPropertyChanged("TreeToolbar_SortAsc");
                }
            }
            public string TreeToolbar_SortDesc {
                get {
                    return this._TreeToolbar_SortDesc;
                }
                set {
                    this._TreeToolbar_SortDesc = value;
                    this.OnPropertyChanged("TreeToolbar_SortDesc");
                }
            }
            public Resources_DO() {
            }
        }
        public delegate void LocalizationCultureChangedDelegate(System.Globalization.CultureInfo Culture);
    }
    namespace Bindings {
    [System.CodeDom.Compiler.GeneratedCode("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public class ResourcesBindingExtension : System.Windows.Markup.MarkupExtension {
        public string ResourceKey {
            get;
            set;
        }
        public override object ProvideValue(System.IServiceProvider serviceProvider) {
            System.Windows.Data.Binding binding = this.ProvideBinding();
            System.Windows.Markup.IProvideValueTarget ipvt = serviceProvider.GetService(typeof(System.Windows.Markup.IProvideValueTarget)) as System.Windows.Markup.IProvideValueTarget;
            if ((ipvt != null)
                        && (ipvt.TargetObject is System.Windows.Setter)) {
                return binding;
            }
            return binding.ProvideValue(serviceProvider);
        }
        public System.Windows.Data.Binding ProvideBinding() {
            return new System.Windows.Data.Binding(this.ResourceKey) {
                Source = Resources.Instance
            };
        }
        public void SetBinding(System.Windows.DependencyObject target, System.Windows.DependencyProperty targetProperty) {
            System.Windows.Data.BindingOperations.SetBinding(target, targetProperty, this.ProvideBinding());
        }
        public string Value {
            get {
                return Resources.ResourceManager.GetString(this.ResourceKey, Resources.Culture);
            }
        }
    }
    }
}
