namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// Tag of a button column that opens a popup transaction view (dbo.LandevelPopupViewData, by
    /// button name).
    /// </summary>
    public class LandevelPopupButtonWithViewData
    {
        public string ButtonName { get; set; }
    }
}
