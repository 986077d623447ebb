/*
 * Mapping chain: When, WhenSome and WhenNone add branches, and Map returns the TResult.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Option.Interfaces
{
    public interface IMapped<T, TResult>
    {
        IFilteredMapped<T, TResult> When(Func<T, bool> predicate);
        IFilteredMapped<T, TResult> WhenSome();
        IFilteredNoneMapped<T, TResult> WhenNone();
        TResult Map();
    }
}
