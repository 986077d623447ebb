/*
 * Markup extension that binds a target property to a localized string: the property named by
 * ResourceKey is read from the shared Resources instance, and Value offers a direct one-time
 * lookup of the same key. Each class in the Bindings namespace presets ResourceKey to its own
 * class name, so XAML can name a string by class with no key argument. The keys cover layout
 * import and export, tab and window deletion, mute controls, edit mode, the footer's license
 * details and error dialogs.
 */
#pragma warning disable 419 , 1591

namespace GALVETIX.CompositeConsole.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public class ResourcesBindingExtension : System.Windows.Markup.MarkupExtension {
        /// <summary>
        /// Serves both as the binding path on Resources.Instance and as the key used by Value, so
        /// it must be set before either is used.
        /// </summary>
        public string ResourceKey { get; set; }

        /// <summary>
        /// Inside a Style setter the Binding object itself is returned, so the setter can apply it
        /// to each styled element. Anywhere else, including when no target service is available,
        /// the binding is resolved at once into an expression on the target property.
        /// </summary>
        public override object ProvideValue(System.IServiceProvider serviceProvider) {
            System.Windows.Data.Binding binding = ProvideBinding();
            System.Windows.Markup.IProvideValueTarget provideValueTarget = serviceProvider.GetService(typeof(System.Windows.Markup.IProvideValueTarget)) as System.Windows.Markup.IProvideValueTarget;

            if(provideValueTarget != null && provideValueTarget.TargetObject is System.Windows.Setter) {
                return binding;
            }
            return binding.ProvideValue(serviceProvider);
        }

        /// <summary>
        /// The path is the key itself, so each key must also be a property name on the Resources
        /// type. A key with no matching property makes the binding fail quietly, and the target
        /// keeps its default.
        /// </summary>
        public System.Windows.Data.Binding ProvideBinding() {
            // A new Binding is made on each call, so no two targets share one.
            return new System.Windows.Data.Binding(ResourceKey) {Source = Resources.Instance};
        }

        public void SetBinding(System.Windows.DependencyObject target, System.Windows.DependencyProperty targetProperty) {
            // Lets code attach the same binding that XAML gets, without going through
            // ProvideValue.
            System.Windows.Data.BindingOperations.SetBinding(target, targetProperty, ProvideBinding());
        }

        /// <summary>
        /// A one-time lookup for the current Resources.Culture; unlike the binding, it never
        /// updates later. ResourceManager.GetString returns null for an unknown key, throws on a
        /// null key, and by default matches case exactly.
        /// </summary>
        public string Value { get { return Resources.ResourceManager.GetString(ResourceKey, Resources.Culture); } }
    }

}

namespace GALVETIX.CompositeConsole.Properties.Bindings {
    /// <summary>
    /// Each class below only presets ResourceKey. Example: using txtVersion as a markup extension
    /// binds the target to the txtVersion property of Resources.Instance, and its Value returns the
    /// txtVersion string for Resources.Culture.
    /// </summary>
    public class txtVersion : ResourcesBindingExtension {
        public txtVersion() {
            ResourceKey = "txtVersion";
        }
    }

    public class txtVR_Recording : ResourcesBindingExtension {
        public txtVR_Recording() {
            ResourceKey = "txtVR_Recording";
        }
    }

    public class test1 : ResourcesBindingExtension {
        public test1() {
            ResourceKey = "test1";
        }
    }

    public class txtTel_BtnTip_BringWgtToFrontLine : ResourcesBindingExtension {
        public txtTel_BtnTip_BringWgtToFrontLine() {
            ResourceKey = "txtTel_BtnTip_BringWgtToFrontLine";
        }
    }

    public class txtTel_BtnTip_DeleteWgt : ResourcesBindingExtension {
        public txtTel_BtnTip_DeleteWgt() {
            ResourceKey = "txtTel_BtnTip_DeleteWgt";
        }
    }

    public class txtTel_BtnTip_LoadLayout : ResourcesBindingExtension {
        public txtTel_BtnTip_LoadLayout() {
            ResourceKey = "txtTel_BtnTip_LoadLayout";
        }
    }

    public class txtTel_BtnTip_OnOffGrid : ResourcesBindingExtension {
        public txtTel_BtnTip_OnOffGrid() {
            ResourceKey = "txtTel_BtnTip_OnOffGrid";
        }
    }

    public class txtTel_BtnTip_SaveLayout : ResourcesBindingExtension {
        public txtTel_BtnTip_SaveLayout() {
            ResourceKey = "txtTel_BtnTip_SaveLayout";
        }
    }

    public class txtTel_BtnTip_SaveLoadLayout : ResourcesBindingExtension {
        public txtTel_BtnTip_SaveLoadLayout() {
            ResourceKey = "txtTel_BtnTip_SaveLoadLayout";
        }
    }

    public class txtTel_BtnTip_SendWgtToBackLine : ResourcesBindingExtension {
        public txtTel_BtnTip_SendWgtToBackLine() {
            ResourceKey = "txtTel_BtnTip_SendWgtToBackLine";
        }
    }

    public class txtCC_Tools : ResourcesBindingExtension {
        public txtCC_Tools() {
            ResourceKey = "txtCC_Tools";
        }
    }

    public class txtTel_BtnLabel_Load : ResourcesBindingExtension {
        public txtTel_BtnLabel_Load() {
            ResourceKey = "txtTel_BtnLabel_Load";
        }
    }

    public class txtTel_BtnLabel_Save : ResourcesBindingExtension {
        public txtTel_BtnLabel_Save() {
            ResourceKey = "txtTel_BtnLabel_Save";
        }
    }

    public class txtTel_BtnLabel_SaveAll : ResourcesBindingExtension {
        public txtTel_BtnLabel_SaveAll() {
            ResourceKey = "txtTel_BtnLabel_SaveAll";
        }
    }

    public class txtMDP_ContexMenu_DeleteTab : ResourcesBindingExtension {
        public txtMDP_ContexMenu_DeleteTab() {
            ResourceKey = "txtMDP_ContexMenu_DeleteTab";
        }
    }

    public class txtMDP_ContexMenu_ExportLayout : ResourcesBindingExtension {
        public txtMDP_ContexMenu_ExportLayout() {
            ResourceKey = "txtMDP_ContexMenu_ExportLayout";
        }
    }

    public class txtMDP_ContexMenu_ImportLayout : ResourcesBindingExtension {
        public txtMDP_ContexMenu_ImportLayout() {
            ResourceKey = "txtMDP_ContexMenu_ImportLayout";
        }
    }

    public class txtMDP_ContexMenu_RenameTab : ResourcesBindingExtension {
        public txtMDP_ContexMenu_RenameTab() {
            ResourceKey = "txtMDP_ContexMenu_RenameTab";
        }
    }

    public class txtTab_DelQuestion : ResourcesBindingExtension {
        public txtTab_DelQuestion() {
            ResourceKey = "txtTab_DelQuestion";
        }
    }

    public class txtWin_DelQuestion : ResourcesBindingExtension {
        public txtWin_DelQuestion() {
            ResourceKey = "txtWin_DelQuestion";
        }
    }

    /// <summary>
    /// LoadLayout reads this same key directly through Properties.Resources for its yes/no prompt;
    /// this class is its bound form for XAML.
    /// </summary>
    public class txtTabs_ImportQuestion : ResourcesBindingExtension {
        public txtTabs_ImportQuestion() {
            ResourceKey = "txtTabs_ImportQuestion";
        }
    }

    public class txtTEL_WidgetProperties : ResourcesBindingExtension {
        public txtTEL_WidgetProperties() {
            ResourceKey = "txtTEL_WidgetProperties";
        }
    }

    public class txtFilter : ResourcesBindingExtension {
        public txtFilter() {
            ResourceKey = "txtFilter";
        }
    }

    public class txtDel_Que : ResourcesBindingExtension {
        public txtDel_Que() {
            ResourceKey = "txtDel_Que";
        }
    }

    public class txtBtn_EditMode : ResourcesBindingExtension {
        public txtBtn_EditMode() {
            ResourceKey = "txtBtn_EditMode";
        }
    }

    public class txtBtn_MainMenu : ResourcesBindingExtension {
        public txtBtn_MainMenu() {
            ResourceKey = "txtBtn_MainMenu";
        }
    }

    public class txtBtn_MuteAll : ResourcesBindingExtension {
        public txtBtn_MuteAll() {
            ResourceKey = "txtBtn_MuteAll";
        }
    }

    public class txtBtn_MuteAllMic : ResourcesBindingExtension {
        public txtBtn_MuteAllMic() {
            ResourceKey = "txtBtn_MuteAllMic";
        }
    }

    public class txtBtn_UnmuteAll : ResourcesBindingExtension {
        public txtBtn_UnmuteAll() {
            ResourceKey = "txtBtn_UnmuteAll";
        }
    }

    public class txtBtn_UnmuteAllMic : ResourcesBindingExtension {
        public txtBtn_UnmuteAllMic() {
            ResourceKey = "txtBtn_UnmuteAllMic";
        }
    }

    public class txtBtn_Audio : ResourcesBindingExtension {
        public txtBtn_Audio() {
            ResourceKey = "txtBtn_Audio";
        }
    }

    public class txt_ExitEditMode : ResourcesBindingExtension {
        public txt_ExitEditMode() {
            ResourceKey = "txt_ExitEditMode";
        }
    }

    public class txt_Pin : ResourcesBindingExtension {
        public txt_Pin() {
            ResourceKey = "txt_Pin";
        }
    }

    public class txt_Unpin : ResourcesBindingExtension {
        public txt_Unpin() {
            ResourceKey = "txt_Unpin";
        }
    }

    public class txt_Toolbox : ResourcesBindingExtension {
        public txt_Toolbox() {
            ResourceKey = "txt_Toolbox";
        }
    }

    public class txtConsoleSettings : ResourcesBindingExtension {
        public txtConsoleSettings() {
            ResourceKey = "txtConsoleSettings";
        }
    }

    public class txtBtn_ChangeTheme : ResourcesBindingExtension {
        public txtBtn_ChangeTheme() {
            ResourceKey = "txtBtn_ChangeTheme";
        }
    }

    public class txt_DiscardChanges : ResourcesBindingExtension {
        public txt_DiscardChanges() {
            ResourceKey = "txt_DiscardChanges";
        }
    }

    public class txtWin_AskDiscardChanges : ResourcesBindingExtension {
        public txtWin_AskDiscardChanges() {
            ResourceKey = "txtWin_AskDiscardChanges";
        }
    }

    public class txt_Close : ResourcesBindingExtension {
        public txt_Close() {
            ResourceKey = "txt_Close";
        }
    }

    public class txtWin_CloseApplication : ResourcesBindingExtension {
        public txtWin_CloseApplication() {
            ResourceKey = "txtWin_CloseApplication";
        }
    }

    public class txt_Footer_AppVersion : ResourcesBindingExtension {
        public txt_Footer_AppVersion() {
            ResourceKey = "txt_Footer_AppVersion";
        }
    }

    public class txt_Footer_DaysLeft : ResourcesBindingExtension {
        public txt_Footer_DaysLeft() {
            ResourceKey = "txt_Footer_DaysLeft";
        }
    }

    public class txt_Footer_DemoLicenseExpires : ResourcesBindingExtension {
        public txt_Footer_DemoLicenseExpires() {
            ResourceKey = "txt_Footer_DemoLicenseExpires";
        }
    }

    public class txt_Footer_LicensedTo : ResourcesBindingExtension {
        public txt_Footer_LicensedTo() {
            ResourceKey = "txt_Footer_LicensedTo";
        }
    }

    public class txt_Footer_SupportExpired : ResourcesBindingExtension {
        public txt_Footer_SupportExpired() {
            ResourceKey = "txt_Footer_SupportExpired";
        }
    }

    public class txt_Footer_SupportExpires : ResourcesBindingExtension {
        public txt_Footer_SupportExpires() {
            ResourceKey = "txt_Footer_SupportExpires";
        }
    }

    public class txt_Footer_Tasks : ResourcesBindingExtension {
        public txt_Footer_Tasks() {
            ResourceKey = "txt_Footer_Tasks";
        }
    }

    /// <summary>
    /// LoadLayout also reads this key directly and shows it both when the ExportDesktop element is
    /// missing and when loading throws.
    /// </summary>
    public class txtImportDesktopError_Incompatible : ResourcesBindingExtension {
        public txtImportDesktopError_Incompatible() {
            ResourceKey = "txtImportDesktopError_Incompatible";
        }
    }

    /// <summary>
    /// LoadLayout also reads this key directly and shows it when the chosen file's extension is not
    /// .xml in any letter case.
    /// </summary>
    public class txtImportDesktopError_IvalidFormat : ResourcesBindingExtension {
        public txtImportDesktopError_IvalidFormat() {
            ResourceKey = "txtImportDesktopError_IvalidFormat";
        }
    }

    public class txtError_Unexpected : ResourcesBindingExtension {
        public txtError_Unexpected() {
            ResourceKey = "txtError_Unexpected";
        }
    }

    /// <summary>
    /// LoadLayout also reads this key directly as the caption of each of its error boxes.
    /// </summary>
    public class txtImportError : ResourcesBindingExtension {
        public txtImportError() {
            ResourceKey = "txtImportError";
        }
    }

    public class txtWin_LayoutError : ResourcesBindingExtension {
        public txtWin_LayoutError() {
            ResourceKey = "txtWin_LayoutError";
        }
    }

}

#pragma warning restore 419 , 1591
