/*
 * Exposes a wrapped object through BaseObject; disposing the wrapper is part of the contract.
 */
using System;

namespace GALVETIX.Watch.Materials.Infrastructure.Helpers
{
    public interface IDisposableWrapper<T> : IDisposable
    {
        T BaseObject { get; }
    }
}
