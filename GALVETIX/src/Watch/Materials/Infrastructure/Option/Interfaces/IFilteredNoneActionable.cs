/*
 * Stage after WhenNone in an action chain; its action takes no value.
 */
using System;
namespace GALVETIX.Watch.Materials.Infrastructure.Option.Interfaces
{
    public interface IFilteredNoneActionable<T>
    {
        IActionable<T> Do(Action action);
    }
}
