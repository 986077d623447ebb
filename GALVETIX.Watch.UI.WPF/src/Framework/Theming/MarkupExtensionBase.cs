using System;
using System.Windows;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Framework.Theming
{
    /// <summary>
    /// Base of the markup extensions: keeps the service provider and the target of the current
    /// ProvideValue call for ProvideValueCore.
    /// </summary>
    public abstract class MarkupExtensionBase : MarkupExtension
    {
        /// <summary>
        /// Service provider of the current ProvideValue call.
        /// </summary>
        protected IServiceProvider ServiceProvider { get; private set; }

        /// <summary>
        /// Target object and property of the current ProvideValue call; null when XAML gives none.
        /// </summary>
        protected IProvideValueTarget TargetProvider { get; private set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            ServiceProvider = serviceProvider;
            TargetProvider = serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            return ProvideValueCore();
        }

        /// <summary>
        /// The value for the target, with ServiceProvider and TargetProvider set.
        /// </summary>
        protected abstract object ProvideValueCore();

        /// <summary>
        /// True when the extension is applied to a Setter of a style or trigger.
        /// </summary>
        protected static bool IsInSetter(IProvideValueTarget targetProvider)
        {
            return targetProvider?.TargetObject is Setter;
        }
    }
}
