/*
 * Keeps one header record and two observable row lists for a formatted report. The constructor
 * creates all three empty; Clear then resets the lists and the header's file path.
 */
using RalsaZa.ToolModels;
using System.Collections.ObjectModel;

namespace SymeVex.ViewModels
{
    public class FormattedReportViewModel
    {
        #region Variables

        public LandevelFormattingReportsData headerData;
        public ObservableCollection<LandevelFormattingReportsData> dgSheetDetailsList;
        public ObservableCollection<LandevelFormattingReportsData> dgReportColumnslist;

        #endregion

        public FormattedReportViewModel()
        {
            headerData = new LandevelFormattingReportsData();
            dgSheetDetailsList = new ObservableCollection<LandevelFormattingReportsData>();
            dgReportColumnslist = new ObservableCollection<LandevelFormattingReportsData>();
        }

        public void Clear()
        {
            dgSheetDetailsList.Clear();
            dgReportColumnslist.Clear();
            headerData.FilePath = string.Empty;
            // After Clear each list holds exactly one blank row rather than none, so code reading
            // the lists after a reset must allow for that empty entry.
            dgSheetDetailsList.Add(new LandevelFormattingReportsData());
            dgReportColumnslist.Add(new LandevelFormattingReportsData());
        }
    }
}
