using System.Windows.Controls;

namespace GALVETIX.Controls
{
    /// <summary>
    /// Text box of the application's templates (the desktop name editor).
    /// </summary>
    public class EnhancedTextBox : TextBox
    {
    }
}
