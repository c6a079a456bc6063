/*
 * Holds the header record and the two grid collections for a formatted report, each created in the
 * constructor and never replaced.
 */
using System.Collections.ObjectModel;

namespace GarbeVik.Models
{
    public class FormattedReportViewModel 
    {
     
        public LandevelFormattingReportsData headerData;
        public ObservableCollection<LandevelFormattingReportsData> dgSheetDetailsList;
        public ObservableCollection<LandevelFormattingReportsData> dgReportColumnslist;
        public FormattedReportViewModel()
        {
            headerData = new LandevelFormattingReportsData();
            dgSheetDetailsList = new ObservableCollection<LandevelFormattingReportsData>();
            dgReportColumnslist = new ObservableCollection<LandevelFormattingReportsData>();
        }

        /// <summary>
        /// Each list ends with exactly one new blank entry. Only FilePath is blanked on headerData;
        /// its other fields keep their values.
        /// </summary>
        public void Clear()
        {
            dgSheetDetailsList.Clear();
            dgReportColumnslist.Clear();
            headerData.FilePath = string.Empty;
            dgSheetDetailsList.Add(new LandevelFormattingReportsData());
            dgReportColumnslist.Add(new LandevelFormattingReportsData());
        }
    }
}
