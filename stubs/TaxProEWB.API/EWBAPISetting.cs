// Stand-in for the e-way bill client's service settings: the tax server's account and addresses.
namespace TaxProEWB.API
{
    public class EWBAPISetting
    {
        public int ID { get; set; }

        public string AspUserId { get; set; }

        public string AspPassword { get; set; }

        public string EWBClientId { get; set; }

        public string EWBClientSecret { get; set; }

        public string EWBGSPUserID { get; set; }

        public string AuthUrl { get; set; }

        public string BaseUrl { get; set; }

        public string GSPName { get; set; }
    }
}
