/*
 * Builds the layout and column set for a transaction screen and the screen-level pending and
 * stock-ledger settings that go with it. GetSystemDefinedColumns fills a caller-supplied
 * FTransFeaturesData in place and returns that same instance. It adds grid sizes, header groups
 * with their columns, and one body grid with its columns and context menu. Functionality then
 * reads the body group that call added and builds the pending and stock-ledger entries keyed to
 * that group's address, so it gives useful output only when called after GetSystemDefinedColumns
 * has run on the same data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using FI_SessionLib.Constants;
using CalveRel.Constants;
using CalroVio;
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using PelbeRio.ShowRoom.SRHelper;
using FI_TransDesigner.Rules;
using TellaDex.Helpers;
using FI_TransDesigner.Helpers;


namespace PelbeRio.ShowRoom
{
    public class AutoSR_VDDesignUC
    {
        /// <summary>
        /// Context-menu target handed to every body-grid menu item. It is null when the constructor
        /// argument is not an IFContextMenu.
        /// </summary>
        IFContextMenu _icontextMenu;

        public AutoSR_VDDesignUC(object obj, LandevelMenuItemData fmData)
        {
            // The `as` cast yields null rather than throwing when obj has another type, and the
            // menu items are then built with a null target.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// To get all generic columns
        /// </summary>
        /// <param name="configData">Template Screen Structure</param>
        /// <retun>Returns the Template Screen Structure</retun>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData, int menuItemId)
        {
            // The method never creates a new FTransFeaturesData; it adds to configData's existing
            // lists, so calling it twice on the same object appends every row, column and group a
            // second time.
            configData.DefaultVS = "VA";

            // Three row heights (35, 15, 50) and two column widths (70, 30) are appended to the
            // screen's design list; entries with Row set leave Col at its default, and the
            // reverse.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 });

            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            // Main header group; the columns added below use its address to land in the "Header"
            // group.
            HFD HeaderFD = new HFD(0);
            HeaderFD.GBName = "Header";
            HeaderFD.RowDefinitions = 0;
            HeaderFD.ColumnDefinitions = 0; 
            HeaderFD.address = Enums.FTabs.HeaderTable.ToString();


            #region default column collection

            // seq is one shared counter for all header groups, so numbering does not restart per
            // group: date gets 1, branch 2, location 3, bin 4, account 5, contra account 6, and
            // the summary block continues from 21.
            int seq = 0;
            configData.HeaderColsList.Add(new AutoSR_Date(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BranchId(seq += 1, HeaderFD.address, true).colData);
            configData.HeaderColsList.Add(new AutoSR_LocationId(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new AutoSR_BinId(seq += 1, HeaderFD.address).colData);
            // The account column is built separately so its width and required flag can be
            // adjusted before it is added to the list.
            TransColumnPropertiesData AccountId = new FIAccount(seq += 1, HeaderFD.address, true, Convert.ToInt32(MstTypeGroups.Account)).colData;
            AccountId.Width = 410;
            // For the SSReversalSaleA menu item only, the account column becomes optional; every
            // other menu id keeps the setting FIAccount gave it.
            if(menuItemId.Equals(Convert.ToInt32(MenuItemId.SSReversalSaleA)))
            {
                AccountId.IsRequired = false;
            }
            configData.HeaderColsList.Add(AccountId);
            configData.HeaderColsList.Add(new FIContraAccount(seq += 1, HeaderFD.address, true, "Sales A/C", Convert.ToInt32(MstTypeGroups.Sales)).colData);
            #region GST Fields
            configData.HeaderColsList.Add(new FICGSTInAccount(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FICessInAccount(seq += 1, HeaderFD.address).colData);
            #endregion
            configData.HeaderColsList.Add(new FIRoundoffAccount(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FITaxClass(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new AutoSR_PriceListId(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType (seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FCopyVNo(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FCopyVNoFill(seq += 1, HeaderFD.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(seq += 1, HeaderFD.address).colData);
            #region Summary columns
            // Summary group placed at the H1 address; its four columns take the next seq values,
            // 21 to 24, after the header block's 20.
            HFD HeaderFD2 = new HFD(0);
            HeaderFD.RowDefinitions = 0;
            HeaderFD2.ColumnDefinitions = 1;
            HeaderFD2.GBName = "Summary";
            HeaderFD2.address = Enums.FTabs.H1.ToString();
            configData.HeaderColsList.Add(new FIBVBfrRoundoff(seq += 1, HeaderFD2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoffType (seq += 1, HeaderFD2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff  (seq += 1, HeaderFD2.address).colData);
            configData.HeaderColsList.Add(new FIBillValue (seq += 1, HeaderFD2.address).colData);
            #endregion
            #region Collection 
            // The Collection group is configured at the H2 address, but no columns are given that
            // address here and it is not added to HfdList below.
            HFD HeaderFD3 = new HFD(0);
            HeaderFD3.RowDefinitions = 0;
            HeaderFD3.ColumnDefinitions = 1;
            HeaderFD3.GBName = "Collection";
            HeaderFD3.address = Enums.FTabs.H2.ToString();
            #endregion 

            #region PartyDetails
            // Group at the H0 address for party, attachment and e-invoice related options; only
            // its address is set.
            HFD HeaderFD4 = new HFD(0);
            HeaderFD4.address = Enums.FTabs.H0.ToString();
            configData.HeaderColsList.Add(new FIPartyCreation(seq += 1, HeaderFD4.address).colData);
            // The attachment column depends on a session flag; when it is off, seq skips no
            // number, so every later column here shifts down by one (inclusive is 26 instead of
            // 27).
            if (LoginUserSession.DocumentStatus)
            {
                configData.HeaderColsList.Add(new FI_TransDesigner.Helpers.FIDocumentAttachment(seq += 1, HeaderFD4.address).colData);
            }
            configData.HeaderColsList.Add(new FIInclusive(seq += 1, HeaderFD4.address).colData);
            configData.HeaderColsList.Add(new FIsEInvoice(seq += 1, HeaderFD4.address).colData);
            configData.HeaderColsList.Add(new FIsEWaybill(seq += 1, HeaderFD4.address).colData);
            configData.HeaderColsList.Add(new FEWaybillDetails(seq += 1, HeaderFD4.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(seq += 1, HeaderFD4.address).colData);

            #endregion
            #endregion
            // The order added to HfdList is H0 group, Header, Summary, which is not the order in
            // which their columns were added.
            configData.HfdList.Add(HeaderFD4);
            configData.HfdList.Add(HeaderFD);
            configData.HfdList.Add(HeaderFD2);

            #region Body Columns

            // Single body grid at the Body address; Functionality later finds it by that address,
            // so changing it disconnects pendings and stock ledger.
            BFD AccHeaderFD = new BFD(1);
            AccHeaderFD.TabName = "Vehicle Models";
            AccHeaderFD.RequiredFooter = 1;
            AccHeaderFD.RequiredDefaultRow = 1;
            AccHeaderFD.address = Enums.FTabs.Body.ToString();

            ///Special Columns list for Contextmenu
            var DeleteItem = new CustomMenuItem(_icontextMenu,"Delete")
            {
                address = AccHeaderFD.address
            };
            // Without the explicit Header, the menu caption falls back to whatever CustomMenuItem
            // derives from its name argument.
            var DeleteInvalidItem = new CustomMenuItem(_icontextMenu,"DeleteInvalidRows")
            {
                address = AccHeaderFD.address,
                Header = "Delete Invalid Rows"
            };
            // The array size must match the number of items assigned; adding a menu item means
            // enlarging it.
            AccHeaderFD._menuItemsList = new CustomMenuItem[2];
            AccHeaderFD._menuItemsList[0] = DeleteItem;
            AccHeaderFD._menuItemsList[1] = DeleteInvalidItem;

            AccHeaderFD.RowDefinitions = 3;
            AccHeaderFD.ColSpan = 2;

            // Body columns use their own counter pseq starting at 1: vehicle model 1, color 2,
            // vehicle type 3, quantity 4, HSN 5, pending number 6, pending quantity 7.
            int pseq = 0;
            AccHeaderFD.bodyColsList.Add(new AutoSR_VehicleModelId (pseq += 1, AccHeaderFD.address, false).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_ColorId (pseq += 1, AccHeaderFD.address, false).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_VehicleTypeId(pseq += 1, AccHeaderFD.address,false,true).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_BQty (pseq += 1, AccHeaderFD.address, false).colData);
            AccHeaderFD.bodyColsList.Add(new FIProductHSN (pseq += 1, AccHeaderFD.address,true).colData);
            AccHeaderFD.bodyColsList.Add(new FPendingVNo (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new FPendingQty (pseq += 1, AccHeaderFD.address).colData);
            // These three columns take the list's current count as their sequence instead of pseq,
            // and pseq does not advance for them; the balance-quantity column below continues from
            // pseq at 8.
            AccHeaderFD.bodyColsList.Add(new FPendingVNoDate (AccHeaderFD.bodyColsList.Count(), AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new FPendingRefBillNo (AccHeaderFD.bodyColsList.Count(), AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new FPendingRefBillDate (AccHeaderFD.bodyColsList.Count(), AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new FPendingBalanceQty(pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_PChassisNo (pseq += 1, AccHeaderFD.address, false).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_Rate (pseq += 1, AccHeaderFD.address, false).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_Gross (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_DiscRate (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_Disc (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_GMD (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_Av(pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_CGSTRate(pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_CGST (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_SGSTRate(pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_SGST (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_IGSTRate(pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_IGST (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_CessRate(pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_Cess (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_Net (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_Narration (pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_ChassisNos(pseq += 1, AccHeaderFD.address).colData);
            AccHeaderFD.bodyColsList.Add(new AutoSR_EngineNos(pseq += 1, AccHeaderFD.address).colData);

            #endregion

            configData.BfdList.Add(AccHeaderFD);
            // The lambda sets LabelWidth to 100 on each header column; the final ToList forces the
            // lazy Select to run, and the list it returns is discarded. Body columns are not
            // touched here.
            configData.HeaderColsList.ToList().Select(x =>
            {
                x.LabelWidth = 100;
                return x;
            }).ToList();

  
            // The returned object is the configData argument itself, now filled.
            return configData;
        }

        /// <summary>
        /// To Process screen level logics and rules
        /// </summary>
        /// <param name="configData">Transaction designer data structure</param>
        /// <returns>List contains screen level logics and rules </returns>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            // Stays empty, and is returned empty, when configData has no body group at the Body
            // address.
            List<ScreenLevelFunctionalityData> _ScreenLevelFunctionalityList = new List<ScreenLevelFunctionalityData>();

            // ToArray never returns null, so only the count check matters; when several groups
            // share the Body address, the pending entry takes its address from the first one.
            var AccGroup = configData.BfdList.Where(x => x.address.Equals(Enums.FTabs.Body.ToString())).ToArray();
            if (AccGroup != null && AccGroup.Count() > 0)
            {
                #region Pendings

                // Pending setup: rows are matched per branch against voucher number, item identity
                // is the vehicle model column in the body grid, and the quantity column carries
                // the pending amount, using the multiple-quantity normal pending type.
                ScreenLevelFunctionalityData _Pendinglevel = new ScreenLevelFunctionalityData(0);

                //PENDINGS

                TransPendingsData _PLevel = new TransPendingsData(0);


                //Branch
                _PLevel.PendingBranch = Enums.FCols.BranchId.ToString();
                //Base Col
                _PLevel.PendingBase = Enums.FCols.VNo.ToString();
                //For which Items required pendings
                _PLevel.PendingItem = AutoSR_TransCols.VehicleModelId.ToString();
                //Transaxn Grid Type Accn
                _PLevel.PendingItemAddress = Enums.FTabs.Body.ToString();


                //Pendings for quantity
                _PLevel.PendingValue = AutoSR_TransCols.Qty.ToString();
                _PLevel.PendingValueAddress = Enums.FTabs.Body.ToString();
                _PLevel.PendingType = Convert.ToInt32(Enums.PendingType.Normal_MultipleQty);


                // The pending entry is tied to the found group's address, while the stock-ledger
                // entry below uses the Body address directly; both resolve to the same grid here.
                _Pendinglevel.address = AccGroup[0].address;
                _Pendinglevel._screenLevelPendingsList.Add(_PLevel);
                _ScreenLevelFunctionalityList.Add(_Pendinglevel);

                // Stock-ledger setup maps the grid's columns to ledger fields: bin from the header
                // bin column, vehicle model into the barcode slot, vehicle color into the rack
                // slot, quantity as both key and output quantity, and rate for valuation.
                ScreenLevelFunctionalityData _StockLedgerlevel = new ScreenLevelFunctionalityData(0);

                FTransStockLedgerData _SLLevel = new FTransStockLedgerData(0);
                _SLLevel.BinId = AutoSR_TransCols.BinId.ToString();
                _SLLevel.Key = AutoSR_TransCols.Qty.ToString();
                _SLLevel.BarcodeId = AutoSR_TransCols.VehicleModelId.ToString();
                _SLLevel.BarcodeIdTabName = Enums.FTabs.Body.ToString();
                _SLLevel.RackId = AutoSR_TransCols.VehicleColorId.ToString();
                _SLLevel.RackIdTabName = Enums.FTabs.Body.ToString();
                _SLLevel.OutputQty = AutoSR_TransCols.Qty.ToString();
                _SLLevel.OutputQtyTabName = Enums.FTabs.Body.ToString();
                _SLLevel.Rate = AutoSR_TransCols.Rate.ToString();
                _SLLevel.RateTabName = Enums.FTabs.Body.ToString();
                // Requests stock valuation postings in addition to quantity movement, using the
                // rate column mapped above.
                _SLLevel.RequiredStockValuationPostings = true;
                // TabId is set to the quantity column's name, the same value as Key and OutputQty.
                _SLLevel.TabId = AutoSR_TransCols.Qty.ToString();

                _StockLedgerlevel.address = Enums.FTabs.Body.ToString();
                _StockLedgerlevel._screenLevelStockLedgerList.Add(_SLLevel);

                _ScreenLevelFunctionalityList.Add(_StockLedgerlevel);
                #endregion

            }


            // Holds at most two entries, pendings first and stock ledger second, both added only
            // inside the body-group check.
            return _ScreenLevelFunctionalityList;
        }


    }

}
