using System.Threading.Tasks;

namespace InfinitySetup
{
    /// <summary>
    /// Sends the licence text messages through the SMS gateway; true when the gateway sent it.
    /// </summary>
    public class SMSHelper
    {
        public async Task<bool> SendSMSProcess(string message)
        {
            return await new LicenseServices.SmsService().Send(message);
        }
    }
}
