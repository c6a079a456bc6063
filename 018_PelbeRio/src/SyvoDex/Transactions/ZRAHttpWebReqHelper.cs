using FI_URALib.Helpers;
using System.Net.Http;
using System.Text;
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
        /// Posts the JSON body to the url and returns the reply's body.
        /// </summary>
        public async Task<string> ResponseProcess(string url, string requestBody)
        {
            using (HttpClient client = new HttpClient())
            using (StringContent content = new StringContent(requestBody ?? string.Empty, Encoding.UTF8, "application/json"))
            using (HttpResponseMessage response = await client.PostAsync(url, content).ConfigureAwait(false))
            {
                return await response.Content.ReadAsStringAsync().ConfigureAwait(false);
            }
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
