using Xunit;

// The tests share servers, ports and the recognition engine: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
