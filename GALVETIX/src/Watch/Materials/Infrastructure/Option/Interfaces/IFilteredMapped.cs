/*
 * Filtered stage of a mapping chain; it supplies the mapping for that branch.
 */
using System;
namespace GALVETIX.Watch.Materials.Infrastructure.Option.Interfaces
{
    public interface IFilteredMapped<T, TResult>
    {
        IMapped<T, TResult> MapTo(Func<T, TResult> mapping);
    }
}
