// Parallel test runs crash libgdiplus under Mono now and then.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
