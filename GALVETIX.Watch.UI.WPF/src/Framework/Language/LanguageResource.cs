/*
 * Resolves localized strings for XAML. LanguageResourceLoader.Init must run before any lookup, and
 * Add then registers resource objects whose public properties become lowercase keys.
 * LanguageResourceExtension builds a one-way MultiBinding of key, prefix and Base.CurrentCulture,
 * with LanguageResourceConverter as its converter. That converter composes a key from the value,
 * its enum type name and the prefix, and reads the key through the loader. Because culture is a
 * child binding, a change of Base.CurrentCulture re-runs every lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using GALVETIX.Common;
using GALVETIX.Common.Interfaces;
using GALVETIX.Logger;
using GALVETIX.Shared.Monitoring;

namespace GALVETIX.Watch.UI.WPF.Framework.Language
{
    [ValueConversion(typeof(object), typeof(string))]
    public class LanguageResourceConverter : MarkupExtension, IMultiValueConverter, IValueConverter
    {
        public static string EnumPrefix = "Enum";
        /// <summary>
        /// Poly resource lookup for multibinds and singlebinds
        /// </summary>
        public static string GetLocalized(string prefix, object value)
        {
            // Objects implementing ISupportLocalize translate themselves. Otherwise the key is
            // value.ToString(), prefixed first by the enum type name for enums and then by prefix,
            // and lowercased: a value Red of an enum Color with prefix "Enum" gives
            // "enum_color_red".
            string key = null;
            var localize = value as ISupportLocalize;
            if (localize != null)
            {
                return localize.Localize();
            }
            if (!Equals(value, DependencyProperty.UnsetValue))
            {
                key = value?.ToString();
            }

            // Null, DependencyProperty.UnsetValue and blank text all return null.
            if (string.IsNullOrWhiteSpace(key))
            {
                return null;
            }
            
            var t = value.GetType();
            if (t.IsEnum)
            {
                key = t.Name + "_" + key;
            }

            if (!string.IsNullOrWhiteSpace(prefix))
            {
                key = prefix + "_" + key;
            }

            // A key registered with a null property value returns null instead of falling through
            // to the fallbacks.
            if (LanguageResourceLoader.Instance.TryGetValue(key.ToLower(), out object result))
            {
                if (result == null)
                {
                    return null;
                }
                return result.ToString();
            }

            //if not found in the resources, enum support this way too
            if (t.IsEnum)
            {
                // For enums missing from the resources, a non-blank result of
                // LocalizableDescriptionHelper.GetValue is used.
                var enumName = LocalizableDescriptionHelper.GetValue(value);
                if (!string.IsNullOrWhiteSpace(enumName))
                {
                    return enumName;
                }
            }

            // As a last resort the miss is logged as an error and the raw value text is returned,
            // so the UI shows the untranslated name.
            Base.Logger.WriteLog(LogSeverity.Error, $"LanguageResource Error: resource [{key}] not found (original value was {value})");
            return value.ToString();
        }

        /// <summary>
        /// values[0] is the key and values[1] the prefix. The culture value the extension adds
        /// third is never read here; it only makes the binding re-evaluate. Fewer than two values
        /// give null.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(values != null && values.Length >= 2)
                return GetLocalized(values[1]?.ToString(), values[0]);
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// In single-value use the ConverterParameter serves as the prefix, so without a parameter
        /// no prefix is added.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(new object[]{value, parameter},targetType, null, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class LanguageResourceExtension : MarkupExtension
    {
        public const string EnumPrefix = "Enum";
        /// <summary>
        /// There is one converter instance per thread, created on first request and shared by every
        /// extension on that thread.
        /// </summary>
        [ThreadStatic]
        private static IMultiValueConverter _resourceLookupConverter;
        private MultiBinding _resourceMultiBinding;

        /// <summary>
        /// Defaults to "Enum". Setting it to null or blank leaves keys without a prefix.
        /// </summary>
        public string Prefix { get; set; } = EnumPrefix;

        public LanguageResourceExtension()
        {
        }

        public LanguageResourceExtension(object key)
        {
            Key = key;
        }

        public LanguageResourceExtension(BindingBase keyBinding)
        {
            KeyBinding = keyBinding;
        }

        public object Key { get; set; }

        public PropertyPath KeyPath { get; set; }

        public BindingBase KeyBinding { get; set; }

        private static IMultiValueConverter GetResourceLookupConverter()
        {
            if (_resourceLookupConverter == null)
            {
                _resourceLookupConverter = new LanguageResourceConverter();
            }
            return _resourceLookupConverter;
        }

        /// <summary>
        /// Gets the compound binding that looks up a language resource by key for use in bindings.
        /// </summary>
        public MultiBinding ResourceBinding
        {
            get { return _resourceMultiBinding ?? (_resourceMultiBinding = GetResourceBinding()); }
        }

        /// <summary>
        /// Gets the compound binding that looks up a language resource by key for use in bindings.
        /// </summary>
        private MultiBinding GetResourceBinding()
        {
            // The binding is built once and cached, so Key, KeyPath, KeyBinding or Prefix changed
            // after the first call have no effect.
            if (_resourceMultiBinding == null)
            {
                _resourceMultiBinding = new MultiBinding { Mode = BindingMode.OneWay };
                // The key source is chosen in this order: KeyBinding, then KeyPath, then Key as a
                // constant source. Failing all three, an empty Binding passes the current
                // DataContext itself as the key.
                if (KeyBinding != null)
                {
                    _resourceMultiBinding.Bindings.Add(KeyBinding);
                }
                else if (KeyPath != null)
                {
                    _resourceMultiBinding.Bindings.Add(new Binding { Path = KeyPath });
                }
                else if (Key != null)
                {
                    _resourceMultiBinding.Bindings.Add(new Binding { Source = Key });
                }
                else
                {
                    _resourceMultiBinding.Bindings.Add(new Binding());
                }

                var prfixBinding = new Binding {
                    Source = Prefix,
                };
                _resourceMultiBinding.Bindings.Add(prfixBinding);

                var currentCultureBinding = GetApplicationCultureBinding();

                _resourceMultiBinding.Bindings.Add(currentCultureBinding);

                _resourceMultiBinding.Converter = GetResourceLookupConverter();
            }
            return _resourceMultiBinding;
        }

        /// <summary>
        /// Binds to the static Base.CurrentCulture through its PropertyInfo, with no Source set.
        /// </summary>
        public static Binding GetApplicationCultureBinding() =>
            new Binding {
                Path = new PropertyPath(typeof(Base).GetProperty(nameof(Base.CurrentCulture))),
                Mode = BindingMode.OneWay
            };

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns the MultiBinding's own ProvideValue result for the target property.
            return GetResourceBinding().ProvideValue(serviceProvider);
        }
    }

    public class LanguageResourceLoader
    {
        public static LanguageResourceLoader Instance => m_Instance;

        public static void Init()
        {
            if (m_Instance == null)
                m_Instance = new LanguageResourceLoader();
        }

        readonly Dictionary<string, Func<object>> m_resourceProviders;
        static LanguageResourceLoader m_Instance;

        private LanguageResourceLoader()
        {
            m_resourceProviders = new Dictionary<string, Func<object>>();
        }

        /// <summary>
        /// Each public instance property of each object gets a compiled getter that closes over
        /// that object, keyed by the lowercased property name. A later object with the same
        /// property name replaces the earlier entry, and a null element throws on GetType.
        /// </summary>
        public void Add(params object[] resourceList)
        {
            foreach (var res in resourceList)
            {
                Type type = res.GetType();
                PropertyInfo[] props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
                ConstantExpression d = System.Linq.Expressions.Expression.Constant(res, type);
                foreach (var p in props)
                {
                    var name = p.Name.ToLower();
                    // The getter runs on every lookup, so a property whose value changes is read
                    // fresh each time rather than captured at registration.
                    var c = System.Linq.Expressions.Expression.Lambda<Func<object>>(System.Linq.Expressions.Expression.Convert(System.Linq.Expressions.Expression.Call(d, p.GetGetMethod()), typeof(object))).Compile();
                    m_resourceProviders[name] = c;
                }
            }

        }

        /// <summary>
        /// Keys are compared exactly, so callers must pass lowercased keys, as GetLocalized does.
        /// </summary>
        public bool TryGetValue(string key, out object value)
        {
            Func<object> provider;
            if (m_resourceProviders.TryGetValue(key, out provider))
            {
                value = provider();
                return true;
            }

            value = null;
            return false;
        }


    }

}
