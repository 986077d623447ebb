/*
 * Callback that receives a finished command's request and its response together.
 */
namespace GALVETIX.Watch.Objects.Commands
{
    public delegate void CommandFinishDelegate<R, V>(R request, V response)
        where R : RequestBase
        where V : ResponseBase;
}
