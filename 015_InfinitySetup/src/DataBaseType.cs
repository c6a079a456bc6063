/*
 * Database roles numbered 1 to 3, each with a Description label for display.
 */
using System.ComponentModel;

namespace InfinitySetup
{
    public enum DataBaseType
    {
        [Description("Server")]
        Server = 1,
        [Description("Client")]
        Client = 2,
        [Description("Replication")]
        Replication = 3
    }
   
}
