using Xunit;

// The assemblies keep process-wide state (the logger, the language file, the lock manager): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
