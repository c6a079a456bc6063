/*
 * Contract for a transaction screen's control and grid event handlers. Control handlers receive
 * the sender and the column's property data, most also the current row, and return an int. Row
 * editing is split into three calls. CheckRowEditEndingData answers true or false and hands back
 * text through errorMsg. DataGridRowEditEnding yields a row from the BFD. ModifyRowProcess takes
 * the column list, the row and the current cell text and returns a row.
 */
using System.Collections.Generic;

using CalveRel.Constants;

using FI_TransDesigner.TransData;

namespace FI_TransDesigner.Rules
{
    public interface IFControls
    {
        int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData);
        int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, System.Windows.Input.KeyEventArgs e);
        int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData);
        int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData);
        int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData,FTransDynamicData rowData);
        int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData);
        int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData);
        bool CheckRowEditEndingData(BFD bfd , FTransDynamicData rowData, out string errorMsg);
        FTransDynamicData DataGridRowEditEnding(BFD bfd);
        FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData,
            string currentCellValue);
        int ForLocalSelfEventsProcess(object sender, object colData);
        void BillValueCalculation(BFD bfd, string typeOfInterface);
        void TableViewFocusedRowChangedEvent(FTransDynamicData focusedrow);



    }
}
