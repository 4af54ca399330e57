using Xunit;

// The library keeps process-wide state (the symbol languages, the toolbox values, the user's
// settings files), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
