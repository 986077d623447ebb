/*
 * Routes a ProcBase either to the node keyed by one WatchKey or by broadcast over a walk whose
 * start, depth, continuation and error handling callers may set.
 */
using GALVETIX.Tree.Model.TreeCollection.Interfaces;
using GALVETIX.Watch.Objects.Spec.Base;
using System;

namespace GALVETIX.Watch.Objects.Spec
{
    public interface IMessageRouter
    {
        MessageProcessResult OnMessage(WatchKey wid, ProcBase v);
        MessageProcessResult OnMessageBroadcast(ProcBase v, WatchKey? startNode = null, bool walkOnlyDirectChildren = false, Func<bool> doNext = null, bool ignoreErrorsOnWalk = true);
    }
}
