using BranoVo;
using BranoVo.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.TransData;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The transaction screen shown in the main panel: reopening a screen by menu (through
    /// BranoVo's MainWindowPanelHelper), its voucher number box, and its buttons in import mode.
    /// Holds no state.
    /// </summary>
    public struct MainWinPanelHelper
    {
        /// <summary>
        /// Opens (again) the screen of the menu item, as a click on its menu entry does.
        /// </summary>
        public void AssignScreenToContentPanel(int menuItemId)
        {
            MainWindowPanelHelper panelHelper = new MainWindowPanelHelper();
            MainPanel mainPanel = panelHelper.GetMainWindow();
            if (mainPanel != null)
            {
                panelHelper.AssignScreenByGivenMenu(mainPanel, menuItemId);
            }
        }

        /// <summary>
        /// The voucher number box of the current transaction screen; null when the main panel
        /// shows no transaction screen (e.g. the touch panel).
        /// </summary>
        public TextBox VoucherSeriesDisplay()
        {
            FTransInterfaceDesign design = GetTransInterfaceDesign();
            return design != null ? design.txtVoucherNo : null;
        }

        /// <summary>
        /// After an import is designed, the screen saves through Import Save (which takes the
        /// place of Save, when saving is allowed) and offers Import Calculation; Save, Update and
        /// Update Print are hidden so that F1 runs only the import save.
        /// </summary>
        public void TransactionWindowVisibilityProcessInImport(LandevelMenuItemData fmData)
        {
            FTransInterfaceDesign design = GetTransInterfaceDesign();
            if (design == null)
            {
                return;
            }
            bool canSave = design.btnSave != null && design.btnSave.Visibility == Visibility.Visible;
            if (design.btnImportSave != null)
            {
                design.btnImportSave.Visibility = canSave ? Visibility.Visible : Visibility.Collapsed;
            }
            if (design.btnImportCalculation != null)
            {
                design.btnImportCalculation.Visibility = Visibility.Visible;
            }
            if (design.btnSave != null)
            {
                design.btnSave.Visibility = Visibility.Collapsed;
            }
            if (design.btnUpdate != null)
            {
                design.btnUpdate.Visibility = Visibility.Collapsed;
            }
            if (design.btnUpdatePrint != null)
            {
                design.btnUpdatePrint.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// True while the current screen is in import mode (Import Save shown).
        /// </summary>
        public bool ImportSaveButtonVisibilityCheck(LandevelMenuItemData fmData)
        {
            FTransInterfaceDesign design = GetTransInterfaceDesign();
            return design != null && design.btnImportSave != null && design.btnImportSave.Visibility == Visibility.Visible;
        }

        private FTransInterfaceDesign GetTransInterfaceDesign()
        {
            MainPanel mainPanel = new MainWindowPanelHelper().GetMainWindow();
            if (mainPanel != null && mainPanel.LayoutRoot.Children.Count > 0)
            {
                TellaDex.FTransWinUserControl transWindow = mainPanel.LayoutRoot.Children[0] as TellaDex.FTransWinUserControl;
                if (transWindow != null)
                {
                    return transWindow._FTransInterfaceDesign as FTransInterfaceDesign;
                }
            }
            return null;
        }
    }
}
