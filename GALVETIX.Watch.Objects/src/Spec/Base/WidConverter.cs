/*
 * Yields a WatchKey, given a function from a SpecificationItem WatchKeyConverter to WatchKey.
 */
using GALVETIX.Watch.Objects.Rest.Data;
using System;

namespace GALVETIX.Watch.Objects.Spec.Base
{
    public delegate WatchKey WidConverter(Func<WatchKeyConverter<SpecificationItem>, WatchKey> convert);
}
