namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// Tag of a button column that fills the screen from a button action
    /// (dbo.LandevelButtonActionData / LandevelButtonFillingQuery): the button, its tab, and
    /// the filling query or stored procedure with the tab it fills. Also known as
    /// FusilCustomFillingData.
    /// </summary>
    public class LandevelCustomFillingData
    {
        public int ButtonActionId { get; set; }

        public string ButtonName { get; set; }

        public string TabName { get; set; }

        public string FillingTabName { get; set; }

        public string FillingQuery { get; set; }

        public string SPName { get; set; }
    }
}
