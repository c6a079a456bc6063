/*
 * Builds the screen layout for the PO transaction. GetSystemDefinedColumns fills a supplied
 * FTransFeaturesData with grid sizing, four header field groups and one product body grid.
 * Functionality then reads that body grid back out of the same object to declare pending-quantity
 * tracking, so it finds something only after a grid with the Body address has been added. Login
 * options, features, session mode and helper checks decide whether several columns appear, which
 * shifts the numbering of every column added after them. The context menu handed to the
 * constructor is attached to the body grid's row-deletion menu items.
 */
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Linq;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_SessionLib.Constants;
using System.Windows.Controls;

namespace SyvoDex.Transactions
{
    public class PODesign
    {
        #region Declarations
        /// <summary>
        /// Consulted by both header and body building; when its IntegrationTypeValidation returns
        /// true, extra header columns and trailing body columns come from this helper.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Context menu given to each CustomMenuItem on the body grid; it is null when the
        /// constructor argument is not an IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;
        #endregion Declarations

        #region Constructor
        /// <summary>
        /// The "as" cast yields null instead of throwing for any other type, and the menu items
        /// then receive that null.
        /// </summary>
        public PODesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        #endregion Constructor

        /// <summary>
        /// Mutates configData and returns the same instance. Every list here is appended to, so
        /// calling this twice on one object duplicates the design rows, header columns, header
        /// grids and body grid.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            #region Basic Definitions


            configData.DefaultVS = "PO";
            // Row heights 35 + 15 + 50 and column widths 70 + 30 each total 100.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

            #endregion Basic Definitions

            #region header definition

            HFD _headerGrid = new HFD(0);
            _headerGrid.GBName = "Header";
            _headerGrid.RowDefinitions = 0;
            _headerGrid.ColumnDefinitions = 0;
            _headerGrid.address = FTabs.Header.ToString();
            // Pre-increment numbers header columns from 1: Date 1, Time 2, Branch 3. The counter
            // is shared by all four header groups, so numbers keep rising through Header2, H1 and
            // H0 instead of restarting per group.
            int _hdcnt = 0;
            configData.HeaderColsList.Add(new FIDate(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FITime(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FIBranch(++_hdcnt, _headerGrid.address).colData);
            if(_zraHelp.IntegrationTypeValidation())
            {
                // The helper gets the header address and the current count, and its returned
                // columns are appended between Branch and Location.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(_headerGrid.address, _hdcnt));
            }
            configData.HeaderColsList.Add(new FILocation(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new AccStorageBin(++_hdcnt, _headerGrid.address).colData);
            // Account lookup is restricted to the Debtor group, passed as its integer value.
            configData.HeaderColsList.Add(new FIAccount(++_hdcnt, _headerGrid.address, false, Convert.ToInt32(MstTypeGroups.Debtor)).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd1(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FI_PartyAdd2(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FI_PartyMobile(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FI_PartyEmail(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FI_PartyGST(++_hdcnt, _headerGrid.address).colData);
            if (LoginUserOptions.EnableIntegratedInventory)
            {
                // Both branches use the same caption; only the account group differs,
                // NominalReceipts with integrated inventory and NominalDirectincomes without it.
                configData.HeaderColsList.Add(new FIContraAccount(++_hdcnt, _headerGrid.address, false, "Purchase A/C", Convert.ToInt32(MstTypeGroups.NominalReceipts)).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIContraAccount(++_hdcnt, _headerGrid.address, false, "Purchase A/C", Convert.ToInt32(MstTypeGroups.NominalDirectincomes)).colData);
            }
            configData.HeaderColsList.Add(new FIRoundoffAccount(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new AccPriceList(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(++_hdcnt, _headerGrid.address).colData);
            // The header HSN column passes true, while the body HSN column passes false.
            configData.HeaderColsList.Add(new FIProductHSN(++_hdcnt, _headerGrid.address,true).colData);
            configData.HeaderColsList.Add(new FIRemarks(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new AccERPGetProducts(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(++_hdcnt, _headerGrid.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(++_hdcnt, _headerGrid.address).colData);


            #endregion header definition

            #region header2 definition

            HFD _header2Grid = new HFD(0);
            _header2Grid.RowDefinitions = 0;
            _header2Grid.ColumnDefinitions = 1;
            _header2Grid.GBName = "Collection";
            _header2Grid.address = FTabs.Header2.ToString();
            // Numbering continues from the 24 numbered Header columns, so FIBVBfrRoundoff takes 25
            // and FIBillValue takes 28.
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(++_hdcnt, _header2Grid.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType(++_hdcnt, _header2Grid.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(++_hdcnt, _header2Grid.address).colData);
            configData.HeaderColsList.Add(new FIBillValue(++_hdcnt, _header2Grid.address).colData);

            #endregion header2 definition

            #region product definition

            HFD _prodHeaderGrid = new HFD(0);
            _prodHeaderGrid.GBName = "Products";
            _prodHeaderGrid.address = FTabs.H1.ToString();
            _prodHeaderGrid.RequiredValidation = false;
            _prodHeaderGrid.RowDefinitions = 1;

            _prodHeaderGrid.ColSpan = 2;
            // The optional alias column shifts the numbering of the product columns: with it
            // enabled, alias is 29 and AccProductCode 30; without it, AccProductCode is 29.
            if (LoginUserOptions.EnableProductAlias)
            {
                configData.HeaderColsList.Add(new AccProductAlias(++_hdcnt, _prodHeaderGrid.address).colData);
            }



            configData.HeaderColsList.Add(new AccProductCode(++_hdcnt, _prodHeaderGrid.address).colData);
            configData.HeaderColsList.Add(new AccHeaderProduct(++_hdcnt, _prodHeaderGrid.address).colData);
            // The multi-unit columns are split across two checks so that unit and conversion sit
            // before FHQty and quantity-in-base sits after it.
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHUnitId(++_hdcnt, _prodHeaderGrid.address).colData);
                configData.HeaderColsList.Add(new AccHHCF(++_hdcnt, _prodHeaderGrid.address).colData);
            }
            configData.HeaderColsList.Add(new FHQty(++_hdcnt, _prodHeaderGrid.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                configData.HeaderColsList.Add(new AccHHQtyInBase(++_hdcnt, _prodHeaderGrid.address).colData);
            }
            configData.HeaderColsList.Add(new FHeaderRate(++_hdcnt, _prodHeaderGrid.address).colData);
            configData.HeaderColsList.Add(new AccERPAdd(++_hdcnt, _prodHeaderGrid.address).colData);



            #endregion prod definition

            #region ENS

            // Unlike the other header grids, this one is given no GBName or row and column
            // definitions.
            HFD _dbConfigGrid = new HFD(0);
            _dbConfigGrid.address = FTabs.H0.ToString();
            configData.HeaderColsList.Add(new AccInclusive(++_hdcnt, _dbConfigGrid.address, false).colData);
            // The attachment column exists only when the session's DocumentStatus is true.
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FIDocumentAttachment(++_hdcnt, _dbConfigGrid.address).colData);

            }

            configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++_hdcnt, _dbConfigGrid.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(++_hdcnt, _dbConfigGrid.address).colData);
            configData.HeaderColsList.Add(new FI_PartyCreation(++_hdcnt, _dbConfigGrid.address).colData);
            // Equals is an exact, case-sensitive comparison, so any mode other than the literal
            // "Offline" adds the product-creation column.
            if (!LoginUserSession._dataBaseMode.Equals("Offline"))
            {
                configData.HeaderColsList.Add(new FI_ProductCreation(++_hdcnt, _dbConfigGrid.address).colData);
            }


            #endregion

            // Grids are added in the order H0, Header, Header2, H1, which differs from the order
            // they were built in; this list order is what consumers of HfdList see.
            configData.HfdList.Add(_dbConfigGrid);
            configData.HfdList.Add(_headerGrid);
            configData.HfdList.Add(_header2Grid);
            configData.HfdList.Add(_prodHeaderGrid);

            #region body definition
            BFD _bodyGrid = new BFD(1);
            _bodyGrid.TabName = "Products";
            _bodyGrid.RequiredFooter = 1;
            _bodyGrid.address = FTabs.Body.ToString();


            AccERPTransHelper _erphelp = new AccERPTransHelper();
            // ValidationForRowAdding is evaluated again at the product column, so the default row
            // and the editable product column both follow it.
            if (_erphelp.ValidationForRowAdding())
            {
                _bodyGrid.RequiredDefaultRow = 1;
            }

            // Both menu items carry the body address so their actions target this grid; only the
            // invalid-rows item gets an explicit Header, and Delete keeps whatever CustomMenuItem
            // sets.
            CustomMenuItem _deleteRow = new CustomMenuItem(_icontextMenu, "Delete");
            _deleteRow.address = _bodyGrid.address;

            CustomMenuItem _deleteInvalidRows = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
            _deleteInvalidRows.address = _bodyGrid.address;
            _deleteInvalidRows.Header = "Delete Invalid Rows";

            _bodyGrid._menuItemsList = new CustomMenuItem[] { _deleteRow, _deleteInvalidRows };

            _bodyGrid.RowDefinitions = 2;
            _bodyGrid.ColSpan = 2;
            // Each body column's index is the list count before it is added, so indexes are
            // zero-based and contiguous: Product 0 and BaseUnit 1, then UnitId 2, CF 3 and HSN 4
            // with multi-units, or HSN 2 without them.
            TransColumnPropertiesData _productData = new FIProduct(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData;
            if (_erphelp.ValidationForRowAdding())
            {
                // When row adding is allowed, the product cell becomes an editable search box
                // instead of the read-only column FIProduct defines.
                _productData.DataType = FDataTypes.SearchBoxEdit.ToString();
                _productData.IsReadOnly = false;
            }
            _bodyGrid.bodyColsList.Add(_productData);
            _bodyGrid.bodyColsList.Add(new FIBaseUnit(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                _bodyGrid.bodyColsList.Add(new AccBUnitId(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
                _bodyGrid.bodyColsList.Add(new AccBCF(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            }
            _bodyGrid.bodyColsList.Add(new FIProductHSN(_bodyGrid.bodyColsList.Count(), _bodyGrid.address,false).colData);
            _bodyGrid.bodyColsList.Add(new FPendingVNo(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FIQty(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            if (LoginUserFeatures.EnableMultiUnits)
            {
                _bodyGrid.bodyColsList.Add(new AccBQtyInBase(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            }
            _bodyGrid.bodyColsList.Add(new FIRate(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new AccGross(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FIMRP(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FIMRPAmount(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FIDiscRate(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FIDisc(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FIAddlDiscRate(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FIAddlDisc(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new AccGMD(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FIAV(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FICGSTRate(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new AccCGST(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FISGSTRate(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new AccSGST(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FIIGSTRate(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new AccIGST(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new AccNet(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            _bodyGrid.bodyColsList.Add(new FINarration(_bodyGrid.bodyColsList.Count(), _bodyGrid.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
               // The helper receives the list as built so far, ending at Narration, and its
               // returned columns are appended after it.
               _bodyGrid.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(_bodyGrid.address, _bodyGrid.bodyColsList));
            }
            #endregion body definition

            // This is the only body grid added, so Functionality finds exactly one Body grid per
            // call of this method.
            configData.BfdList.Add(_bodyGrid);

            return configData;
        }

        /// <summary>
        /// Declares pending-quantity tracking for the product grid. The result is empty when
        /// configData has no body grid at the Body address.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // The list stays empty when configData holds no grid at the Body address.
            List<ScreenLevelFunctionalityData> _list = new List<ScreenLevelFunctionalityData>();

            // ToArray never returns null, so only the count check decides, and matching is an
            // exact string comparison against the Body address.
            var _data = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
            if (_data != null && _data.Count() > 0)
            {
                // Only the first matching grid is used, and its address, equal to the Body
                // address, becomes the screen-level address.
                ScreenLevelFunctionalityData _sd = new ScreenLevelFunctionalityData(0);
                TransPendingsData _tpd = new TransPendingsData(0);

                // Pendings are keyed by branch, party and product, and measured in quantity
                // in base units. Later documents can then draw down ordered quantities whatever
                // unit was entered.
                _tpd.PendingBranch = FCols.BranchId.ToString();
                _tpd.PendingBase = FCols.AccountId.ToString();
                _tpd.PendingItem = FCols.ProductId.ToString();
                _tpd.PendingItemAddress = FTabs.Body.ToString();
                _tpd.PendingValue = AccERPColNames.QtyInBase.ToString();
                _tpd.PendingValueAddress = FTabs.Body.ToString();
                // The pending type is stored as the integer value of PendingType.PO.
                _tpd.PendingType = Convert.ToInt32(PendingType.PO);
                _sd.address = _data[0].address;
                _sd._screenLevelPendingsList.Add(_tpd);

                _list.Add(_sd);

            }

            return _list;
            
        }

    }
}
