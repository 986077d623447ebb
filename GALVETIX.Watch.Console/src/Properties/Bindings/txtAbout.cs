namespace GALVETIX.Watch.Console.Properties.Bindings {
    /// <summary>
    /// Класс для получения ссылок на локализованный строковый ресурс TextBlock.Text.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore","1.0.0.0")]
    public class txtAbout : Properties.ResourcesBindingExtension {
        /// <summary>
        /// The key must equal the Resources property name, as it is the path.
        /// </summary>
        public txtAbout() {
            ResourceKey = "txtAbout";
        }
    }
}
