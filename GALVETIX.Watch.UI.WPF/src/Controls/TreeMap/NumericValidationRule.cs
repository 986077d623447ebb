/*
 * Markup extension that hands out one shared rule accepting blank input or text that parses as an
 * int. For example, "42" and "" pass while "4.2" fails, and no error message is given.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Markup;

namespace GALVETIX.Watch.UI.WPF.Controls.TreeMap;

public class NumericValidationRule : MarkupExtension
{
    public class Rule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (string.IsNullOrWhiteSpace(value?.ToString()) || int.TryParse(value.ToString(), out var _))
                return new ValidationResult(true, null);
            return new ValidationResult(false, null);
        }
    }

    public static readonly Rule RuleInstance = new Rule();
    public override object ProvideValue(IServiceProvider serviceProvider)
    {
        return RuleInstance;
    }
}
