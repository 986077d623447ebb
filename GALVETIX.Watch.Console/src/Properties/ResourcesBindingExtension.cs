/*
 * Provides a XAML markup extension that binds a target property to a named string property on the
 * shared Resources.Instance object, so the text follows later culture changes as that object's
 * properties are reassigned with change notifications.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace GALVETIX.Watch.Console.Properties {
    /// <summary>
    /// Класс для использования в адресации элементов навигации. Использовать вместо x:Static.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("LocalizationTool2.LocalizationCore","1.0.0.0")]
    public class ResourcesBindingExtension : MarkupExtension {
        public string ResourceKey {
            get; set;
        }

        public override object ProvideValue(IServiceProvider serviceProvider) {
            Binding _binding = ProvideBinding();
            var _target = serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            // Inside a Style Setter the Binding object itself is returned, because the Setter must
            // hold the binding rather than its evaluated value. Everywhere else the binding is
            // applied through Binding.ProvideValue.
            if (_target != null && _target.TargetObject is System.Windows.Setter)
                return _binding;
            return _binding.ProvideValue(serviceProvider);
        }

        public System.Windows.Data.Binding ProvideBinding()
        {
            // ResourceKey becomes the property path, so it must match a property name on
            // Resources.Instance exactly. A key with no matching property gives no value.
            return new System.Windows.Data.Binding(ResourceKey) { Source = Resources.Instance };
        }

        public void SetBinding(System.Windows.DependencyObject target, System.Windows.DependencyProperty targetProperty)
        {
            System.Windows.Data.BindingOperations.SetBinding(target, targetProperty, ProvideBinding());
        }

        /// <summary>
        /// Reads the current string once through the resource manager, without a binding, so it
        /// does not update when the culture changes.
        /// </summary>
        public string Value { get { return Resources.ResourceManager.GetString(ResourceKey, Resources.Culture); } }
    }
}
