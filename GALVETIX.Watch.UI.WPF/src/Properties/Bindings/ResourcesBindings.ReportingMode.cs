/*
 * Declares ReportingMode_RadiosActivity, which only sets the inherited ResourceKey to a literal
 * matching its class name.
 */
namespace GALVETIX.Watch.UI.WPF.Properties.Bindings
{
    /// <summary>
    /// ReportingMode_RadiosActivity
    /// </summary>
    public class ReportingMode_RadiosActivity : ResourcesBindingExtension
    {
        public ReportingMode_RadiosActivity()
        { 
            ResourceKey = "ReportingMode_RadiosActivity";
        }
    }
}
