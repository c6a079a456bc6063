namespace GalveFen.Transactions
{
    /// <summary>
    /// A yes/no flag for the int switches of a design (HideGroupPanel, a grid's RequiredFooter and
    /// filter row and the like), where 1 turns the option on and 0 off. The designs also write it
    /// as RequiredFooter and RequiredHideFilterRow (aliases in GlobalAliases.cs).
    /// </summary>
    public enum YesNo
    {
        No = 0,
        Yes = 1,
    }
}
