/*
 * Entry point of the fluent chain: filter by predicate, by presence, or by absence.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Option.Interfaces
{
    public interface IOption<T>
    {
        IFiltered<T> When(Func<T, bool> predicate);
        IFiltered<T> WhenSome();
        IFilteredNone<T> WhenNone();
    }
}
