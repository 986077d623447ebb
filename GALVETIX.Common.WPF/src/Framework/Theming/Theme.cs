using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace GALVETIX.Common.WPF.Framework.Theming
{
    /// <summary>
    /// A colour theme: the resource dictionaries (colours first, then icons) that are merged into
    /// the application resources while the theme is selected.
    /// </summary>
    public class Theme
    {
        private readonly List<string> m_uris;
        private ResourceDictionary m_resources;

        /// <param name="gss">the theme is the default one of its kind</param>
        public Theme(ThemeType themeType, string colorsUri, bool gss)
            : this(themeType, gss, colorsUri)
        { }

        public Theme(ThemeType themeType, string colorsUri, string iconsUri, bool isDefault)
            : this(themeType, isDefault, colorsUri, iconsUri)
        { }

        public Theme(ThemeType themeType, string colorsUri, List<string> icons, bool isDefault)
            : this(themeType, isDefault, new[] { colorsUri }.Concat(icons ?? new List<string>()).ToArray())
        { }

        public Theme(ThemeType themeType, bool isDefault, params string[] uris)
        {
            ThemeType = themeType;
            IsDefault = isDefault;
            m_uris = uris.Where(u => !String.IsNullOrEmpty(u)).ToList();
        }

        public ThemeType ThemeType { get; }

        public bool IsDefault { get; }

        /// <summary>
        /// The theme's resources; the dictionaries are loaded on first use.
        /// </summary>
        public ResourceDictionary Resources
        {
            get
            {
                if (m_resources == null)
                {
                    var resources = new ResourceDictionary();
                    OnInitialize(false, m_uris, resources);
                    m_resources = resources;
                }
                return m_resources;
            }
        }

        /// <summary>
        /// The keys of the theme's resources, its merged dictionaries included.
        /// </summary>
        public IEnumerable<object> Keys
        {
            get { return Resources.Keys.Cast<object>().Concat(Resources.MergedDictionaries.SelectMany(x => x.Keys.Cast<object>())); }
        }

        /// <summary>
        /// The resource under the key, or null when the theme has none.
        /// </summary>
        public object this[string key] => GetResource(key);

        public object GetResource(string key)
        {
            return Resources.Contains(key) ? Resources[key] : null;
        }

        /// <summary>
        /// The resource under the key; false (and null) when the theme has none.
        /// </summary>
        public bool TryGetResource(string key, out object value)
        {
            if (Resources.Contains(key))
            {
                value = Resources[key];
                return true;
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Fills the theme's resources from the listed dictionaries; by default each one is merged.
        /// </summary>
        protected virtual void OnInitialize(bool isInitialized, List<string> uris, ResourceDictionary resources)
        {
            foreach (var uri in uris)
                resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri(uri, UriKind.RelativeOrAbsolute) });
        }
    }
}
