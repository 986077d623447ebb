/*
 * A markup extension whose constructor sets the key that the base class uses as its binding path
 * on the shared localized resources.
 */
using GALVETIX.Watch.Reports.Properties;

namespace GALVETIX.Watch.Reports.Properties.Bindings {
    
    public class txtPageNfromM : GALVETIX.Watch.Reports.Properties.ResourcesBindingExtension {
        public txtPageNfromM() {
            this.ResourceKey = "txtPageNfromM";
        }
    }
}
