using System.Threading.Tasks;
using System.Xml.Linq;

namespace ReleaseUpdateLib.Models
{
    /// <summary>
    /// Runs a procedure of the licence (client authorization) server and returns its XML result;
    /// an empty string when the server gives nothing back.
    /// </summary>
    public class GetResultFromLandevelAPI
    {
        public async Task<string> GetXMLResultFromClientAuthDB(string spName, XElement input, string transType)
        {
            string result = await new LicenseServices.ClientAuthorizationService().GetXMLResult(spName, input, transType);
            return result ?? string.Empty;
        }
    }
}
