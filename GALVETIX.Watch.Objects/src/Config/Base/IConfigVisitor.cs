/*
 * Visitor over configuration nodes, with one Visit overload for each of sixteen concrete config
 * classes. No Visit overload takes ConfigBase itself; that case goes through VisitConfig instead.
 * The compiler picks an overload from the static type of the argument, so the argument must be
 * typed as one of those classes.
 */
using GALVETIX.Watch.Objects.Config.Base.Validations;
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Base
{
    public interface IConfigVisitor
    {
        void Visit(ConfigEmpty c);

        void Visit(ConfigServer c);

        void Visit(ConfigServerGhost c);

        void Visit(ConfigSystemGeneric c);

        void Visit(ConfigSystemGenericSite c);

        void Visit(ConfigSystemGenericPeer c);

        void Visit(ConfigSlot c);

        void Visit(ConfigSwiftAgent c);

        void Visit(ConfigCapMax c);

        void Visit(ConfigCapMaxElement c);

        void Visit(ConfigCapMaxTc c);

        void Visit(ConfigCapMaxVrc c);

        void Visit(ConfigCapMaxDgw c);

        void Visit(ConfigCapMaxPeer c);

        void Visit(ConfigSystemTree c);

        void Visit(ConfigHealthSystem c);

        void VisitConfig(ConfigBase c);
    }
}
