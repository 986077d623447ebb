/*
 * Declares its own OnCompleted(Action) contract, separate from the runtime's interface of that
 * name.
 */
using System.Runtime.CompilerServices;
using System;

namespace GALVETIX.Watch.Objects.TrboSystem.Messages.Rcm.CallControlNotification
{
    public interface INotifyCompletion
    {
        void OnCompleted(Action continuation);
    }
}
