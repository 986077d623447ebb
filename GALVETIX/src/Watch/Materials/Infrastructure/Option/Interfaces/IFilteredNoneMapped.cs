/*
 * Stage after WhenNone in a mapping chain; the mapping takes no value.
 */
using System;
namespace GALVETIX.Watch.Materials.Infrastructure.Option.Interfaces
{
    public interface IFilteredNoneMapped<T, TResult>
    {
        IMapped<T, TResult> MapTo(Func<TResult> mapping);
    }
}
