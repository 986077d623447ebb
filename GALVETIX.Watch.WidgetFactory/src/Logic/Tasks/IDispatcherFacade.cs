/*
 * Abstraction for queuing a delegate as work on a dispatcher.
 */
using System;

namespace GALVETIX.Watch.WidgetFactory.Logic.Tasks
{
    public interface IDispatcherFacade
    {
        void AddToDispatcherQueue(Delegate workItem);
    }
}
