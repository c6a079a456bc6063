// Stand-in (FI_URALib): the EFRIS interface caller. The EFRIS service can't be had here, so every call fails as a
// call to a service with nothing listening does (WebException, ConnectFailure) and no reply is kept.
using System.Net;
using FI_URALib.DataModel;

namespace FI_URALib.Helpers
{
    public class Int_Helper
    {
        /// <summary>
        /// The return state of the last reply; null when no reply came.
        /// </summary>
        public ResponseBaseData _resBaseData;

        /// <summary>
        /// Sends the JSON content under the interface code and returns the reply's content.
        /// </summary>
        public string AllInterfaceCode(long transId, string reqJson, string int_Code)
        {
            _resBaseData = null;
            throw new WebException("The EFRIS service could not be reached (interface " + int_Code + ").", WebExceptionStatus.ConnectFailure);
        }
    }
}
