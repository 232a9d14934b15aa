using Xunit;

// The forms share one X display and Mono's one WinForms driver: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
