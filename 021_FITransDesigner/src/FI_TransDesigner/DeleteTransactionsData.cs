namespace FI_TransDesigner
{
    /// <summary>
    /// A row of the body that the delete, cancel and update transaction windows keep
    /// (_bodyDataSource); the windows create the list and read no member of its rows.
    /// </summary>
    public class DeleteTransactionsData
    {
    }
}
