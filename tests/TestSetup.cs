using Xunit;

// The program keeps its state in statics (StaticVar) and drives WinForms, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
