// Stand-in for the e-way bill client's login details: the user's portal credentials and the token that a
// sign-in would return.
using System;

namespace TaxProEWB.API
{
    public class EWBAPILoginDetails
    {
        public string EwbUserID { get; set; }

        public string EwbPassword { get; set; }

        public string EwbGstin { get; set; }

        public string EwbAppKey { get; set; }

        public string EwbAuthToken { get; set; }

        public string EwbSEK { get; set; }

        public DateTime EwbTokenExp { get; set; }
    }
}
