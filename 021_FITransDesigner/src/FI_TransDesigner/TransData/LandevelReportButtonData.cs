namespace FI_TransDesigner.TransData
{
    /// <summary>
    /// Tag of a button column that opens a report (a user report or, with IsPivotReport, a pivot
    /// report) from a transaction screen.
    /// </summary>
    public class LandevelReportButtonData
    {
        public int ReportId { get; set; }

        public string ReportName { get; set; }

        public string Caption { get; set; }

        public bool IsPivotReport { get; set; }
    }
}
