/*
 * Builds an ad hoc stock sub-window whose header holds product, attribute, quantity, rate and
 * barcode columns. The nested design struct supplies the default columns. The constructor then
 * applies the screen configuration for the session's role id under FOtherTabs.AdHocStock, renders
 * the header through the designer and sizes a CustomWindow, using 600 by 640 when a dimension is
 * zero. When a header control loses focus, body data is fetched and, for the product column, the
 * header calculations run again. Saving the sub-window configuration closes the window and
 * constructs a fresh instance, whose constructor reads the configuration again.
 */
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using FI_MessageLib.Default;
using System;
using System.Windows;
using System.Windows.Controls;
using CalveRel.Constants;

namespace WelroLor.Transactions
{
    #region Data Store
    public class CYRARELAdhocStockUC : FusilBaseTrans, IFSubWindowConfig
    {
        /// <summary>
        /// Designer bound to this transaction; it turns the final _configData into the header
        /// controls hosted by cwin.
        /// </summary>
        FusilTransDesigner _dh = null;
        public CustomWindow cwin;
        public FusilTransProcess _oth;
        public CYRARELAdhocStockUC()
        {
            _dh = new FusilTransDesigner(this);

            // Order matters: the default design is built first, the role configuration is applied
            // over it, and only then is the header rendered, so every change to _configData must
            // happen before GetHeaderDesignProcess.
            _configData = new CYRARELAdocStockDesign().GetCYRARELAdockStockCols();
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.AdHocStock), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            var cDTRRDHM = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(cDTRRDHM, "OK", "Close", "Adhoc Stock", false, this);
            // Sizing runs after the window exists and writes the defaults back into _configData,
            // so later reads of WindowHeight and WindowWidth see the fallback values.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
        }

        /// <summary>
        /// Fills only dimensions left at zero and returns the same object it was given; for
        /// example, height 0 and width 800 become 600 by 800, while any nonzero value is kept as
        /// configured.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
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
        /// Only controls whose address starts with H take part; every call, header or not, ends by
        /// returning the base class result.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                // Runs on every header focus loss, before the product check, so body data is
                // fetched even when a different header column was edited.
                _fdh.GetBFD(FTabs.BodyNonDG.ToString(), _configData);
                if (columnData.ColumnName == FCols.Product.ToString())
                {
                    // Header data is passed as both the source and the target of the calculation,
                    // together with FMData.
                    new CYRARELCalculationHelper().CYRARELHeaderCalculations(_configData._headerData, _configData._headerData, true, true, true, FMData);
                }
            }
            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        public void GetConfigData(object sender)
        {

            // Here the sub-window configuration is saved under FOtherTabs.AdHocStock, the same key
            // the constructor reads its layout from.
            var isSetConfig = new FConfigHelper().AssignSubWindowConfiguration(FOtherTabs.AdHocStock, _configData, (IFConfig)this);
            if (isSetConfig)
            {
                cwin.Close();
                // The new instance's constructor rebuilds design, role configuration and window
                // size from scratch; no state of this instance carries over.
                var CYRAREL = new CYRARELAdhocStockUC();
            }
        }

        /// <summary>
        /// Returns the default columns without the size fallback, unlike the restore handler below.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELAdocStockDesign().GetCYRARELAdockStockCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            var restoreData = new CYRARELAdocStockDesign().GetCYRARELAdockStockCols();
            restoreData = SetWindowHeightWidth(restoreData);
            return restoreData;
        }
        #region "Design"
        /// <summary>
        /// Stateless column factory; each call returns a new FTransFeaturesData, so callers can
        /// change the result without touching other copies.
        /// </summary>
        public struct CYRARELAdocStockDesign
        {
            public FTransFeaturesData GetCYRARELAdockStockCols()
            {
                FTransFeaturesData retObjSTStock = new FTransFeaturesData();
                retObjSTStock.DefaultVS = "Adhock Stock";
                #region Header
                HFD HeaderProductDetailsHFD = new HFD();
                HeaderProductDetailsHFD.GBName = "Product Details";
                HeaderProductDetailsHFD.address = FTabs.Header.ToString();
                HeaderProductDetailsHFD.RowDefinitions = 0;
                HeaderProductDetailsHFD.ColumnDefinitions = 0;
                // Pre-increment numbers the columns from 1: product is 1, RSP is 18, and barcodes
                // is 19, or 20 when the expiry column is added.
                int i = 0;
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FHeaderProduct(++i, HeaderProductDetailsHFD.address).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FIColour(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FISize(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FIBrand(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FICategory(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FISubCategory(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FIType(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FISubType(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FIFit(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FIFashion(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FIPattern(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FIPartNo(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FIStyleNo(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FIDesignNo(++i, HeaderProductDetailsHFD.address, false, false).colData);
                retObjSTStock.HeaderColsList.Add(new TellaDex.Helpers.FIQty(++i, HeaderProductDetailsHFD.address).colData);
                retObjSTStock.HeaderColsList.Add(new RGFPRateForAS(++i, HeaderProductDetailsHFD.address).colData);
                retObjSTStock.HeaderColsList.Add(new RGFMRP(++i, HeaderProductDetailsHFD.address, false).colData);
                retObjSTStock.HeaderColsList.Add(new RGFRSP(++i, HeaderProductDetailsHFD.address, false, true).colData);
                // The expiry column appears only when the session enables expiry dates.
                if (FI_SessionLib.Constants.LoginUserFeatures.EnableExpiryDate)
                {
                    retObjSTStock.HeaderColsList.Add(new CYRARELExpiryDate(++i, HeaderProductDetailsHFD.address, false).colData);
                }
                retObjSTStock.HeaderColsList.Add(new CYRARELBarcodes(++i, HeaderProductDetailsHFD.address, false, true).colData);
                // The group is registered after its columns; all of them share its Header address.
                retObjSTStock.HfdList.Add(HeaderProductDetailsHFD);
                #endregion
                return retObjSTStock;
            }
        }
        #endregion
    }
    #endregion
}
