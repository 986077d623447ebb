using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace GALVETIX.Common.WPF.Framework.Theming
{
    /// <summary>
    /// The registered themes and the one selected; the selected theme's resources are merged into
    /// the application resources in place of the previous theme's.
    /// </summary>
    public class GlobalThemeHelper : INotifyPropertyChanged
    {
        private static readonly List<Theme> s_themes = new List<Theme>();
        private static GlobalThemeHelper s_instance;

        private ThemeType m_selectedThemeType;
        private Theme m_currentTheme;

        public static GlobalThemeHelper Instance => s_instance ?? (s_instance = new GlobalThemeHelper());

        public static ReadOnlyCollection<Theme> Themes => s_themes.AsReadOnly();

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised after another theme was selected and applied.
        /// </summary>
        public event Action ThemeChanged;

        /// <summary>
        /// A theme of a kind registered before replaces the earlier one.
        /// </summary>
        public static void RegisterTheme(Theme theme)
        {
            s_themes.RemoveAll(t => t.ThemeType == theme.ThemeType);
            s_themes.Add(theme);
        }

        /// <summary>
        /// The theme of the kind, else the default theme, else the first registered one.
        /// </summary>
        public static Theme FindThemeCore(ThemeType themeType)
        {
            return s_themes.FirstOrDefault(t => t.ThemeType == themeType)
                ?? s_themes.FirstOrDefault(t => t.IsDefault)
                ?? s_themes.FirstOrDefault();
        }

        public ThemeType SelectedThemeType
        {
            get { return m_selectedThemeType; }
            set
            {
                if (m_currentTheme != null && m_selectedThemeType == value)
                    return;
                m_selectedThemeType = value;
                ApplyTheme(FindThemeCore(value));
                OnPropertyChanged(nameof(SelectedThemeType));
            }
        }

        public Theme CurrentTheme
        {
            get { return m_currentTheme ?? FindThemeCore(m_selectedThemeType); }
        }

        /// <summary>
        /// Selects the theme registered after the current one (the first after the last).
        /// </summary>
        public void SelectNextTheme()
        {
            if (s_themes.Count == 0)
                return;
            int index = s_themes.IndexOf(CurrentTheme);
            SelectedThemeType = s_themes[(index + 1) % s_themes.Count].ThemeType;
        }

        private void ApplyTheme(Theme theme)
        {
            if (theme == null || theme == m_currentTheme)
                return;
            var app = Application.Current;
            if (app != null)
            {
                var merged = app.Resources.MergedDictionaries;
                if (m_currentTheme != null)
                    merged.Remove(m_currentTheme.Resources);
                merged.Add(theme.Resources);
            }
            m_currentTheme = theme;
            OnPropertyChanged(nameof(CurrentTheme));
            ThemeChanged?.Invoke();
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
