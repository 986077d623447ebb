using System.Runtime.CompilerServices;

// The packet header helpers of NetworkCommand are internal to the transports (GALVETIX.Health), the monitoring
// server stand-in (stubs/WatchServer) and the tests.
[assembly: InternalsVisibleTo("GALVETIX.Health")]
[assembly: InternalsVisibleTo("GALVETIX.Tests")]
[assembly: InternalsVisibleTo("WatchServer")]
