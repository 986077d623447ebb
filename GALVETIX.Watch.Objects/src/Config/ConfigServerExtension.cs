/*
 * Adds an extension that wraps a ConfigServer in a new ConfigServerEditor on each call.
 */
using GALVETIX.Watch.Objects.Filter.Conditions.Models.StructureV2;

namespace GALVETIX.Watch.Objects.Config
{
    public static class ConfigServerExtension
    {
        public static ConfigServerEditor GetEditor(this ConfigServer cfg)
        {
            return new ConfigServerEditor(cfg);
        }
    }
}
