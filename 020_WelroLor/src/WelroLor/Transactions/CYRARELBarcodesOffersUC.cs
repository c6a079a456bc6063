/*
 * Shows a modal dialog for editing the quantity and amount offers of a single barcode. The
 * constructor builds the column layout, applies the user's role-based screen configuration, sizes
 * the window and opens it. On load, the barcode's rate row fills the header fields and any saved
 * offers fill the body grid. The header Add button checks the price, quantity, amount and
 * duplicates, then appends a computed discount row. The Update button replaces every saved offer
 * for that barcode and BId in one batch, and the dialog closes only when the database call returns
 * an empty result.
 */
using FI_MessageLib.Default;
using CalveRel.Constants;
using WelroLor;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows;
using FI_MessageLib.Helper;
using System.Linq;
using FI_TransDesigner.Rules;
using FI_SessionLib.Constants;
using CalroVio.Enums;
using FI_TransDesigner.CustomControls;
using WelroLor.Transactions;
using TellaDex.Helpers;
using BelveLin.Helpers;

namespace WelroLor.Transactions
{
    /// <summary>
    /// Its own column layout comes from the nested BarcodesOffersColsDesign. The shared
    /// `_configData`, `_fdh` and the virtual button, focus and menu hooks are overridden here.
    /// </summary>
    public class CYRARELBarcodesOffersUC : LandevelBaseTrans, IFSubWindowConfig
    {
        LandevelTransDesigner _dh;
        public CustomWindow cwin;
        CustomGrid mainGrid;
        /// <summary>
        /// Row from the calling screen; only its BarcodeId column is read, when the window loads.
        /// </summary>
        DataRow _rowData;
        PrepareQueryHelper _pqh;
        private MSGHelper _msgh;
        private FIDevExpHelper _dexph;
        
        /// <summary>
        /// Everything runs inside the constructor. ShowDialog blocks, so `new
        /// CYRARELBarcodesOffersUC(row)` does not return until the dialog closes. The event
        /// handlers must be attached before that call, or they would never fire.
        /// </summary>
        public CYRARELBarcodesOffersUC(DataRow rowData)
        {
            _rowData = rowData;
            _dh = new LandevelTransDesigner(this);
            mainGrid = new CustomGrid();
           
            _configData = new BarcodesOffersColsDesign(this).GetBarcodesOffersCols();
            // Overlays the role-specific saved configuration on the default layout, so the grid
            // built next reflects the user's customisations.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(FOtherTabs.BarcodesOffers), LoginUserSession._userConfigRoleId, _configData);
            mainGrid = _dh.GetHeaderDesignProcess(_configData);
            cwin = new CustomWindow(mainGrid, "Update", "Close", "Barcode Offers", false,this);
            // Sizing happens after the saved configuration is applied, so a stored size of zero
            // still falls back to the defaults.
            _configData = SetWindowHeightWidth(_configData);
            cwin.Height = _configData.WindowHeight;
            cwin.Width = _configData.WindowWidth;
            cwin.Loaded += Cwin_Loaded;
            cwin._ButtonOkClickEvent += Cwin__ButtonOkClickEvent;
            cwin.ShowDialog();
        }

        #region Events
        /// <summary>
        /// Header loading must come before the offers load. AssignbarcodeDiscRatesToWindow filters
        /// by the BId that GetBodyDataSource writes into the header data.
        /// </summary>
        private void Cwin_Loaded(object sender, RoutedEventArgs e)
        {
            var barcodeId = Convert.ToInt64(_rowData[FCols.BarcodeId.ToString()]);
            GetBodyDataSource(barcodeId.ToString());
            AssignbarcodeDiscRatesToWindow(barcodeId.ToString());
            new FControlsFocusHelper()
                       .ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
        }

        /// <summary>
        /// Fills in 400 high by 560 wide only where a dimension is zero. It changes the object it
        /// is given and returns that same object.
        /// </summary>
        private FTransFeaturesData SetWindowHeightWidth(FTransFeaturesData configdata)
        {
            if (configdata.WindowHeight == 0)
            {
                configdata.WindowHeight = 400;
            }
            if (configdata.WindowWidth == 0)
            {
                configdata.WindowWidth = 560;
            }
            return configdata;
        }

        /// <summary>
        /// Despite its name, this writes to the header data, not the body. It copies every column
        /// of the first matching FBRates row into `_headerData` under the column's name. The
        /// aliases (Barcodes, BarcodeId, BId, RSP and so on) therefore have to match the header
        /// column names. If no row matches, the header stays unchanged.
        /// </summary>
        private void GetBodyDataSource(string barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                BFD _bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                var query = " select Top(1) b.Barcode as Barcodes,a.BarcodeId,BId,RSP, RSPDiscRate,RSPDisc " + Environment.NewLine
                                + " from dbo.FBRates a" + Environment.NewLine
                                + " join dbo.FBarcodeMst b on a.BarcodeId = b.BarcodeId where a.BarcodeId in (" + barcodeId + ")";
                var data = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (data != null && data.Rows.Count > 0)
                {
                    for (int i = 0; i < data.Columns.Count; i++)
                    {
                        _configData._headerData.AssignKeyValue(data.Columns[i].ColumnName, data.Rows[0][data.Columns[i]]);
                    }
                }
            }
        }


        /// <summary>
        /// Address prefixes tell the two areas apart: "H" marks a header control and "B" a body
        /// control. Only the header "Add" button has its own handling here. Every call, handled or
        /// not, still falls through to the base implementation.
        /// </summary>
        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD _bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
                #region Header Process
                switch (columnData.ColumnName)
                {
                    case "Add":
                        {
                            BarcodeRSPDiscFillProcess(_bfd);
                            break;
                        }
                }
                #endregion
            }
            else if (columnData != null && columnData.Address.StartsWith("B"))
            {
                #region Body Process
                switch (columnData.ColumnName)
                {
                    default:
                        {
                            break;
                        }
                }
                #endregion
            }

            return base.ButtonProcess(sender, columnData, rowData);
        }

        /// <summary>
        /// The header values are checked in this order. RSP must be positive. The offer quantity
        /// must be above one and the amount above zero. The pair must then pass the duplicate
        /// check. Only after all three does a row get added. For example, RSP 50, quantity 3 and
        /// amount 120 give a gross amount of 150, a discount of 30 and a rate of (30 / 150) * 100 =
        /// 20.
        /// </summary>
        private void BarcodeRSPDiscFillProcess(BFD bfd)
        {
            var RSP = _configData._headerData.GetDecimalTValue(FCols.RSP.ToString());
            var offerQty = _configData._headerData.GetDecimalTValue(CYRARELColNames.HOfferQty.ToString());
            var offerAmt = _configData._headerData.GetDecimalTValue(CYRARELColNames.HOfferAmount.ToString());
            if (RSP > 0)
            {
                if (offerQty > 1 && offerAmt > 0)
                {
                    if (ValidationForOfferRepete(offerQty, offerAmt))
                    {
                        var amount = offerQty * RSP;
                        var disc = amount - offerAmt;
                        var DiscRate = ((disc / amount) * 100);

                        // The new body row starts from the body's default dictionary, so columns
                        // not set below keep their default values.
                        FTransDynamicData _childSource = new FTransDynamicData( new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                        _childSource.AssignKeyValue(CYRARELColNames.OfferQty.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.HOfferQty.ToString()));
                        _childSource.AssignKeyValue(CYRARELColNames.OfferAmount.ToString(), _configData._headerData.GetDecimalTValue(CYRARELColNames.HOfferAmount.ToString()));
                        _childSource.AssignKeyValue(CYRARELColNames.RSPDiscRate.ToString(), DiscRate);
                        _childSource.AssignKeyValue(CYRARELColNames.RSPDisc.ToString(), disc);
                        _dexph.AddItemsToSource(bfd, _childSource);
                        // Resets the header inputs to zero after a successful add so the next
                        // offer can be entered. When validation fails, the entered values stay in
                        // place.
                        _configData._headerData.AssignKeyValue(CYRARELColNames.HOfferQty.ToString(), 0m);
                        _configData._headerData.AssignKeyValue(CYRARELColNames.HOfferAmount.ToString(), 0m);
                        new FControlsFocusHelper()
                       .ScreenOpenFirstControlGotFocus(_configData, FTabs.Header.ToString());
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Offer Qty should be greater then one. \nOffer Amount should be greater then zero.");
                    return;
                }
            }
            else
            {
                // The error message uses the configured caption of the RSP column when there is
                // one. Otherwise it falls back to the literal "RSP".
                string errormsg = "RSP";
                var col = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FCols.RSP.ToString())).FirstOrDefault();
                if (col != null && !string.IsNullOrEmpty(col.Caption))
                {
                    errormsg = col.Caption;
                }
                _msgh.MessageBox(MessageType.Error, errormsg + " should be greater then zero.");
            }
        }

        /// <summary>
        /// Rejects a match on either field, not just on both together. With an existing row of
        /// quantity 3 and amount 120, a new offer of quantity 4 and amount 120 is refused. Decimal
        /// Equals compares values, so 3 and 3.00 count as the same.
        /// </summary>
        private bool ValidationForOfferRepete(decimal hofferQty, decimal hofferAmount)
        {
            BFD _bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            List<FTransDynamicData> offerqtyEdit = _dexph.GetBodyDataSource(_bfd).ToList()
                .Where(x => x.GetDecimalTValue(CYRARELColNames.OfferQty.ToString()).Equals(hofferQty) || x.GetDecimalTValue(CYRARELColNames.OfferAmount.ToString()).Equals(hofferAmount)).ToList();
            if (offerqtyEdit != null && offerqtyEdit.Count > 0)
            {
                new MSGHelper().MessageBox(MessageType.Error, "Offer Qty or amount not allowed multiple times.");
                return false;
            }
            return true;
        }


        /// <summary>
        /// Has no behaviour of its own for either area; it always returns the base result.
        /// </summary>
        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null && columnData.Address.StartsWith("H"))
            {
                BFD _bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            }
            else if (columnData != null && columnData.Address.StartsWith("B"))
            {
            }

            return base.LostKeyboardFocus(sender, columnData, rowData);
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            return MenuItemClicksProcess(sender);
        }

        /// <summary>
        /// Only a CustomMenuItem whose Header equals "Delete" is acted on. That is the single body
        /// menu item created in BarcodesOffersColsDesign. Any other sender returns null.
        /// </summary>
        private FTransDynamicData MenuItemClicksProcess(object sender)
        {
            if (sender != null)
            {
                CustomMenuItem menu = sender as CustomMenuItem;
                if (menu != null && menu.Header.Equals("Delete"))
                {
                    return _dh.RowDeleteProcess(menu, _configData, this, false);
                }
            }
            return null;
        }

        /// <summary>
        /// Saving only happens when the configured header validation passes. Otherwise the window
        /// stays open with its current data.
        /// </summary>
        private void Cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (new LandevelTransValidationHelper().HeaderValidation(_configData, _configData._headerData))
            {
                BarcodeRatesUpdationProcessForOneRow();
            }
        }



        #endregion
        /// <summary>
        /// Each saved offer becomes one body row. The SQL aliases rename the table columns Qty,
        /// Amount, DiscRate and Disc to the body column names, so the generic copy loop below lands
        /// them in the right cells.
        /// </summary>
        private void AssignbarcodeDiscRatesToWindow(string barcodeId)
        {
            if (!string.IsNullOrEmpty(barcodeId))
            {
                BFD _bfd = new LandevelDesignerHelper().GetBFD(FTabs.Body.ToString(), _configData);
                // The BId value is read from header data that GetBodyDataSource filled. Calling
                // this method first would filter on whatever default BId the header holds.
                var query = " select  Qty As OfferQty,Amount as OfferAmount,DiscRate As RSPDiscRate,Disc As RSPDisc From dbo.FI_Trans_FBOffers Where BarcodeId in (" + barcodeId + ") and BId in (" + _configData._headerData.GetLongTValue(FCols.BId.ToString()) + ") ";
                var data = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (data != null && data.Rows.Count > 0)
                {
                    for (int j = 0; j < data.Rows.Count; j++)
                    {
                        FTransDynamicData _childSource = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(_bfd)));

                        for (int i = 0; i < data.Columns.Count; i++)
                        {
                            _childSource.AssignKeyValue(data.Columns[i].ColumnName, data.Rows[j][data.Columns[i]]);
                        }
                        _dexph.AddItemsToSource(_bfd, _childSource);
                    }
                }
            }
        }



        /// <summary>
        /// The edited body grid is treated as the full set of offers. Existing rows for this
        /// barcode and BId are deleted and the current rows are re-inserted, all in one batch
        /// string.
        /// </summary>
        private void BarcodeRatesUpdationProcessForOneRow()
        {
            long barcodeId = _configData._headerData.GetLongTValue(FCols.BarcodeId.ToString());
            long BId = _configData._headerData.GetLongTValue(FCols.BId.ToString());
            BFD _bfd = _fdh.GetBFD(FTabs.Body.ToString(), _configData);
            var _childSource = _dexph.GetBodyDataSource(_bfd).ToList();
            StringBuilder sb = new StringBuilder();

            if (_childSource != null && _childSource.Count > 0)
            {
                List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
                // The literal "Delete" menu text and this table name must stay in step with
                // AssignbarcodeDiscRatesToWindow, which reads the same table back.
                var deleteQuery = string.Format("Delete From dbo.FI_Trans_FBOffers where BarcodeId in ({0} ) and BId in ({1})", barcodeId, BId);
                for (int i = 0; i < _childSource.Count; i++)
                {
                    Dictionary<string, object> Vals = new Dictionary<string, object>();
                    decimal OfferQty = _childSource[i].GetDecimalTValue(CYRARELColNames.OfferQty.ToString());
                    decimal OfferAmt = _childSource[i].GetDecimalTValue(CYRARELColNames.OfferAmount.ToString());
                    decimal DiscRate = _childSource[i].GetDecimalTValue(CYRARELColNames.RSPDiscRate.ToString());
                    decimal Disc = _childSource[i].GetDecimalTValue(CYRARELColNames.RSPDisc.ToString());
                    Vals.Add("BarcodeId", barcodeId);
                    Vals.Add("BId", BId);
                    Vals.Add("Qty", OfferQty);
                    Vals.Add("Amount", OfferAmt);
                    Vals.Add("DiscRate", DiscRate);
                    Vals.Add("Disc", Disc);
                    // This is appended once per body row, so three offers put the same
                    // InsertEditedBarcodeMstQuery text into the batch three times.
                    sb.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barcodeId.ToString()));
                    list.Add(Vals);
                }
                // In the batch, the CYRARELTransHelper statements come first. The delete follows,
                // then one insert for all rows. The delete has to come before the insert, or the
                // new rows would be removed along with the old ones.
                sb.Append(deleteQuery);
                sb.AppendLine(_pqh.PrepareInsertQueryForCollection("FI_Trans_FBOffers", list));
                // The window closes only when GetResultFromDB returns null or empty. Any other
                // result leaves the dialog open, with no message raised here.
                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(sb.ToString())))
                {
                    _msgh.MessageBox(MessageType.Error, "Barcode Offers updated successfully.");
                    cwin.Close();
                    return;
                }
            }
            else
            {
                StringBuilder sb1 = new StringBuilder();
                var deleteQuery = string.Format("Delete From dbo.FI_Trans_FBOffers where BarcodeId in ({0} ) and BId in ({1})", barcodeId, BId);
                sb1.AppendLine(deleteQuery);
                sb1.AppendLine(new CYRARELTransHelper().InsertEditedBarcodeMstQuery(barcodeId.ToString()));
                if (string.IsNullOrEmpty(new GetDataBaseResultHelper().GetResultFromDB(sb1.ToString())))
                {
                    _msgh.MessageBox(MessageType.Error, "Barcode Offers updated successfully.");
                    cwin.Close();
                    return;
                }
            }
        }


        /// <summary>
        /// When the sub-window configuration is accepted, the dialog is closed and reopened with
        /// the same source row. The constructor then rebuilds the layout with the new settings. The
        /// new instance's constructor blocks until that dialog closes too.
        /// </summary>
        public void GetConfigData(object sender)
        {
            if (new FConfigHelper().AssignSubWindowConfiguration(Convert.ToInt32(FOtherTabs.BarcodesOffers), FOtherTabs.BarcodesOffers.ToString(), _configData, (IFConfig)this))
            {
                cwin.Close();
                new CYRARELBarcodesOffersUC(_rowData);
            }
        }
        /// <summary>
        /// Returns the built-in layout without the role overlay or the size defaults. The restore
        /// handler below does add the size defaults.
        /// </summary>
        public override FTransFeaturesData GetTransConfigBtnClick(object sender)
        {
            return new BarcodesOffersColsDesign(this).GetBarcodesOffersCols();
        }

        public override FTransFeaturesData GetTransConfigRestoreClick(object sender)
        {
            FTransFeaturesData configData = new BarcodesOffersColsDesign(this).GetBarcodesOffersCols();
            configData = SetWindowHeightWidth(configData);
            return configData;
        }
        #region IMP

        /// <summary>
        /// Builds the default layout: a header group and a body grid on two design rows, 60 and 40
        /// high. Header positions come from the running list count, 0 to 6. Body positions start at
        /// 1 through the pre-increment.
        /// </summary>
        public struct BarcodesOffersColsDesign
        {
            IFContextMenu _iContextMenu;
            public BarcodesOffersColsDesign(object iContextMenu)
            {
                // The `as` cast leaves `_iContextMenu` null when the object passed in does not
                // implement IFContextMenu. The Delete menu item is then created with that null.
                _iContextMenu = (iContextMenu as IFContextMenu);
            }
            public FTransFeaturesData GetBarcodesOffersCols()
            {
                FTransFeaturesData configData = new FTransFeaturesData(0);
                configData.DesignList.Add(new TransConfigDesignData()
                {
                    Row = 0,
                    RowHeight = 60
                });
                configData.DesignList.Add(new TransConfigDesignData()
                {
                    Row = 1,
                    RowHeight = 40
                });
                HFD _hfd = new HFD(0);
                _hfd.GBName = "Barcode Offers";
                _hfd.address = FTabs.Header.ToString();
                _hfd.RowDefinitions = 0;
                // The bool arguments differ between fields. Barcode, RSP and BarcodeId are created
                // with true, the two offer inputs with false. The column classes define what these
                // flags mean.
                configData.HeaderColsList.Add(new CYRARELBarcodes(configData.HeaderColsList.Count(), _hfd.address, true, false).colData);
                configData.HeaderColsList.Add(new RGFRSP(configData.HeaderColsList.Count(), _hfd.address, true, false).colData);
                configData.HeaderColsList.Add(new CYRARELBarcodeId(configData.HeaderColsList.Count(), _hfd.address, true).colData);
                configData.HeaderColsList.Add(new FIBId(configData.HeaderColsList.Count(), _hfd.address).colData);
                configData.HeaderColsList.Add(new CYRARELOfferHQty(configData.HeaderColsList.Count(), _hfd.address, false, false).colData);
                configData.HeaderColsList.Add(new CYRARELOfferHAmount(configData.HeaderColsList.Count(), _hfd.address, false, false).colData);
                configData.HeaderColsList.Add(new CYRARELOfferAdd(configData.HeaderColsList.Count(), _hfd.address).colData);

                configData.HfdList.Add(_hfd);

                BFD _bfd = new BFD(1);
                _bfd.TabName = "Barcode Offers";
                _bfd.address = FTabs.Body.ToString();
                _bfd.RowDefinitions = 1;
                // The menu item's address is set to the body address, which ties the Delete action
                // to body rows.
                CustomMenuItem _rdl = new CustomMenuItem(_iContextMenu, "Delete");
                _bfd._menuItemsList = new CustomMenuItem[1];
                _bfd._menuItemsList[0] = _rdl;
                _rdl.address = _bfd.address;
                var i = 0;
                _bfd.bodyColsList.Add(new CYRARELOfferQty(++i, _bfd.address, true, false).colData);
                _bfd.bodyColsList.Add(new CYRARELOfferAmount(++i, _bfd.address, true, false).colData);
                // The discount rate and discount columns get a second flag of true, unlike
                // quantity and amount. These are the values BarcodeRSPDiscFillProcess computes.
                _bfd.bodyColsList.Add(new CYRARELOfferRSPDiscRate(++i, _bfd.address, true, true).colData);
                _bfd.bodyColsList.Add(new CYRARELOfferRSPDisc(++i, _bfd.address, true, true).colData);
                configData.BfdList.Add(_bfd);

                return configData;
            }
            /// <summary>
            /// Builds a fixed text column, 350 wide and 50 high, named "Text" with a constant
            /// caption, at the given position and address.
            /// </summary>
            public TransColumnPropertiesData GetLabel(int position, string address)
            {
                return new TransColumnPropertiesData
                {
                    ColumnName = "Text",
                    Caption = "Attributes updation access on the given Source of Report.",
                    DataType = FDataTypes.Stype.ToString()
                    ,
                    Position = position,
                    Address = address,
                    Width = 350,
                    Height = 50
                };
            }
        }

        #endregion
    }


}
