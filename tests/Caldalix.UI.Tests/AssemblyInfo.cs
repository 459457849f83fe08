using Xunit;

// Mono's Windows Forms runs one message loop at a time: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
