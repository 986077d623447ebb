/*
 * Adds nothing to XGridControl; the empty constructor only gives it its own type.
 */
using GALVETIX.Grid.WPF;

namespace GALVETIX.Watch.UI.WPF.Controls.Settings.Server.Aliases
{
    class AliasGridControl : XGridControl
    {
        public AliasGridControl()
        {
            
        }
    }
}
