using Xunit;

// Logger writes one shared file and the client's tests drive Windows Forms: run one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
