/*
 * Supplies the key "txt_ErrorTilesDays" by setting the inherited ResourceKey in its constructor.
 */
namespace GALVETIX.Map.Wpf.Properties.Bindings
{
        public class txt_ErrorTilesDays : ResourcesBindingExtension
        {
            public txt_ErrorTilesDays()
            {
            ResourceKey = "txt_ErrorTilesDays";
        }

        }
}
