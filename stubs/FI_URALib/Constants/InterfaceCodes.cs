// Stand-in (FI_URALib): the EFRIS interface codes that the parts send.
namespace FI_URALib.Constants
{
    /// <summary>
    /// EFRIS interface codes; the name is what is sent (ToString).
    /// </summary>
    public enum InterfaceCodes
    {
        /// <summary>Goods upload.</summary>
        T130,
        /// <summary>Goods inquiry by goods code.</summary>
        T144,
        /// <summary>Taxpayer details by TIN.</summary>
        NTIN
    }
}
