// The game keeps its state in singletons (PlayerData, GameClientOffline, the engine's objects), so
// tests run one at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]
