/*
 * A message exposes the processor that handles it against a Specification.
 */
namespace GALVETIX.Watch.Objects.Spec.Base
{
    public interface IMessage
    {
        IMessageProcessor Processor { get; }
    }
}
