namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// Tag of a button column that opens a popup button-action window
    /// (LandevelPopupWindowProcess): the action, its tab, and the filling query or stored
    /// procedure with the tab it fills.
    /// </summary>
    public class LandevelPopButtonActionData
    {
        public int ButtonActionId { get; set; }

        public string ButtonName { get; set; }

        public string TabName { get; set; }

        public string FillingTabName { get; set; }

        public string FillingQuery { get; set; }

        public string SPName { get; set; }
    }
}
