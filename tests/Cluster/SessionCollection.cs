using Xunit;

namespace Tests.Cluster
{
    /// <summary>
    /// Tests that set the process-wide login session (amount format, decimal places, integration
    /// type, ledger options) run one at a time, after the parallel tests, and put back what they change.
    /// </summary>
    [CollectionDefinition("Cluster session", DisableParallelization = true)]
    public class SessionCollection
    {
    }
}
