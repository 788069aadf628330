using Xunit;

// Windows Forms under Mono runs one message loop at a time: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Mono's System.Web replaces the settings of the test host the first time it is used.
[assembly: CysaNor.Tests.KeepClientConfiguration]
