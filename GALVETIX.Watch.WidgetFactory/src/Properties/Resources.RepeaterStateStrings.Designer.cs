namespace GALVETIX.Watch.WidgetFactory.Properties {
    public partial class Resources {
        public static string Enum_RepeaterStateTypes_Enabled {
            get { return ResourceManager.GetString("Enum_RepeaterStateTypes_Enabled", resourceCulture); }
        }

        public static string Enum_RepeaterStateTypes_Disabled {
            get { return ResourceManager.GetString("Enum_RepeaterStateTypes_Disabled", resourceCulture); }
        }
    }
}
