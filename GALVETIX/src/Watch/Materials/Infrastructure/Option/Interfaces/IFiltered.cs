/*
 * Filtered option stage that can either attach an action or map to a result.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Option.Interfaces
{
    public interface IFiltered<T> : IFilteredActionable<T>
    {
        IMapped<T, TResult> MapTo<TResult>(Func<T, TResult> mapping);
    }
}
