/*
 * Editor over all top-level systems, with typed collections for Swift agents, CapMax and
 * SystemGeneric systems and three ConfigHealthSystem collections. It can also remove every system
 * and validate a configuration.
 */
using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Config.Base.Validations;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Editor
{
    public interface IEditorSystems
    {
        IEditorCollection<ConfigSwiftAgent> Swift { get; }

        IEditorCollection<ConfigCapMax> CapMax { get; }

        IEditorCollection<ConfigSystemGeneric> SystemGeneric { get; }

        /// <summary>
        /// PmEnterprise, PmWatch and PmAny all hold ConfigHealthSystem items, so the property that
        /// is read, not the item type, tells them apart.
        /// </summary>
        IEditorCollection<ConfigHealthSystem> PmEnterprise { get; }

        IEditorCollection<ConfigHealthSystem> PmWatch { get; }
        
        IEditorCollection<ConfigHealthSystem> PmAny { get; }

        void RemoveAllSystems();

        ValidationResult IsValid(ConfigBase value);
    }
}
