using Xunit;

// WinForms under Mono is not safe with several UI threads at once, and the tests share one
// session and one database: the test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
