using Xunit;

// The hosted services listen on fixed addresses (http://localhost:3333/...) and the stand-in server on one
// port: test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
