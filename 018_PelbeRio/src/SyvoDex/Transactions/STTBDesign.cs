/*
 * Builds the configuration for a voucher screen whose default subtype is STB.
 * GetSystemDefinedColumns fills the passed FTransFeaturesData with layout rows and columns, four
 * header field groups and one product body grid, switching columns on or off by login features,
 * options and ZRA checks. Functionality then reads the finished BfdList and returns one entry
 * linking the Body grid to store-transfer pendings and stock ledger posting. It relies on
 * GetSystemDefinedColumns having run first; otherwise it returns an empty list. The context menu
 * given to the constructor is attached to the body grid's menu items.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace SyvoDex.Transactions
{
     public class STTBDesign
     {
          /// <summary>
          /// _zraHelp is shared for the integration-type checks, while the smart-invoice checks
          /// below each create their own ZRAHelper.
          /// </summary>
          private ZRAHelper _zraHelp = new ZRAHelper();
          IFContextMenu _icontextMenu;
          public STTBDesign(object obj)
          {
               // obj is cast with as, so any object not implementing IFContextMenu leaves
               // _icontextMenu null, and the body menu items are then built with null.
               _icontextMenu = obj as IFContextMenu;
          }

          /// <summary>
          /// Mutates and returns the same configData. Calling it twice appends a second set of
          /// design rows, columns and groups to its lists.
          /// </summary>
          public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
          {
               configData.DefaultVS = VchSubType.STB.ToString();
               configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 }); //User Defined Header
               configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 15 }); //Products Grid Header
               configData.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 50 }); //Products
               // There are two layout columns, 70 and 30 wide, and the Products header group and
               // body grid span both through ColSpan 2.
               configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
               configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });

               #region HFD

               var _1HFD = new HFD();
               _1HFD.GBName = "Header";
               _1HFD.RowDefinitions = 0;
               _1HFD.address = FTabs.H2.ToString();
               // index is one counter shared by all header groups, so header column numbers run on
               // across Header, Summary, Products and the H0 group without restarting.
               int index = 0;
               configData.HeaderColsList.Add(new FIDate(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new FITime(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new FIBranch(++index, _1HFD.address).colData);

               if (_zraHelp.IntegrationTypeValidation())
               {
                    // index is passed by value, so the columns returned here do not advance the
                    // local counter, and the next ++index continues from the value before this
                    // call.
                    configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(_1HFD.address, index));
               }

               configData.HeaderColsList.Add(new FILocation(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new AccStorageBin(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new AccERPToBranch(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new FIContraAccount(++index, _1HFD.address,true,"Sales A/C", (int)MstTypeGroups.SalesAccounts).colData);

               configData.HeaderColsList.Add(new FITaxClass(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new AccPriceList(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new FIVoucherType(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new FIExecutive(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new FIRefBillNo(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new FIRefBillDate(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new FIRemarks(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new FCopyVNo(++index, _1HFD.address).colData);

               configData.HeaderColsList.Add(new FCopyVNoFill(++index, _1HFD.address).colData);


               var _2HFD = new HFD();
               _2HFD.RowDefinitions = 0;
               _2HFD.ColumnDefinitions = 1;
               _2HFD.GBName = "Summary";
               _2HFD.address = FTabs.H3.ToString();

               configData.HeaderColsList.Add(new FIBVBfrRoundoff(++index, _2HFD.address).colData);

               configData.HeaderColsList.Add(new FIRoundoffType(++index, _2HFD.address).colData);

               configData.HeaderColsList.Add(new FIRoundoff(++index, _2HFD.address).colData);

               configData.HeaderColsList.Add(new FIBillValue(++index, _2HFD.address).colData);

               var _3HFD = new HFD();
               _3HFD.GBName = "Products";
               _3HFD.address = FTabs.H1.ToString();
               // RequiredValidation is turned off only for this group among the four.
               _3HFD.RequiredValidation = false;
               _3HFD.RowDefinitions = 1;
               _3HFD.ColSpan = 2;

               // Optional columns shift the numbers of every later header column. For example,
               // with product alias on, AccProductCode gets a number one higher than with it off.
               if (LoginUserOptions.EnableProductAlias)
               {
                    configData.HeaderColsList.Add(new AccProductAlias(++index, _3HFD.address).colData);
               }

               configData.HeaderColsList.Add(new AccProductCode(++index, _3HFD.address).colData);

               configData.HeaderColsList.Add(new AccHeaderProduct(++index, _3HFD.address).colData);

               if (LoginUserFeatures.EnableMultiUnits)
               {
                    configData.HeaderColsList.Add(new AccHHUnitId(++index, _3HFD.address).colData);

                    configData.HeaderColsList.Add(new AccHHCF(++index, _3HFD.address).colData);
               }

               configData.HeaderColsList.Add(new FHQty(++index, _3HFD.address).colData);

               // With multi units on, the product header order is AccHHUnitId, AccHHCF, FHQty and
               // then AccHHQtyInBase.
               if (LoginUserFeatures.EnableMultiUnits)
               {
                    configData.HeaderColsList.Add(new AccHHQtyInBase(++index, _3HFD.address).colData);
               }

               configData.HeaderColsList.Add(new FHeaderRate(++index, _3HFD.address).colData);

               configData.HeaderColsList.Add(new AccERPAdd(++index, _3HFD.address).colData);

               // _6HFD gets only an address, with no group name or row settings, and holds the
               // remaining header fields.
               var _6HFD = new HFD();
               _6HFD.address = FTabs.H0.ToString();

               configData.HeaderColsList.Add(new AccInclusive(++index, _6HFD.address).colData);
               if (LoginUserSession.DocumentStatus)
               {
                    configData.HeaderColsList.Add(new FIDocumentAttachment(++index, _6HFD.address).colData);
               }
               configData.HeaderColsList.Add(new AccERPDoNotAppendQty(++index, _6HFD.address).colData);

               configData.HeaderColsList.Add(new FIsEWaybill(++index, _6HFD.address).colData);
               configData.HeaderColsList.Add(new FEWaybillDetails(++index, _6HFD.address).colData);

               // The three smart-invoice fields are added together or not at all, as decided by a
               // fresh ZRAHelper check.
               if (new ZRAHelper().ZRASmartInvoiceValidation())
               {
                    configData.HeaderColsList.Add(new AccERPIsZRASmartInvoice(++index, _6HFD.address).colData);
                    configData.HeaderColsList.Add(new AccERPUploadDirectSmartInvoice(++index, _6HFD.address).colData);
                    configData.HeaderColsList.Add(new AccERPDisableSmartInvoicePrompt(++index, _6HFD.address).colData);
               }

               // Groups are registered in the order H0, H2, H3, H1, which differs from the order
               // in which they were built.
               configData.HfdList.Add(_6HFD);
               configData.HfdList.Add(_1HFD);
               configData.HfdList.Add(_2HFD);
               configData.HfdList.Add(_3HFD);
               #endregion HFD

               #region BFD

               var _5BFD = new BFD(1);
               _5BFD.TabName = "Products";

               _5BFD.RequiredFooter = 1;

               _5BFD.address = FTabs.Body.ToString();

               // ValidationForRowAdding is checked here and again for the product column, each
               // time on a new AccERPTransHelper. When it is true, the grid starts with a default
               // row and the product cell becomes an editable string.
               if (new AccERPTransHelper().ValidationForRowAdding())
               {
                    _5BFD.RequiredDefaultRow = 1;
               }
               _5BFD.ColSpan = 2;

               // Both menu items carry the body address; only the second gets its own header text.
               var _5BFD_deleteMenuitem = new CustomMenuItem(_icontextMenu, ButtonOperation.Delete.ToString());
               _5BFD_deleteMenuitem.address = _5BFD.address;
               var _5BFD_deleteInvalidRowsMenuitem = new CustomMenuItem(_icontextMenu, "DeleteInvalidRows");
               _5BFD_deleteInvalidRowsMenuitem.address = _5BFD.address;
               _5BFD_deleteInvalidRowsMenuitem.Header = "Delete Invalid Rows";

               _5BFD._menuItemsList = new CustomMenuItem[2];
               _5BFD._menuItemsList[0] = _5BFD_deleteMenuitem;
               _5BFD._menuItemsList[1] = _5BFD_deleteInvalidRowsMenuitem;

               _5BFD.RowDefinitions = 2;//For 2-Row Design

               // Each body column takes bodyColsList.Count() as its index, so its index always
               // equals its position in the list. For example, FIProductHSN gets index 2 with
               // multi units off and index 4 with multi units on.
               var _5BFD_ProductDatagrid = new FIProduct(_5BFD.bodyColsList.Count(), _5BFD.address).colData;
               if (new AccERPTransHelper().ValidationForRowAdding())
               {
                    _5BFD_ProductDatagrid.DataType = FDataTypes.String.ToString();
                    _5BFD_ProductDatagrid.IsReadOnly = false;
               }
               _5BFD.bodyColsList.Add(_5BFD_ProductDatagrid);//0

               _5BFD.bodyColsList.Add(new FIBaseUnit(_5BFD.bodyColsList.Count(), _5BFD.address).colData);//1

               if (LoginUserFeatures.EnableMultiUnits)
               {
                    _5BFD.bodyColsList.Add(new AccBUnitId(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

                    _5BFD.bodyColsList.Add(new AccBCF(_5BFD.bodyColsList.Count(), _5BFD.address).colData);
               }

               _5BFD.bodyColsList.Add(new FIProductHSN(_5BFD.bodyColsList.Count(), _5BFD.address, false).colData);

               _5BFD.bodyColsList.Add(new FPendingVNo(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FPendingQty(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FPendingBalanceQty(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FIQty(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               if (LoginUserFeatures.EnableMultiUnits)
               {
                    _5BFD.bodyColsList.Add(new AccBQtyInBase(_5BFD.bodyColsList.Count(), _5BFD.address).colData);
               }

               _5BFD.bodyColsList.Add(new AccERPNLC(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               // When smart invoicing is on, AccTaxRateCode sits just before FIRate, shifting
               // FIRate and every later column by one.
               if (new ZRAHelper().ZRASmartInvoiceValidation())
               {
                    _5BFD.bodyColsList.Add(new AccTaxRateCode(_5BFD.bodyColsList.Count(), _5BFD.address).colData);
               }

               _5BFD.bodyColsList.Add(new FIRate(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new AccGross(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FIMRP(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FIMRPAmount(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FIDiscRate(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FIDisc(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FIAddlDiscRate(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FIAddlDisc(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new AccGMD(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FIAV(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FICGSTRate(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new AccCGST(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FISGSTRate(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new AccSGST(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FIIGSTRate(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new AccIGST(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new AccNet(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               _5BFD.bodyColsList.Add(new FINarration(_5BFD.bodyColsList.Count(), _5BFD.address).colData);

               // AddZRAInCCColumns is handed the list itself, and its result is appended after
               // FINarration.
               if (_zraHelp.IntegrationTypeValidation())
               {
                    _5BFD.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(_5BFD.address, _5BFD.bodyColsList));
               }

               configData.BfdList.Add(_5BFD);

               return configData;

               #endregion BFD
          }

          /// <summary>
          /// Links the product grid to open store-transfer pendings and to stock ledger posting;
          /// returns an empty list when no Body grid exists.
          /// </summary>
          internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
          {
               // At most one entry is added below, so the returned list has zero or one element.
               List<ScreenLevelFunctionalityData> screenLevelFunctionalityDataList = new List<ScreenLevelFunctionalityData>();

               // The list stays empty exactly when no BFD has the Body address. When several
               // match, only the first is used.
               var productAddress = configData.BfdList.Where(x => x.address.Equals(FTabs.Body.ToString())).ToArray();
               if (productAddress != null && productAddress.Count() > 0)
               {
                    var _screenLevelpendingsData = new ScreenLevelFunctionalityData(0);

                    var pendingsData = new TransPendingsData(0);
                    // Pendings are matched by branch and transaction id, with the product name and
                    // batch id columns of the Body grid as item and value.
                    pendingsData.PendingBranch = FCols.BranchId.ToString();
                    pendingsData.PendingBase = FCols.TransId.ToString();
                    pendingsData.PendingItem = FCols.ProductName.ToString();
                    pendingsData.PendingItemAddress = FTabs.Body.ToString();
                    pendingsData.PendingValue = FCols.BatchId.ToString();
                    pendingsData.PendingValueAddress = FTabs.Body.ToString();
                    pendingsData.PendingType = (int)CalroVio.Enums.PendingType.StoreTransferPending;
                    // The destination branch is taken from the ToBranchId column.
                    pendingsData.PendingToBranch = AccERPColNames.ToBranchId.ToString();

                    _screenLevelpendingsData.address = productAddress[0].address;
                    _screenLevelpendingsData._screenLevelPendingsList.Add(pendingsData);

                    FTransStockLedgerData transStock = new FTransStockLedgerData(0);
                    // Key and OutputQty both take the value returned by GetTransactionQtyType for
                    // this configData, each through a new AccERPScreenConfigData.
                    transStock.Key = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                    transStock.BarcodeId = FCols.ProductName.ToString();
                    transStock.BarcodeIdTabName = FTabs.Body.ToString();
                    transStock.OutputQty = new AccERPScreenConfigData().GetTransactionQtyType(configData);
                    transStock.OutputQtyTabName = FTabs.Body.ToString();
                    // The bin comes from FStorageBinId with no tab name set, unlike barcode,
                    // quantity and rate, which name the Body tab.
                    transStock.BinId = FCols.FStorageBinId.ToString();
                    transStock.TabId = StockLedgerTabIds.StockDetails.ToString();
                    transStock.Rate = FCols.RATE.ToString();
                    transStock.RateTabName = FTabs.Body.ToString();
                    // Overwrites the address set above with the same Body value, since
                    // productAddress[0] was selected by Body.
                    _screenLevelpendingsData.address = FTabs.Body.ToString();
                    // One ScreenLevelFunctionalityData carries both the pending link and the stock
                    // ledger link for the Body grid.
                    _screenLevelpendingsData._screenLevelStockLedgerList.Add(transStock);

                    screenLevelFunctionalityDataList.Add(_screenLevelpendingsData);
               }

               return screenLevelFunctionalityDataList;
          }
     }
}
