// The engine stand-in's world, PlayerPrefs and the polymorphism registry are process-wide: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
