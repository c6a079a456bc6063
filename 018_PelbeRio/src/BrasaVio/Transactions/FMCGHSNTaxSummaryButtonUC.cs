/*
 * Shows a dialog with a tax summary grid grouped by HSN for one transaction row, and copies the
 * result back into that row when OK is pressed. The constructor builds the default columns from
 * the design struct and then applies the stored screen settings for the current user's role. It
 * then builds the grid, wraps it in a window and sets the window size. The constructor does not
 * show the window, so the caller must do that. On OK, the whole configuration is stored in the row
 * and its totals are carried forward.
 */
using CalroVio.Enums;
using ZenviRex.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Windows;

namespace BrasaVio.Transactions
{
    public class FMCGHSNTaxSummaryButtonUC :FusilBaseTrans,IFSubWindowConfig
    {
        private FusilTransDesigner _dh;
        public new FI_MessageLib.Default.CustomWindow cwin;

        private FTransDynamicData _rowData;

        public FMCGHSNTaxSummaryButtonUC(FTransDynamicData rowData)
        {
            _dh = new FusilTransDesigner(this);
            _rowData = rowData;
            FMCGHSNTaxSummaryButtonUCDesign d = new FMCGHSNTaxSummaryButtonUCDesign(this);
            _configData = d.GetDesignCols();
            // The stored settings for the TaxSummaryHSN tab and the logged-in user's role replace
            // the defaults that were built just before, so the order of these two steps matters.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.TaxSummaryHSN), LoginUserSession._userConfigRoleId, _configData);
            FI_TransDesigner.CustomControls.CustomGrid g = _dh.GetHeaderDesignProcess(_configData);
            cwin = new FI_MessageLib.Default.CustomWindow(g, "OK", "Close", "HSN Tax Summary", false);
            // The size is only defaulted after the grid is built. A saved height of 0 and width of
            // 900 gives a 550 × 900 window.
            _configData = SetWindowHeightWidth(_configData);

            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            cwin.OKClicked = true;
            // The row keeps a reference to this screen's configuration object under the
            // HsnTaxSummary key, and CarryForwordTotals then reads the block list of that same
            // configuration.
            _rowData.AssignKeyValue(FCols.HsnTaxSummary.ToString(), _configData);
            new FusilFormulaAndFunctionProcess().CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);
            cwin.Close();
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            // When the window loads, focus goes to the first control of the TaxSummaryHSN tab.
            new FControlsFocusHelper().ScreenOpenFirstControlGotFocus(_configData, FTabs.TaxSummaryHSN.ToString());
        }

        public void GetConfigData(object sender)
        {
            // When the sub-window settings are saved, this window closes and a new
            // FHSNTaxSummaryButtonUC is built with the same row.
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.TaxSummaryHSN, _configData, this))
            {
                cwin.Close();
                new FHSNTaxSummaryButtonUC(_rowData);
            }
        }

        /// <summary>
        /// Configure returns the plain design with no size defaults, while Restore below also fills
        /// in the default size.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new FMCGHSNTaxSummaryButtonUCDesign().GetDesignCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData = new FMCGHSNTaxSummaryButtonUCDesign().GetDesignCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }

        /// <summary>
        /// A zero height or width counts as unset and gets 550 or 800. Any value other than zero is
        /// kept.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 550;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 800;
            }
            return configdata;
        }
    }
}
