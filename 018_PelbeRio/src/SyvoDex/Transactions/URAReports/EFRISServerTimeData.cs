/*
 * Holds the parsed JSON reply of the server time call; the time check reads currentTime.
 */
namespace SyvoDex.Transactions.URAReports
{
    public class EFRISServerTimeData
    {
        public string basicInformation = string.Empty;
        public string currentTime = string.Empty;
        public string serverTimeZone = string.Empty;
    }
}
