namespace GALVETIX.Watch.Objects.Properties {
    
    
    // / <summary>
    // Расширение разметки WPF, которое используется для привязки ресурсов
    // </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore", "1.0.0.0")]
    public class ResourcesBindingExtension : System.Windows.Markup.MarkupExtension {
        
        public string ResourceKey { get; set; }
        
        public override object ProvideValue(System.IServiceProvider serviceProvider) {
            System.Windows.Data.Binding resourcesBinding = this.ProvideBinding();
            System.Windows.Markup.IProvideValueTarget target = (serviceProvider.GetService(typeof(System.Windows.Markup.IProvideValueTarget)) as System.Windows.Markup.IProvideValueTarget);
            if ((target != null)
                        && (target.TargetObject is System.Windows.Setter)) {
                return resourcesBinding;
            }
            return resourcesBinding.ProvideValue(serviceProvider);
        }
        
        public System.Windows.Data.Binding ProvideBinding() {
            System.Windows.Data.Binding resourcesBinding = new System.Windows.Data.Binding(this.ResourceKey);
            resourcesBinding.Source = Resources.Instance;
            return resourcesBinding;
        }
        
        public void SetBinding(System.Windows.DependencyObject target, System.Windows.DependencyProperty targetProperty) {
            System.Windows.Data.Binding resourcesBinding = this.ProvideBinding();
            System.Windows.Data.BindingOperations.SetBinding(target, targetProperty, resourcesBinding);
        }
        
        public string Value {
            get {
                return Resources.ResourceManager.GetString(this.ResourceKey, Resources.Culture);
            }
        }
    }
}
