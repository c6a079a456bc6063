namespace GalveFen.Transactions
{
    /// <summary>
    /// A yes flag for the int switches of a report design (HideGroupPanel and the like), where 1
    /// turns the option on.
    /// </summary>
    public enum YesNo
    {
        Yes = 1,
    }
}
