using GALVETIX.Watch.Objects.Config.Base;
using GALVETIX.Watch.Objects.Rest.Data.Visitors;

namespace GALVETIX.Watch.Objects.Spec.Base
{
    /// <summary>
    /// Represents a base object for message processors
    /// </summary>
    /// <remarks>
    /// This class is used internally, to public know only about concrete implementations
    /// </remarks>
    public abstract class ProcBase
    {
        /// <summary>
        /// <see cref="IDataVisitor"/>
        /// </summary>
        public IDataVisitor V1 { get; }

        /// <summary>
        /// <see cref="IConfigVisitor"/>
        /// </summary>
        public IConfigVisitor V2 { get; }

        /// <summary>
        /// <see cref="SpecificationProcessorDelegate"/>
        /// </summary>
        public SpecificationProcessorDelegate V3 { get; }

        /// <summary>
        /// The result of processing specification record
        /// </summary>
        public MessageProcessResult Result { get; } = new MessageProcessResult();

        /// <summary>
        /// Every visitor is optional; a processor uses only the ones it receives, and the rest stay
        /// null.
        /// </summary>
        protected ProcBase(IDataVisitor v1 = null, IConfigVisitor v2 = null, SpecificationProcessorDelegate v3 = null)
        {
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }

        protected ProcBase(IDataVisitor v1, IConfigVisitor v2)
            : this(v1, v2, null)
        {

        }

        protected ProcBase(IConfigVisitor v2)
            : this(null, v2, null)
        {

        }

        /// <summary>
        /// Builds a processor that has only a delegate and no visitors.
        /// </summary>
        protected ProcBase(SpecificationProcessorDelegate p3)
            : this(null, null, p3)
        {
        }
    }
}
