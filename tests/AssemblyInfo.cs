using Xunit;

// The games share SDL, OpenGL and static state, so one test runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
