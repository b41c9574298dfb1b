using Xunit;

// The library serves one client call at a time and logs through static state: the tests call it the same way.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
