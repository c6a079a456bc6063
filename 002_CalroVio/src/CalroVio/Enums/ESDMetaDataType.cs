using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Both enums start at 1, so 0 is not a valid value.
    /// </summary>
    public enum ESDMetaDataType
    {
        [Description("Request")]
        Request = 1,
        [Description("Response")]
        Response = 2,

        // Named by callers in the other parts.
        REQUEST = 3,
        RESPONSE = 4
    }

    public enum ESDMetaDataCategory
    {
        [Description("Status")]
        Status = 1,
        [Description("Signing")]
        Signing = 2,

        // Named by callers in the other parts.
        ESDInvoiceParameter = 3,
        ESDStatusParameter = 4,
        FILE = 5,
        STATUS = 6,
        VEFD = 7
    }
}
