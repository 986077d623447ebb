/*
 * Base for the validators: it holds the shared Result, skips deleted configs unless CheckDeleted
 * is set, and binds the self config by letting it accept this visitor.
 */
using GALVETIX.Watch.Objects.Config.Health;
using GALVETIX.Watch.Objects.Config.Mototrbo.CapMax;
using GALVETIX.Watch.Objects.Config.Mototrbo.SwiftAgent;
using GALVETIX.Watch.Objects.Config.Mototrbo.SystemGeneric;

namespace GALVETIX.Watch.Objects.Config.Base.Validations
{
    public abstract class ValidationConfigVisitor : ConfigVisitor
    {
        public ValidationResult Result { get; protected set; } = new ValidationResult();
        public bool CheckDeleted { get; protected set; }

        protected bool Check(ConfigBase c)
        {
            // Returns false only for a deleted config while CheckDeleted is off.
            return !(c.MarkedAsDeleted && !CheckDeleted);
        }

        public virtual void SetSelf(ConfigBase c)
        {
            c.Accept(() => this);
        }

    }
}
