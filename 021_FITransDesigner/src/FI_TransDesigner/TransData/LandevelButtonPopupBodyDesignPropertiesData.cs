namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// The properties of one body grid of a button's popup window, as the popup's JSON design holds
    /// them under BodyPro.BodyProperties (LandevelPopupWindowProcess reads them by these names).
    /// </summary>
    public class LandevelButtonPopupBodyDesignPropertiesData
    {
        public string TabName { get; set; }

        public string TabItemName { get; set; }

        public int DonotRequiredDefaultRow { get; set; }

        public int RequiredFooter { get; set; }
    }
}
