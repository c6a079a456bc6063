/*
 * Contracts for per-control event handling on master screens, split into a body set and a header
 * set. Each handler receives the triggering control as sender, the column's property definition
 * and the feature configuration. The header set has the same seven control handlers as the body
 * set, with an H prefix instead of B. Only the body set adds members for validating, ending and
 * modifying grid row edits.
 */
using ZenviRex.MastersData;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace ZenviRex.Rules
{
    /// <summary>
    /// Body-area handlers; each control handler returns an int result.
    /// </summary>
    public interface IFBodyControls
    {
        /// <summary>
        /// Unlike the other control handlers, the date handler receives no rowData, only the column
        /// and the configuration.
        /// </summary>
        int BDatePickerSelectedDateChanged(object sender, FMstColumnPropertiesData columnData, FMstFeaturesData configData);
        int BTextBoxPreviewKeyDown(object sender, FMstColumnPropertiesData columnData, object rowData, KeyEventArgs e, FMstFeaturesData configData);
        int BLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData);
        int BComboBoxLoadedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData);
        int BComboBoxSelectionChangedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData);
        int BButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData);
        int BCheckBoxProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData);

        /// <summary>
        /// Reports failure through the out parameter errorMsg next to the bool result, so the
        /// language requires every implementation to assign errorMsg on each return path.
        /// </summary>
        bool BCheckRowEditEndingData(MstBFD bfd, object rowData, out string errorMsg, FMstFeaturesData configData);
        object BDataGridRowEditEnding(MstBFD bfd, FMstFeaturesData configData);
        /// <summary>
        /// Receives the whole column list and the current cell value as a string, rather than a
        /// single column definition.
        /// </summary>
        object BModifyRowProcess(List<FMstColumnPropertiesData> colsList, object rowData, string currentCellValue, FMstFeaturesData configData);
    }

    /// <summary>
    /// Header-area handlers; they still receive rowData but have no row-edit members.
    /// </summary>
    public interface IFHeaderControls
    {
        int HDatePickerSelectedDateChanged(object sender, FMstColumnPropertiesData columnData, FMstFeaturesData configData);
        int HTextBoxPreviewKeyDown(object sender, FMstColumnPropertiesData columnData, object rowData, KeyEventArgs e, FMstFeaturesData configData);
        int HLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData);
        int HComboBoxLoadedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData);
        int HComboBoxSelectionChangedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData);
        int HButtonProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData);
        int HCheckBoxProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData);
    }
}
