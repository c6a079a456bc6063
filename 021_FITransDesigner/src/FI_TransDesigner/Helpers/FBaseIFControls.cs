/*
 * Provides a WPF UserControl base that implements IFControls with do-nothing hooks. The
 * int-returning handlers return 0, and the row-producing hooks return null. CheckRowEditEndingData
 * accepts every row with an empty message. A derived control overrides only the virtual hooks it
 * needs and inherits these defaults for the rest.
 */
namespace FI_TransDesigner.Helpers
{
    using CalroVio;
    using TellaDex.Helpers;
    using CalveRel.Constants;
    using FI_SessionLib.Constants;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using TransData;
    using Rules;

    /// <summary>
    /// LostKeyboardFocus, BillValueCalculation and CheckRowEditEndingData are not virtual, so a
    /// derived class cannot override them through this class.
    /// </summary>
    public class FBaseIFControls : UserControl, IFControls
    {
        // Methods
        public FBaseIFControls() {
        }
        public virtual int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData){
            return 0;
        }
        public virtual int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, TransData.FTransDynamicData rowData, KeyEventArgs e){
            return 0;
        }
        /// <summary>
        /// This is an explicit interface implementation, so it can only be called through an
        /// IFControls reference and never as a public member of this class.
        /// </summary>
        int IFControls.LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, TransData.FTransDynamicData rowData) {
            return 0;
        }
        public virtual int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, TransData.FTransDynamicData rowData) {
            return 0;
        }
        public virtual int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, TransData.FTransDynamicData rowData) {
            return 0;
        }
        public virtual int ButtonProcess(object sender, TransColumnPropertiesData columnData, TransData.FTransDynamicData rowData) {
            return 0;
        }
        public virtual int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, TransData.FTransDynamicData rowData) {
            return 0;
        }
        /// <summary>
        /// A null result gives callers no replacement row object.
        /// </summary>
        public virtual TransData.FTransDynamicData DataGridRowEditEnding(BFD bfd) {
            return null;
        }
        public virtual TransData.FTransDynamicData ModifyRowProcess(System.Collections.Generic.List<TransColumnPropertiesData> colsList, TransData.FTransDynamicData rowData, string currentCellValue) {
            return null;
        }
        public virtual int ForLocalSelfEventsProcess(object sender, object colData) {
            return 0;
        }
        public void BillValueCalculation(BFD bfd, string typeOfInterface) {
        }
        /// <summary>
        /// The out parameter is set before returning, which the compiler requires for every return
        /// path.
        /// </summary>
        public bool CheckRowEditEndingData(BFD bfd, TransData.FTransDynamicData rowData, out string errorMsg) {
            errorMsg = "";
            return true;
        }
        public virtual void TableViewFocusedRowChangedEvent(TransData.FTransDynamicData focusedrow) {
        }
    }
}
