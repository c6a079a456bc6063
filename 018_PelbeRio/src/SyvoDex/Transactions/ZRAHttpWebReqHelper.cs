using FI_URALib.Helpers;
using System.Threading.Tasks;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Posts the JSON requests of the ZRA smart invoice to the device's address (LoginUserSession.ZRAURL) and
    /// logs each request and reply.
    /// </summary>
    public class ZRAHttpWebReqHelper
    {
        /// <summary>
        /// Posts the JSON body to the device at the url and returns the reply's body (the device is the stand-in
        /// of stubs/ZRAVsdc).
        /// </summary>
        public Task<string> ResponseProcess(string url, string requestBody)
        {
            return new ZRAVsdc.VsdcDevice().PostAsync(url, requestBody ?? string.Empty);
        }

        /// <summary>
        /// Writes a time-stamped entry of the request or reply under its title to the day's log file.
        /// </summary>
        public void ZRAJSONCreateLogProcess(string title, string text)
        {
            PrintLogStatus.WriteStatusToFile(title, text);
        }
    }
}
