using Xunit;

// Xamarin.Forms keeps its platform state per process: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
