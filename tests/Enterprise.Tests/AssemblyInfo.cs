using Xunit;

// Several tests set the process-wide settings (Constants.UtilSettings and friends): run them one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
