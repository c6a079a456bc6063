// Stand-in for the SMS gateway. It always refuses: no message is sent and false is returned.
using System.Threading.Tasks;

namespace LicenseServices
{
    public class SmsService
    {
        /// <summary>Sends a text message; refused, so nothing is sent.</summary>
        public Task<bool> Send(string message)
        {
            return Task.FromResult(false);
        }
    }
}
