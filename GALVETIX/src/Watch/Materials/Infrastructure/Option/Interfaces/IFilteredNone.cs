/*
 * Stage after WhenNone: attaches a parameterless action, or a parameterless mapping to a result.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Option.Interfaces
{
    public interface IFilteredNone<T>
    {
        IActionable<T> Do(Action action);
        IMapped<T, TResult> MapTo<TResult>(Func<TResult> mapping);
    }
}
