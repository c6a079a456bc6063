using System.ComponentModel;

namespace CalroVio.Enums
{
    /// <summary>
    /// Normal is 0, so an unset value of this type counts as Normal.
    /// </summary>
    public enum TransactionType
    {
        [Description("Normal")]
        Normal = 0,
        [Description("Credit Note")]
        CreditNote = 1,
        [Description("Debit Note")]
        DebitNote = 2,
    }
}
