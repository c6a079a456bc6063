/*
 * Approval states with display labels: 0 and 1, then ReIssuePending fixed at 5.
 */
using System.ComponentModel;

namespace InfinitySetup
{
    public enum Status
    {
        [Description("Pending")]
        Pending = 0,
        [Description("Authorized")]
        Authorized = 1,
        [Description("ReIssuePending")]
        ReIssuePending = 5
    }
}
