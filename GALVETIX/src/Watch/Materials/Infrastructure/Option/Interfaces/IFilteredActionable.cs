/*
 * Filtered stage whose Do takes an action on the value and returns the chain.
 */
using System;
namespace GALVETIX.Watch.Materials.Infrastructure.Option.Interfaces
{
    public interface IFilteredActionable<T>
    {
        IActionable<T> Do(Action<T> action);
    }
}
