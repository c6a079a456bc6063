/*
 * Builds the Adhoc Stock entry window. The constructor takes the coded default header layout from
 * the nested ERPAdocStockDesign, applies the current user role's saved screen configuration on top
 * of it, turns the result into a WPF grid through the designer, and hosts that grid in a
 * CustomWindow sized from the configuration. When a header field loses focus, the shared
 * _configData is passed to GetBFD for tab IF16, and leaving the product field also reruns the ERP
 * header calculations. When a sub-window configuration is assigned successfully, the window is
 * closed and a fresh instance is built; the configure and restore handlers return the default
 * layout.
 */
using CalveRel.Constants;
using CalroVio.Enums;
using TellaDex.Helpers;
using GarbeVik.Reports;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Windows;
using System.Windows.Controls;
using FI_MessageLib.Default;

namespace BelveRel.ERPTransactions
{
    public class ERPAdhocStockUC : LandevelBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer bound to this control; the constructor uses it once to build the header grid
        /// from _configData.
        /// </summary>
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        public LandevelTransProcess _oth;
        public ERPAdhocStockUC()
        {
            _dh = new LandevelTransDesigner(this);
            // The coded default layout is the base that the role's saved configuration is applied
            // onto in the next statement.
            _configData = new ERPAdocStockDesign().GetERPAdockStockCols();

            //Applying user configurations
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration
                ((int)FOtherTabs.ERPAdhocStockHeader, FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);

            // The grid is built only after the user configuration has been applied, so configured
            // column changes appear in the layout.
            Grid mainGrid = _dh.GetHeaderDesignProcess(_configData);
            #region Message Window

            // The window takes mainGrid as its content and receives this control as its last
            // argument.
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Adhoc Stock",false,this);

            // Defaults are filled in for any dimension left at zero before the window is sized.
            // For example, a saved width of 800 with no height gives a window 600 high and 800
            // wide.
            _configData = SetWindowHeightWidth(_configData);
            {
                cwin.Height = _configData.WindowHeight;
                cwin.Width = _configData.WindowWidth;
            }

            #endregion
        }

        /// <summary>
        /// Replaces a zero WindowHeight with 600 and a zero WindowWidth with 640, and returns the
        /// adjusted data. Non-zero values, including negative ones, pass through unchanged.
        /// </summary>
        FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            //For width and height if not mentioned set the below as default
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 600;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 640;
            }

            return configdata;
        }

        /// <summary>
        /// Only header columns, whose Address begins with H, trigger the extra work. A null column
        /// goes straight to the base handling, and the base result is returned in every case.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if(columnData!=null)
            {
                if(columnData.Address.StartsWith("H"))
                {
                    // This runs for every header field, not only HProduct, and it runs before the
                    // calculation step below.
                    _fdh.GetBFD(FTabs.TabIF16.ToString(), _configData);

                    if(columnData.ColumnName == "HProduct")
                    {
                        // Reached only when leaving the HProduct field; the header data is passed
                        // as both arguments with all three flags set to true.
                        new ERPCalculationHelper().ERPHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true);
                    }
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        #region IFSubWindowConfig
        /// <summary>
        /// Reached through IFSubWindowConfig. When AssignSubWindowConfiguration returns true, the
        /// current window closes and a new instance is constructed, which reapplies the stored
        /// configuration and lays out the grid again. When it returns false, nothing changes.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.ERPAdhocStock, _configData, this))
            {
                cwin.Close();
                // The new instance is not stored anywhere here; its constructor performs the whole
                // setup.
                new ERPAdhocStockUC();
            }
        }
        #endregion

        #region ITransactionWindow

        //Implementing configurations events
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            // Returns the coded default layout without the window-size defaults, unlike the
            // restore handler below.
            return new ERPAdocStockDesign().GetERPAdockStockCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            //Getting default data
            FTransFeaturesData configData = new ERPAdocStockDesign().GetERPAdockStockCols();

            // Restore fills in the 600 by 640 defaults for any size the default layout leaves at
            // zero.
            configData = SetWindowHeightWidth(configData);

            return configData;
        }
        #endregion //ITransactionWindow

        /// <summary>
        /// Coded default for the Adhoc Stock header: one group addressed H0 containing fifteen
        /// fields in a fixed order.
        /// </summary>
        public struct ERPAdocStockDesign
        {
            public FTransFeaturesData GetERPAdockStockCols()
            {
                FTransFeaturesData configData = new FTransFeaturesData(0);
                configData.DefaultVS = "Adhock Stock";

                HFD _hfd = new HFD(0);
                _hfd.GBName = "Product Details";
                _hfd.address = FTabs.H0.ToString();
                _hfd.RowDefinitions = 0;
                _hfd.ColumnDefinitions = 0;

                // The pre-increment numbers the fields 1 to 15 in the order they are added, so
                // inserting a field shifts the positions of every field after it.
                int position = 0;
                configData.HeaderColsList.Add((new FHeaderProduct(++position, _hfd.address)).colData);
                configData.HeaderColsList.Add((new FIColour(++position, _hfd.address, false, false)).colData);
                configData.HeaderColsList.Add((new FISize(++position, _hfd.address, false, false)).colData);
                configData.HeaderColsList.Add((new FIBrand(++position, _hfd.address, false, false)).colData);
                configData.HeaderColsList.Add((new FICategory(++position, _hfd.address, false, false)).colData);
                configData.HeaderColsList.Add((new FISubCategory(++position, _hfd.address, false, false)).colData);
                configData.HeaderColsList.Add((new FIType(++position, _hfd.address, false, false)).colData);
                configData.HeaderColsList.Add((new FIPartNo(++position, _hfd.address, false, false)).colData);
                configData.HeaderColsList.Add((new FIStyleNo(++position, _hfd.address, false, false)).colData);
                configData.HeaderColsList.Add((new FIDesignNo(++position, _hfd.address, false, false)).colData);
                configData.HeaderColsList.Add((new FIQty(++position, _hfd.address)).colData);
                configData.HeaderColsList.Add((new ERPPRateForAS(++position, _hfd.address)).colData);
                configData.HeaderColsList.Add((new ERPMRP(++position, _hfd.address,false)).colData);
                configData.HeaderColsList.Add((new ERPRSP(++position, _hfd.address,false)).colData);
                configData.HeaderColsList.Add((new ERPBarcodes(++position, _hfd.address,false,true)).colData);

                // The group is registered after its columns are listed, and every column carries
                // the same H0 address as this group.
                configData.HfdList.Add(_hfd);
                return configData;
            }
        }
    }
}
