namespace FI_TransDesigner.Enums
{
    /// <summary>
    /// The action word named in the period-lock message ("Transaction can't be saved. ...").
    /// </summary>
    public enum FDefItemType
    {
        saved
    }
}
