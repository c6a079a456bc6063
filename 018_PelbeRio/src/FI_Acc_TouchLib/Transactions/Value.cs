namespace FI_Acc_TouchLib.Transactions
{
    /// <summary>
    /// Row and column numbers of the touch screen's layout grid (TransConfigDesignData.Row/Col).
    /// </summary>
    public enum Value
    {
        Row0 = 0,
        Row1 = 1,
        Row2 = 2,
        Col0 = 0,
        Col1 = 1,
        Col2 = 2
    }
}
