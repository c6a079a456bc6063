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
        NTIN,
        /// <summary>Server time.</summary>
        T101,
        /// <summary>Login.</summary>
        T103,
        /// <summary>Sales invoice upload.</summary>
        T109,
        /// <summary>Sales return (credit note) upload.</summary>
        T110,
        /// <summary>System dictionary update.</summary>
        T115,
        /// <summary>Taxpayer information by TIN.</summary>
        T119,
        /// <summary>Excise duty query.</summary>
        T125,
        /// <summary>All exchange rates.</summary>
        T126,
        /// <summary>Goods data by goods id.</summary>
        T127,
        /// <summary>Stock quantity by goods id.</summary>
        T128,
        /// <summary>Goods stock maintain (stock in and adjustments).</summary>
        T131,
        /// <summary>Type of taxpayer.</summary>
        T137,
        /// <summary>All branches.</summary>
        T138,
        /// <summary>Stock transfer between branches.</summary>
        T139
    }
}
