using System;
using System.Linq;

namespace GALVETIX.Common.Helpers
{
  public static class StringHelper
  {
    /// <summary>
    /// The digits of the text, in order ("2*" gives "2"); null gives an empty text.
    /// </summary>
    public static string FilterDigitSymbols(string text)
    {
      return new string((text ?? string.Empty).Where(char.IsDigit).ToArray());
    }

    /// <summary>
    /// The parts of the text between the separators.
    /// </summary>
    public static string[] Split(string text, string separator)
    {
      return (text ?? string.Empty).Split(new[] { separator }, StringSplitOptions.None);
    }
  }
}
