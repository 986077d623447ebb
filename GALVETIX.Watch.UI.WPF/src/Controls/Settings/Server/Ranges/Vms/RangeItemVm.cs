/*
 * Editable view model for one colour range entry: a threshold value, a label given directly or
 * through a localization key, and a colour given directly or through a theme key. It is built from
 * the RangeItem DTO and turned back into one by RangeSetVm.GetDto. The brush made from the colour
 * is cached so that repeated lookups reuse it. The cache is cleared when the colour or colour key
 * changes, or when the global theme changes for themed items, and setters raise PropertyChanged so
 * the owning set can refresh its bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using GALVETIX.Common.WPF.Framework.Theming;
using GALVETIX.Watch.Objects.Config.Ranges;
using GALVETIX.Watch.UI.WPF.Framework.Language;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Ranges.Vms
{
    public class RangeItemVm : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Cached result of GetBrush; null means the brush is rebuilt on the next call.
        /// </summary>
        private Brush m_brush;

        private int? m_value;
        private string m_text;
        private string m_localizedTextKey;

        private Color? m_color;
        private ThemeKeys? m_colorKey;

        private bool m_isSelected;

        private bool m_isReadOnly;

        private bool m_isInvalid;
        
        #endregion

        #region Constructors

        public RangeItemVm()
        {
            // Only themed items need a refresh on a theme change, since an explicit Color does not
            // depend on the theme; raising ColorKey makes listeners re-read the brush.
            GlobalThemeHelper.Instance.ThemeChanged += () =>
                {
                    if (!Color.HasValue)
                    {
                        m_brush = null;
                        OnPropertyChanged(nameof(ColorKey));
                    }
                };
        }

        public RangeItemVm(RangeItem item) : this()
        {
            // double.MinValue in the DTO means no threshold and maps to null; other values are
            // cast to int, which drops any fraction (for example, -85.7 becomes -85).
            Value = double.MinValue.Equals(item.Value) ? null : (int?)item.Value;
            Text = item.Text;
            LocalizedTextKey = item.LocalizedTextKey;
            Color = item.Color;
            // Theme key names that don't parse as ThemeKeys leave ColorKey null.
            if (Enum.TryParse(item.ThemedColorKey, out ThemeKeys key))
            {
                ColorKey = key;
            }

            IsReadOnly = item.IsReadonly;
        }

        /// <summary>
        /// Writes the fields directly, so no PropertyChanged is raised and Text is not cut to
        /// MaxTextLength here.
        /// </summary>
        public RangeItemVm(int? value, string text, string localizedTextKey, Color? color, ThemeKeys? colorKey = null, bool isReadOnly = false) : this()
        {
            m_value = value;
            m_text = text;
            m_localizedTextKey = localizedTextKey;
            m_color = color;
            m_colorKey = colorKey;
            m_isReadOnly = isReadOnly;
        }

        public RangeItemVm(RangeItemVm src) : this()
        {
            Update(src);
        }
        #endregion

        #region Properties

        public int? Value
        {
            get { return m_value; }
            set { SetField(ref m_value, value); }
        }

        public string Text
        {
            get { return m_text; }
            set
            {
                // Longer text is cut to RangeItem.MaxTextLength characters before it is stored.
                if (value?.Length > RangeItem.MaxTextLength)
                {
                    value = value.Substring(0, RangeItem.MaxTextLength);
                }
                SetField(ref m_text, value);
            }
        }

        public string LocalizedTextKey
        {
            get { return m_localizedTextKey; }
            set { SetField(ref m_localizedTextKey, value); }
        }

        public Color? Color
        {
            get { return m_color; }
            set
            {
                // Any change, including to or from null, drops the cached brush so that GetBrush
                // rebuilds it.
                if (m_color != value)
                {
                    m_brush = null;
                    m_color = value;
                    OnPropertyChanged(nameof(Color));
                }
            }
        }

        public ThemeKeys? ColorKey
        {
            get { return m_colorKey; }
            set
            {
                if (SetField(ref m_colorKey, value))
                {
                    m_brush = null;
                }

            }
        }

        public bool IsSelected
        {
            get { return m_isSelected; }
            set { SetField(ref m_isSelected, value); }
        }

        public bool IsReadOnly
        {
            get { return m_isReadOnly; }
            set { SetField(ref m_isReadOnly, value); }
        }

        public bool IsInvalid
        {
            get { return m_isInvalid; }
            set { SetField(ref m_isInvalid, value); }
        }

        #endregion

        /// <summary>
        /// An explicit Color wins over ColorKey and yields a new frozen SolidColorBrush. Otherwise
        /// the resource named after the key is looked up in the current theme; a resource that is
        /// not a SolidColorBrush gives null and is looked up again on the next call. With neither
        /// set, the result is null.
        /// </summary>
        public Brush GetBrush()
        {
            if (m_brush == null)
            {
                if (Color != null)
                {
                    m_brush = new SolidColorBrush(Color.Value);
                    m_brush.Freeze();
                    return m_brush;
                }
                else if (ColorKey.HasValue)
                {
                    m_brush = GlobalThemeHelper.Instance.CurrentTheme.GetResource(ColorKey.Value.ToString()) as SolidColorBrush;
                }
            }
            return m_brush;
        }

        public Color GetColor()
        {
            // Falls back to the default Color, with all channels zero, when no brush is available.
            return (GetBrush() as SolidColorBrush)?.Color ?? new Color();
        }

        /// <summary>
        /// Non-blank Text wins; otherwise the lowercased LocalizedTextKey is looked up in the
        /// language resources, and the result is null when the key is null or the lookup yields
        /// nothing.
        /// </summary>
        public string GetText()
        {
            if (string.IsNullOrWhiteSpace(Text))
            {
                if (LocalizedTextKey == null)
                {
                    return null;
                }
                LanguageResourceLoader.Instance.TryGetValue(LocalizedTextKey.ToLower(), out object text);
                return text?.ToString();
            }
            return Text;
        }

        /// <summary>
        /// Copies through the setters, so changes raise notifications and Text is truncated;
        /// IsSelected and IsInvalid are not copied.
        /// </summary>
        public void Update(RangeItemVm src)
        {
            Value = src.Value;
            Text = src.Text;
            LocalizedTextKey = src.LocalizedTextKey;
            Color = src.Color;
            ColorKey = src.ColorKey;
            IsReadOnly = src.IsReadOnly;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #endregion
    }
}
