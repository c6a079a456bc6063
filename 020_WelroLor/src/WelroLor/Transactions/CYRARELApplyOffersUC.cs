/*
 * Shows a small window listing the price offers for one barcode and copies the chosen offer back
 * into the caller's DataTable. The grid's columns come from CYRARELApplyOffersDesign, and the
 * role-based screen configuration is applied on top of them. When the window loads, a database
 * query fills the grid. Its first row is always a default offer: quantity 1, the item's rate as
 * the amount and zero discounts. The stored offers follow it. Pressing OK or Enter writes the
 * focused row's quantity and discount values into row 0 of the shared table, then closes the
 * window with OKClicked set.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Offer picker window. The DataTable passed in is shared with the caller and is changed in
    /// place when an offer is accepted.
    /// </summary>
    public class CYRARELApplyOffersUC : LandevelBaseTrans, IFSubWindowConfig
    {
        #region Declaration

        private LandevelTransDesigner _dh;
        public CustomWindow cwin;
        public LandevelTransProcess _oth;
        private FIDevExpHelper _dexph;
        private CustomGrid mainGrid;
        private DataTable _dt;
        private decimal _rate;
        private long _barcodeId;

        #endregion

        #region Constructor

        /// <summary>
        /// dt must have at least one row with an FBRate value that converts to decimal; otherwise
        /// this line throws before any window is built. The configuration is fully built before the
        /// grid and the window are created from it.
        /// </summary>
        public CYRARELApplyOffersUC(DataTable dt, long barcodeId)
        {
            _dt = dt;
            _barcodeId = barcodeId;
            _rate = Convert.ToDecimal(dt.Rows[0][FCols.FBRate.ToString()].ToString());
            _dh = new LandevelTransDesigner(this);
            _configData = new FTransFeaturesData(0);
            _configData = new CYRARELApplyOffersDesign().GetCYRARELDuplicateBarcodeCols(_configData);
            // Runs after the default design, so the role's saved settings can change the column
            // layout built one line earlier.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(CalroVio.Enums.FOtherTabs.FRGFApplyOffers), FI_SessionLib.Constants.LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(mainGrid, "OK", "Close", "Offers Window", false, this);
            // Sizing goes through SetWindowHeightWidth so a configuration that stores no size
            // still gives a usable window.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += Cwin_Loaded;
            cwin.PreviewKeyDown += _cwin_PreviewKeyDown;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
        }
        #endregion

        #region ukeys
        /// <summary>
        /// Enter takes the same path as the OK button, so it also needs a focused row to do
        /// anything.
        /// </summary>
        private void _cwin_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
                Cwin__ButtonOkClickEvent(sender, e);
        }

        #endregion

        #region Window Functions


        /// <summary>
        /// The grid is filled first and then row 0 is focused, which selects the default offer.
        /// Enter or OK right away therefore keeps quantity 1 with no discount.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            AssignTableToBody();
            BFD _bfd = _fdh.GetBFD(FTabs.OffersTab.ToString(), _configData);
            _dexph.AssignGridControlRowFocusByIndex(_bfd, 0);
        }

        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            BFD _bfd = new LandevelDesignerHelper().GetBFD(FTabs.OffersTab.ToString(), _configData);

            FTransDynamicData _model = _dexph.GetFocusedRow(_bfd);
            // With no focused row nothing is written and the window stays open.
            if(_model != null)
            {
                if (_dt != null)
                {
                    // The offer quantity goes into the FColclass column, not a column named
                    // OfferQty. Only row 0 of the table is updated.
                    _dt.Rows[0][FCols.FColclass.ToString()] = _model.GetDecimalTValue(CYRARELColNames.OfferQty.ToString());
                    _dt.Rows[0][CYRARELColNames.RSPDiscRate.ToString()] = _model.GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString());
                    _dt.Rows[0][CYRARELColNames.RSPDisc.ToString()] = _model.GetDecimalTValue(CYRARELColNames.RSPDisc.ToString());
                }
                cwin.OKClicked = true;
                cwin.Close();
            }
            
        }

        #endregion

        #region Validation Functions

        /// <summary>
        /// Passes only if at least one grid row has its FApply flag set. Otherwise it tells the
        /// user and returns false.
        /// </summary>
        private bool ValidationForQty()
        {
            BFD _bfd = _fdh.GetBFD(FTabs.OffersTab.ToString(), _configData);
            List<FTransDynamicData> _mlist = _dexph.GetBodyDataSource(_bfd).ToList().Where(x => x.GetBooleanTValue(FCols.FApply.ToString())).ToList();
            if (_mlist != null && _mlist.Count > 0)
                return true;
            else
            {
                new MSGHelper().MessageBox(MessageType.Information, "Please select atleast one row");
                return false;
            }
        }

        #endregion

        #region Data Functions

        private void AssignTableToBody()
        {
            // InvariantCulture keeps the decimal point fixed inside the SQL text, so a rate of
            // 12.5 becomes 12.5 and not 12,5. UNION ALL puts the constant default row before the
            // stored offers. For example, two stored offers for the barcode give three grid rows.
            string _strQ = string.Format(CultureInfo.InvariantCulture, "Select 1 as OfferQty, {0} as OfferAmount,0 as RSPDiscRate,0 as RSPDisc\r\n Union all \r\nselect Qty As OfferQty,Amount as OfferAmount,DiscRate as RSPDiscRate,Disc As RSPDisc From dbo.FI_Trans_FBOffers where BarcodeId = {1}",_rate,_barcodeId);
            DataTable _dtSearch = new GetDataBaseResultHelper().GetDataTableByQuery(_strQ);
            BFD _bfd = _fdh.GetBFD(FTabs.OffersTab.ToString(), _configData);
            for (int j = 0; j < _dtSearch.Rows.Count; j++)
            {
                // Each row starts from the grid's default column values. Three extra members are
                // added with value 0 so the grid has them even though the query does not return
                // them.
                FTransDynamicData _mods = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bfd)));
                _mods.AddMemberToDict(FCols.fcol18.ToString(), CalroVio.Enums.FDataTypes.Int.ToString(), 0);
                _mods.AddMemberToDict(FCols.ficol15.ToString(), CalroVio.Enums.FDataTypes.Bool.ToString(), 0);
                _mods.AddMemberToDict("BId", CalroVio.Enums.FDataTypes.Int.ToString(), 0);
                // Values are copied by column name, so the query aliases must match the grid's
                // column names.
                for (int ij = 0; ij < _dtSearch.Columns.Count; ij++)
                {
                    DataColumn dc = _dtSearch.Columns[ij];
                    _mods.AssignKeyValue(dc.ColumnName, _dtSearch.Rows[j][dc]);
                }
                _dexph.AddItemsToSource(_bfd, _mods);
            }
        }

        /// <summary>
        /// A value of zero means no size is configured. Only that case is replaced, by 350 high and
        /// 300 wide.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
                configdata.WindowHeight = 350;
            if (configdata.WindowWidth == 0)
                configdata.WindowWidth = 300;
            return configdata;
        }
        #endregion

        #region Interface rules
        public void GetConfigData(object sender)
        {

            FConfigHelper configHelper = new FConfigHelper();

            // When the sub-window configuration reports a change, the window is closed. A new
            // instance is then built from the same table and barcode so the new layout takes
            // effect.
            if (configHelper.AssignSubWindowConfiguration(FOtherTabs.FRGFApplyOffers, _configData, this) == true)
            {
                cwin.Close();
                new CYRARELApplyOffersUC(_dt, _barcodeId);
            }
        }
        #endregion

        #region Overrider Functions

        /// <summary>
        /// Both this and the restore handler pass the current configuration back through the design
        /// method. That method adds to its existing DesignList and BfdList.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new CYRARELApplyOffersDesign().GetCYRARELDuplicateBarcodeCols(_configData);
        }
        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            return new CYRARELApplyOffersDesign().GetCYRARELDuplicateBarcodeCols(_configData);
        }

        #endregion
    }

    public struct CYRARELApplyOffersDesign
    {
        #region Offers Bodycolums
        /// <summary>
        /// Adds one top row 100 units high and one grid definition. That grid's address is
        /// OffersTab, the key every GetBFD lookup in this window uses.
        /// </summary>
        internal FTransFeaturesData GetCYRARELDuplicateBarcodeCols(FTransFeaturesData configData)
        {
            #region top section 0
            configData.DesignList.Add(new TransConfigDesignData
            {
                Row = 0,
                RowHeight = 100,
            });
            #endregion
            #region bfd 0 
            BFD bfdheader = new BFD(1);
            bfdheader.TabName ="Offers";
            bfdheader.RequiredFooter = 0;
            bfdheader.SetDonotShowFilterRow(1);
            bfdheader.address = FTabs.OffersTab.ToString();
            // The pre-increment numbers the columns 1 to 4 in the order they are added.
            int i = 0;
            bfdheader.bodyColsList.Add(new CYRARELOfferQty(++i, bfdheader.address, isreadonly : false, IsHidden : false).colData);
            bfdheader.bodyColsList.Add(new CYRARELOfferAmount(++i, bfdheader.address, isreadonly : false, IsHidden : false).colData);
            // The discount columns are read-only, while the quantity and amount columns above them
            // are editable.
            bfdheader.bodyColsList.Add(new CYRARELOfferRSPDiscRate(++i, bfdheader.address, isreadonly : true, ishidden : false).colData);
            bfdheader.bodyColsList.Add(new CYRARELOfferRSPDisc(++i, bfdheader.address, isreadonly : true, ishidden : false).colData);          
            #endregion
            #region Table 
            configData.BfdList.Add(bfdheader);
            #endregion
            return configData;
        }
        #endregion
    }

}
