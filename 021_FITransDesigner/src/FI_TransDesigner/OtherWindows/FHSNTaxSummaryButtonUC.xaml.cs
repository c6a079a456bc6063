/*
 * Builds and runs the HSN tax summary sub-window for one transaction row. The constructor starts
 * from the default column design, overlays the configuration saved for the user's role, builds a
 * header grid from it and wraps it in a sized OK/Close window. The constructor does not show the
 * window, so the caller must call ShowDialog on cwin. Pressing OK stores the whole configuration
 * on the row under GSTSummaryData and carries the grid totals forward onto that row.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.OtherWindows
{
    public class FHSNTaxSummaryButtonUC : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer that turns _configData into controls; it is created with this window as its
        /// owner.
        /// </summary>
        private LandevelTransDesigner _dh;
        public CustomWindow cwin;
        /// <summary>
        /// Row that receives the summary configuration and the carried-forward totals when OK is
        /// pressed.
        /// </summary>
        private FTransDynamicData _rowData;

        public FHSNTaxSummaryButtonUC(FTransDynamicData rowData)
        {
            _dh = new LandevelTransDesigner(this);
            _rowData = rowData;

            FHSNTaxSummaryButtonUCDesign hsnTaxSummaryButtonUCDesign = new FHSNTaxSummaryButtonUCDesign(this);
            // Passing this means the design holds the window as its context-menu source when it
            // can serve as one.
            _configData = hsnTaxSummaryButtonUCDesign.GetDesignCols();

            FApplyScreenConfigHelper applyScreenConfigHelper = new FApplyScreenConfigHelper();
            // Role-specific settings are applied on top of the defaults, so saved sizes or column
            // changes override GetDesignCols.
            _configData = applyScreenConfigHelper.ApplyConfiguration(Convert.ToInt32(FOtherTabs.HSNTaxSumButtonUC), LoginUserSession._userConfigRoleId, _configData);

            CustomGrid mainGrid = _dh.GetHeaderDesignProcess(_configData);

            cwin = new CustomWindow(mainGrid, "OK", "Close", "HSN Tax Summary", false);

            //fixed height - don't change
            _configData = SetWindowHeightWidth(_configData);

            // A height or width of zero counts as unset and becomes 550 by 800, so a saved nonzero
            // size is kept.
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;

            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            // OKClicked is set before Close so callers can tell OK apart from Close once
            // ShowDialog returns.
            cwin.OKClicked = true;

            _rowData.AssignKeyValue(FCols.GSTSummaryData.ToString(), _configData);
                                    
            LandevelFormulaAndFunctionProcess landevelFormula = new LandevelFormulaAndFunctionProcess();
            // Totals are taken from every BFD in the configuration and written into _rowData.
            landevelFormula.CarryForwordTotals(_configData.BfdList.ToArray(), _rowData);            

            cwin.Close();
        }

        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            FControlsFocusHelper fControlsFocusHelper = new FControlsFocusHelper();
            
            // Focus goes to the first control of the block whose address is GST, the address
            // GetDesignCols gives its only BFD.
            fControlsFocusHelper.ScreenOpenFirstControlGotFocus(_configData, FTabs.GST.ToString());
        }
        public void GetConfigData(object sender)
        {
            FConfigHelper fConfigHelper = new FConfigHelper();

            // The window is rebuilt only when the helper reports that a configuration was
            // assigned.
            bool flag = fConfigHelper.AssignSubWindowConfiguration(FOtherTabs.HSNTaxSumButtonUC, _configData, this);

            if (flag)
            {
                cwin.Close();
                // A fresh instance applies the new configuration from scratch, and it must be
                // shown here because the constructor never shows it.
                new FHSNTaxSummaryButtonUC(_rowData).cwin.ShowDialog();
            }
        }

        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Built without a context menu, so these are the plain defaults with no role settings
            // and no size applied.
            FHSNTaxSummaryButtonUCDesign hsnTaxSummaryButtonUCDesign = new FHSNTaxSummaryButtonUCDesign();

            return hsnTaxSummaryButtonUCDesign.GetDesignCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData;
            FHSNTaxSummaryButtonUCDesign hsnTaxSummaryButtonUCDesign = new FHSNTaxSummaryButtonUCDesign();

            configData = hsnTaxSummaryButtonUCDesign.GetDesignCols();

            // Unlike GetTransConfigBtnClick, the restored defaults also get the 550 by 800 window
            // size.
            configData = SetWindowHeightWidth(configData);

            return configData;
        }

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

    /// <summary>
    /// Supplies the default layout of the HSN tax summary window.
    /// </summary>
    public struct FHSNTaxSummaryButtonUCDesign
    {
        private IFContextMenu _iContextMenu;
        public FHSNTaxSummaryButtonUCDesign(object? iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetDesignCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);

            // Two layout rows with heights 30 and 70.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 70 });              

            BFD bfd = new BFD(1);

            bfd.TabName = "HSN Tax Summary";
            bfd.RequiredFooter = 1;
            bfd.address = FTabs.GST.ToString();
            bfd.RowDefinitions = 1;
            bfd.ColSpan = 2;
            int order = 0;

            // Pre-increment numbers the eleven columns 1 to 11 in the order they are added.
            bfd.bodyColsList.Add(new AccTaxSumHSN(++order, bfd.address).colData);
            bfd.bodyColsList.Add(new AccTaxSumBaseUnit(++order, bfd.address).colData);
            bfd.bodyColsList.Add(new AccTaxSumQty(++order, bfd.address).colData);
            bfd.bodyColsList.Add(new FINet(++order, bfd.address).colData);
            bfd.bodyColsList.Add(new AccTaxSumAV(++order, bfd.address).colData);
            bfd.bodyColsList.Add(new AccTaxSumIGSTRate(++order, bfd.address).colData);
            bfd.bodyColsList.Add(new AccTaxSumIGST(++order, bfd.address).colData);
            bfd.bodyColsList.Add(new AccTaxSumSGSTRate(++order, bfd.address).colData);
            bfd.bodyColsList.Add(new AccTaxSumSGST(++order, bfd.address).colData);
            bfd.bodyColsList.Add(new AccTaxSumCGSTRate(++order, bfd.address).colData);
            bfd.bodyColsList.Add(new AccTaxSumCGST(++order, bfd.address).colData);

            configData.BfdList.Add(bfd);

            return configData;
        }
    }
}
