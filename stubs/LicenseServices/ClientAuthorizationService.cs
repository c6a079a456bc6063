// Stand-in for the licence server (client authorization database behind the web service).
// It always refuses: every request gets no data back, so no licence is issued, registered,
// re-issued, upgraded or confirmed through it.
using System.Threading.Tasks;
using System.Xml.Linq;

namespace LicenseServices
{
    public class ClientAuthorizationService
    {
        /// <summary>Runs a licence-server procedure; refused, so the result is always empty.</summary>
        public Task<string> GetXMLResult(string spName, XElement input, string transType)
        {
            return Task.FromResult(string.Empty);
        }
    }
}
