/*
 * Base UserControl that gives do-nothing defaults for the header-control, body-control and
 * context-menu callback interfaces and for IDisposable, so a screen subclasses it and overrides
 * only the events it handles. Hooks returning int return 0, hooks returning object return null,
 * and the two validation hooks report success.
 */
using ZenviRex.Controls;
using ZenviRex.MastersData;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ZenviRex.Views
{
    /// <summary>
    /// A subclass instance can be passed wherever an IFContextMenu is expected, such as the
    /// ifcontextMenu argument of FIMstPropetiesHelper or the object given to
    /// MstAssigningColumnsDesign.
    /// </summary>
    public class IMstInterfaces : UserControl,ZenviRex.Rules.IFHeaderControls, Rules.IFBodyControls,
        IFContextMenu, IDisposable
    {
        #region Header Control
        /// <summary>
        /// Empty by default; a subclass that holds resources overrides this.
        /// </summary>
        public virtual void Dispose()
        {

        }
        /// <summary>
        /// The H methods receive events from header controls, along with the column's properties,
        /// the bound row object and the whole screen configuration.
        /// </summary>
        public virtual int HButtonProcess(object sender, FMstColumnPropertiesData columnData, Object rowData, FMstFeaturesData configData)
        {
            return 0;
        }
        public virtual int HCheckBoxProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            return 0;
        }
        public virtual int HComboBoxLoadedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            return 0;
        }
        public virtual int HComboBoxSelectionChangedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            return 0;
        }
        public virtual int HDatePickerSelectedDateChanged(object sender, FMstColumnPropertiesData columnData, FMstFeaturesData configData)
        {
            return 0;
        }
        public virtual int HLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            return 0;
        }
        public virtual int HTextBoxPreviewKeyDown(object sender, FMstColumnPropertiesData columnData, object rowData, KeyEventArgs e, FMstFeaturesData configData)
        {
            return 0;
        }
      
        #endregion Header Control
        #region Body Controls
        /// <summary>
        /// The B methods are the body-grid counterparts of the H methods, with the same arguments.
        /// </summary>
        public virtual int BButtonProcess(object sender, FMstColumnPropertiesData columnData, Object rowData,FMstFeaturesData configData)
        {
            return 0;
        }
        public virtual int BCheckBoxProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            return 0;
        }
        /// <summary>
        /// The default accepts any edited row; errorMsg is set to empty because an out parameter
        /// must be assigned before the method returns.
        /// </summary>
        public virtual bool BCheckRowEditEndingData(MstBFD bfd, object rowData, out string errorMsg, FMstFeaturesData configData)
        {
            errorMsg = string.Empty;
            return true;
        }
        public virtual int BComboBoxLoadedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            return 0;
        }
        public virtual int BComboBoxSelectionChangedProcess(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            return 0;
        }
        /// <summary>
        /// Default returns null; an override can return an object built from the edited body tab.
        /// </summary>
        public virtual object BDataGridRowEditEnding(MstBFD bfd, FMstFeaturesData configData)
        {
            return null;
        }
        public virtual int BDatePickerSelectedDateChanged(object sender, FMstColumnPropertiesData columnData, FMstFeaturesData configData)
        {
            return 0;
        }
        public virtual int BLostKeyboardFocus(object sender, FMstColumnPropertiesData columnData, object rowData, FMstFeaturesData configData)
        {
            return 0;
        }
        /// <summary>
        /// Receives the column list, the row and the current cell text; the default returns null.
        /// </summary>
        public virtual object BModifyRowProcess(List<FMstColumnPropertiesData> colsList, object rowData, string currentCellValue, FMstFeaturesData configData)
        {
            return null;
        }
        public virtual int BTextBoxPreviewKeyDown(object sender, FMstColumnPropertiesData columnData, object rowData, KeyEventArgs e, FMstFeaturesData configData)
        {
            return 0;
        }
      
        #endregion Body Controls
      
        #region Custom Context Menu
        /// <summary>
        /// This is the IFContextMenu member; the CustomSettings menu items created in the helpers
        /// hold a reference to such a handler, and the default returns null.
        /// </summary>
        public virtual object MenuItemClick(object sender, object gridControl)
        {
            return null;
        }
        #endregion Custom Context Menu
        /// <summary>
        /// The default returns true for every row.
        /// </summary>
        public virtual bool RowDeleteValidations(object rowData)
        {
            return true;
        }
    }
}
