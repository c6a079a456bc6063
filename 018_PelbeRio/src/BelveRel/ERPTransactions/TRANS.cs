namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Names and numbers the ERP screens share: BodyContent is the index of the first body grid of
    /// a design (the header takes 0), One switches a grid option on, and TransId and RNo name the
    /// key columns of the transaction tables.
    /// </summary>
    public enum TRANS
    {
        One = 1,
        BodyContent = 1,
        TransId,
        RNo
    }

    /// <summary>
    /// Give the number of an enum member, e.g. for a grid index, a SQL value or a comparison.
    /// </summary>
    public static class EnumNumberExtensions
    {
        public static int ToIntiger(this System.Enum value)
        {
            return System.Convert.ToInt32(value);
        }

        public static decimal ToDecimal(this System.Enum value)
        {
            return System.Convert.ToDecimal(value);
        }
    }
}
