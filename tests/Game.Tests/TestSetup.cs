using Xunit;

// The engine stand-in keeps one world (objects, frame loop, time), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
