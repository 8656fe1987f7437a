using Xunit;

// LocalizationData is one instance per process, and the tests change its language.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
