/*
 * Exposes a MinView flag that can be read and written.
 */
namespace GALVETIX.Watch.UI.WPF.Controls.StatusGrid
{
    public interface ISizable
    {
        bool MinView
        {
            get;
            set;
        }
    }
}
