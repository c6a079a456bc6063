// Stand-in (FI_URALib): the coded values of the EFRIS stock requests (T131, T139) that the parts send as numbers.
namespace FI_URALib.Constants
{
    /// <summary>operationType of a goods stock maintain: stock in or adjustment (out).</summary>
    public enum stockoperationType
    {
        Increase = 101,
        Adjustment = 102
    }

    /// <summary>adjustType of a stock adjustment.</summary>
    public enum stockadjustType
    {
        Manual = 104
    }

    /// <summary>stockInType of a stock in.</summary>
    public enum stockInType
    {
        Purchase = 102
    }

    /// <summary>transferTypeCode of a stock transfer.</summary>
    public enum transferTypeCode
    {
        Physical = 101
    }
}
