using System;
using System.Collections.Generic;
using GALVETIX.Shared.Monitoring;

namespace GALVETIX.Map.Wpf.UI.Controls
{
    /// <summary>
    /// Значение перечисления для списков: its caption is the value's localizable description, or
    /// its name when it has none.
    /// </summary>
    public class EnumWrapper
    {
        public EnumWrapper(Enum value)
        {
            Value = value;
        }

        public Enum Value { get; private set; }

        /// <summary>
        /// Every value of the wrapped value's enum, in declaration order.
        /// </summary>
        public IEnumerable<EnumWrapper> GetFullList()
        {
            foreach (Enum item in Enum.GetValues(Value.GetType()))
                yield return new EnumWrapper(item);
        }

        public override string ToString()
        {
            return LocalizableDescriptionHelper.GetValue(Value) ?? Value.ToString();
        }
    }
}
