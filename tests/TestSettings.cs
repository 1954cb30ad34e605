using Xunit;

// Windows Forms under Mono wants one UI test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
