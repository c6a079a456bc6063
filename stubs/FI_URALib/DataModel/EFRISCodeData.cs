// Stand-in (FI_URALib): one goods record of the EFRIS goods inquiry's (T144) reply, read from JSON.
namespace FI_URALib.DataModel
{
    public class EFRISCodeData
    {
        /// <summary>The goods id EFRIS assigned.</summary>
        public string id { get; set; }
    }
}
