// Stand-in for the e-way bill client's session: the login details and the service settings that the
// callers fill from their own database before a call. Nothing here signs in.
namespace TaxProEWB.API
{
    public class EWBSession
    {
        /// <summary>
        /// The callers always pass two false flags; the stand-in keeps no settings or login files,
        /// so they change nothing.
        /// </summary>
        public EWBSession(bool option1, bool option2)
        {
            EwbApiLoginDetails = new EWBAPILoginDetails();
            EwbApiSetting = new EWBAPISetting();
        }

        public EWBAPILoginDetails EwbApiLoginDetails { get; set; }

        public EWBAPISetting EwbApiSetting { get; set; }
    }
}
