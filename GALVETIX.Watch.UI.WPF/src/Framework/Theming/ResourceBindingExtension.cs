/*
 * Binds a XAML property to a theme resource by key. It assembles a one-way MultiBinding whose
 * first bindings supply the key and whose last binding follows
 * GlobalThemeHelper.SelectedThemeType. Switching theme therefore re-runs ResourceBindingConverter,
 * which fetches the resource from the new theme. The binding and its converter are each built once
 * per extension instance and cached.
 */
using System;
using System.Windows;
using System.Windows.Data;
using GALVETIX.Common.WPF.Framework.Theming;

namespace GALVETIX.Watch.UI.WPF.Framework.Theming
{
    public class ResourceBindingExtension : MarkupExtensionBase
    {
        /// <summary>
        /// There is one plain converter per thread, shared by every extension on that thread that
        /// needs no custom converters.
        /// </summary>
        [ThreadStatic]
        private static IMultiValueConverter _resourceLookupConverter;

        public ResourceBindingExtension()
        {
        }

        public ResourceBindingExtension(string key)
        {
            Key = key;
        }

        public ResourceBindingExtension(BindingBase keyBinding)
        {
            KeyBinding = keyBinding;
        }

        public string Key { get; set; }

        /// <summary>
        /// Reading parses Key by name, so it throws when Key is null or names no ThemeKeys member.
        /// Writing stores the member name in Key, which IconKey also uses.
        /// </summary>
        public ThemeKeys ThemeKey { 
            get { return (ThemeKeys)System.Enum.Parse(typeof(ThemeKeys), Key); }
            set { Key = value.ToString(); }
        }

        public IconKeys IconKey
        {
            get { return (IconKeys)System.Enum.Parse(typeof(IconKeys), Key); }
            set { Key = value.ToString(); }
        }

        public PropertyPath KeyPath { get; set; }

        public BindingBase KeyBinding { get; set; }

        public IValueConverter ResultConverter { get; set; }

        public IValueConverter FallbackConverter { get; set; }

        private static IMultiValueConverter GetResourceLookupConverter()
        {
            if (_resourceLookupConverter == null)
            {
                _resourceLookupConverter = new ResourceBindingConverter();
            }
            return _resourceLookupConverter;
        }

        private MultiBinding _resourceMultiBinding;

        private IMultiValueConverter _converter;
        /// <summary>
        /// Gets the converter that turns the key into a theme resource.
        /// </summary>
        private IMultiValueConverter GetKeyToResourceConverter(IMultiValueConverter keyMultiBindingConverter = null)
        {
            // The converter is built once. A dedicated ResourceBindingConverter is made only when
            // a key, result or fallback converter must be carried, because the shared instance
            // holds none.
            if (_converter == null)
            {
                if (keyMultiBindingConverter == null && ResultConverter == null && FallbackConverter == null)
                {
                    _converter = GetResourceLookupConverter();
                }
                else
                {
                    _converter = new ResourceBindingConverter {
                        KeyMultiBindingConverter = keyMultiBindingConverter,
                        ResultConverter = ResultConverter,
                        FallbackConverter = FallbackConverter
                    };
                }
            }
            return _converter;
        }
        /// <summary>
        /// Gets the compound binding that looks up a ThemeResource by key for use in bindings.
        /// </summary>
        private MultiBinding GetResourceBinding()
        {
            if (_resourceMultiBinding == null)
            {
                _resourceMultiBinding = new MultiBinding { Mode = BindingMode.OneWay };
                IMultiValueConverter keyMultiBindingConverter = null;
                if (KeyBinding != null)
                {
                    // A MultiBinding key source is flattened: its child bindings join this
                    // MultiBinding, and its converter becomes the key converter, which then
                    // receives those values plus the theme-type value.
                    var multiBinding = KeyBinding as MultiBinding;
                    if (multiBinding != null)
                    {
                        keyMultiBindingConverter = multiBinding.Converter;
                        foreach (var childBinding in multiBinding.Bindings)
                        {
                            _resourceMultiBinding.Bindings.Add(childBinding);
                        }
                    }
                    else
                    {
                        _resourceMultiBinding.Bindings.Add(KeyBinding);
                    }
                }
                else if (KeyPath != null)
                {
                    _resourceMultiBinding.Bindings.Add(new Binding { Path = KeyPath });
                }
                else if (!string.IsNullOrWhiteSpace(Key))
                {
                    _resourceMultiBinding.Bindings.Add(new Binding { Source = Key });
                }
                else
                {
                    _resourceMultiBinding.Bindings.Add(new Binding());
                }
                // ResourceBindingConverter takes the theme from GlobalThemeHelper.Instance, not
                // from this value. The binding exists so that a change of SelectedThemeType
                // triggers re-evaluation.
                var modeBinding = new Binding { Path = new PropertyPath(nameof(GlobalThemeHelper.SelectedThemeType)), Source = GlobalThemeHelper.Instance, Mode = BindingMode.OneWay };
                _resourceMultiBinding.Bindings.Add(modeBinding);
                _resourceMultiBinding.Converter = GetKeyToResourceConverter(keyMultiBindingConverter);
            }
            return _resourceMultiBinding;
        }

        /// <summary>
        /// Gets the object value to set on the property where the extension is applied. 
        /// </summary>
        /// <returns>
        /// The object value to set on the property where the extension is applied. 
        /// </returns>
        protected override object ProvideValueCore()
        {
            // When IsInSetter(TargetProvider) is true, the MultiBinding itself is returned
            // unevaluated. Otherwise its ProvideValue produces the value for the target.
            if (IsInSetter(TargetProvider))
            {
                return GetResourceBinding();
            }
            return GetResourceBinding().ProvideValue(ServiceProvider);
        }
    }
}
