namespace GALVETIX.Watch.Console.Properties.Bindings {
    /// <summary>
    /// Класс для получения ссылок на локализованный строковый ресурс TextBlock.Text.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore","1.0.0.0")]
    public class txtRdacView : Properties.ResourcesBindingExtension {
        /// <summary>
        /// The key must equal the Resources property name, since it is used as the binding path.
        /// </summary>
        public txtRdacView() {
            ResourceKey = "txtRdacView";
        }
    }
}
