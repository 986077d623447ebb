using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Framework.Enum
{
    /// <summary>
    /// Provides an array of enum values that can be used to populate a list.
    /// </summary>
    public class EnumListExtension : MarkupExtension
    {
        /// <summary>
        /// Holds the type as given, possibly Nullable&lt;T&gt;; the underlying enum is resolved
        /// where it is used.
        /// </summary>
        private Type m_enumType;
        private bool m_showNotAttributed;

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="enumType">The enum type to provide a list of values for.</param>
        public EnumListExtension(Type enumType)
        {
            EnumType = enumType;
        }

        /// <summary>
        /// Gets / sets the enum type to provide a list of values for.
        /// </summary>
        public Type EnumType
        {
            get { return m_enumType; }
            set
            {
                if (value != m_enumType)
                {
                    // A null type is accepted here and rejected only in ProvideValue. This allows
                    // the property to be set after construction.
                    if (null != value)
                    {
                        // Nullable<TEnum> is allowed, so a list can be bound to an optional enum
                        // property.
                        Type enumType = Nullable.GetUnderlyingType(value) ?? value;
                        if (!enumType.IsEnum)
                        {
                            throw new ArgumentException("Type must be for an Enum.");
                        }
                    }

                    m_enumType = value;
                }
            }
        }

        /// <summary>
        /// By default only members carrying [Description] are listed; set this to include the rest.
        /// </summary>
        public bool ShowNotAttributed
        {
            get { return m_showNotAttributed; }
            set { m_showNotAttributed = value; }
        }

        /// <summary>
        /// Dervived from MarkupExtension; Returns an array of the Enum's values.
        /// </summary>
        /// <param name="serviceProvider">IServiceProvider</param>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Fails at XAML load time instead of yielding an empty list.
            if (null == m_enumType)
            {
                throw new InvalidOperationException("The EnumType must be specified.");
            }

            var actualEnumType = Nullable.GetUnderlyingType(m_enumType) ?? m_enumType;

            var values = System.Enum.GetValues(actualEnumType);
            var res = new List<object>();
            foreach (var val in values)
            {
                // Looks up the field by the value's name. For aliased values, GetValues returns
                // the value for each alias, and each resolves to the first matching name.
                var fi = actualEnumType.GetField(val.ToString());
                var attr = fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
                // Only the standard DescriptionAttribute is checked here, not
                // LocalizableDescriptionAttribute.
                if ((attr != null && attr.Length > 0) || ShowNotAttributed)
                {
                    res.Add(val);
                }
            }

            return res.ToArray();
        }
    }
}
