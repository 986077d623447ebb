/*
 * Processes a Specification and reports the outcome as a MessageProcessResult.
 */
namespace GALVETIX.Watch.Objects.Spec.Base
{
    public interface IMessageProcessor
    {
        MessageProcessResult Process(Specification s);
    }
}
