using System.Data;
using System.Windows;

namespace GarbeVik.Models
{
    /// <summary>
    /// What a report screen does when a button or check box of its options panel (header) or of a
    /// grid row (body) is clicked; the controls hand the click, the column's settings and the
    /// current option values or row to it.
    /// </summary>
    public interface IReportBtnClick
    {
        void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData);

        void HeaderCheckBoxProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData);

        void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData);
    }
}
