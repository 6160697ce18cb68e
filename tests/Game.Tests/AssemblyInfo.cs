using Xunit;

// The engine stand-in's time, input and objects are process-wide, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
