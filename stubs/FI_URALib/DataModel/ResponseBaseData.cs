// Stand-in (FI_URALib): the return state of an EFRIS reply.
namespace FI_URALib.DataModel
{
    public class ResponseBaseData
    {
        public ReturnStateInfo returnStateInfo { get; set; } = new ReturnStateInfo();
    }

    public class ReturnStateInfo
    {
        /// <summary>"00" on success.</summary>
        public string returnCode { get; set; }
        public string returnMessage { get; set; }
    }
}
