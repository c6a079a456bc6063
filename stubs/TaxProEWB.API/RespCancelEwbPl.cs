// Stand-in for the e-way bill client's "cancel e-way bill" response: the date the service cancelled it.
namespace TaxProEWB.API
{
    public class RespCancelEwbPl
    {
        public string cancelDate { get; set; }
    }
}
