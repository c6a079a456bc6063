// Stand-in (ZRAVsdc): the ZRA smart invoice device (VSDC). The device can't be had here, so every request fails as a
// request to an address with nothing listening does (WebException, ConnectFailure) and no reply comes.
using System.Net;
using System.Threading.Tasks;

namespace ZRAVsdc
{
    public class VsdcDevice
    {
        /// <summary>
        /// Posts the JSON request to the device's url and returns its JSON reply.
        /// </summary>
        public Task<string> PostAsync(string url, string requestBody)
        {
            throw new WebException("The smart invoice device (VSDC) could not be reached (" + url + ").", WebExceptionStatus.ConnectFailure);
        }
    }
}
