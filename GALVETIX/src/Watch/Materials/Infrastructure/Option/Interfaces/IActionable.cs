/*
 * Fluent action step: When, WhenSome and WhenNone open filtered stages, and Execute runs the
 * chain.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Option.Interfaces
{
    public interface IActionable<T>
    {
        IFilteredActionable<T> When(Func<T, bool> predicate);
        IFilteredActionable<T> WhenSome();
        IFilteredNoneActionable<T> WhenNone();
        void Execute();
    }
}
