using System.Windows.Controls;

namespace GALVETIX.Controls
{
    /// <summary>
    /// Text box of the application's templates that the filter text is typed into.
    /// </summary>
    public class FilterTextBox : TextBox
    {
    }
}
