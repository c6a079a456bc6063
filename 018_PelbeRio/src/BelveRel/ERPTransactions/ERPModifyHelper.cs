/*
 * Drives the editing of one sales or purchase transaction row through a modal ERPModifyRowWindow.
 * Each Process method stores the outer transaction config and creates the window. It subscribes
 * the matching OK handler, fills the window's body grid with the row's barcodes and their stock
 * status, then blocks on ShowDialog and returns the rowData it was given. When OK is clicked, the
 * handler checks the quantity against the body rows and copies the window's header values into the
 * row. It then rebuilds the barcode list and the comma-joined serial text, and recalculates the
 * outer B1 grid summary and bill values. modifyWin and _configdata are set by a Process call and
 * read by its OK handler, so one instance serves one edit at a time.
 */
using DevExpress.Xpo;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;

namespace BelveRel.ERPTransactions
{
    /// <summary>
    /// Keeps the open window and the outer config in fields, so they survive between a Process call
    /// and the OK handler that the window raises later. A new Process call replaces both.
    /// </summary>
    public class ERPModifyHelper
    {
        LandevelDesignerHelper _fdh = new LandevelDesignerHelper();
        FIDevExpHelper _dexph = new FIDevExpHelper();

        /// <summary>
        /// The outer transaction's config. The OK handlers use it to recalculate the main B1 grid.
        /// It is a different object reference from modifyWin._configData, which holds the window's
        /// own header and body.
        /// </summary>
        FTransFeaturesData _configdata;

        ERPModifyRowWindow modifyWin;

        MSGHelper _msgh = new MSGHelper();

        /// <summary>
        /// Loyalty card definitions are passed on to AssignCashCardValues, and only the sales OK
        /// handler uses them. Passing null to the sales Process call keeps the set stored by an
        /// earlier call.
        /// </summary>
        ObservableCollection<LoyalityCardsDefinationData> _loyalityCardsDefination = null;

        /// <summary>
        /// The window is modal, so the method returns only after the window closes, either through
        /// the OK handler calling Close or through a cancel. It returns the same rowData reference
        /// it received.
        /// </summary>
        public FTransDynamicData ProcessForSalesModifyRow(List<TransColumnPropertiesData> colsList,
                                 FTransDynamicData rowData, string currentCellValue,
                                  IFControls ifBaseControls, FTransFeaturesData configData, ObservableCollection<LoyalityCardsDefinationData> loyalityCardsDefination)
        {
            this._configdata = configData;
            // A null argument does not clear the cached definitions. The last non-null set stays
            // in use.
            if (loyalityCardsDefination != null)
            {
                _loyalityCardsDefination = loyalityCardsDefination;
            }


            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);


            // The B1 grid definition and the edit category from the outer config are given to the
            // window. The window exposes _configData and _rowData, which the handlers read back.
            modifyWin = new ERPModifyRowWindow(FOtherTabs.SalesModify, colsList, rowData, ifBaseControls, currentCellValue, bfd, configData._editTransDetails.EditCatogery);
            modifyWin._cwin._ButtonOkClickEvent += btnSaleOk_Click;
            // This has to run after the window is built, because AssignModifyWindowBodyDataSource
            // reads modifyWin._configData to find the window's body grid. The bin comes from the
            // outer header's BinId.
            AssignModifyWindowBodyDataSource(rowData, configData._headerData.GetCMDTValue(ERPTransCols.BinId.ToString()).Id);
            modifyWin._cwin.ShowDialog();

            return rowData;
        }

        /// <summary>
        /// Does nothing unless OKClicked is set. If validation fails, a message is shown, the
        /// window stays open and the row is left unchanged, so the user can correct the quantity
        /// and press OK again.
        /// </summary>
        private void btnSaleOk_Click(object sender, RoutedEventArgs e)
        {
            if (modifyWin != null && modifyWin._cwin.OKClicked)
            {
                if (SalesBarcodeCheckForEdit(modifyWin._configData, modifyWin._rowData))
                {
                    // Copies every header entry of the window into the row under the same key.
                    // This overwrites row values such as Qty with what was edited.
                    for (int i = 0; i < modifyWin._configData._headerData._MyDict.Count; i++)
                    {
                        var key = modifyWin._configData._headerData._MyDict.ElementAt(i);
                        var val = modifyWin._configData._headerData.GetValue(key.Key);
                        modifyWin._rowData.AssignKeyValue(key.Key, val.TValue);
                    }
                    // Adds an IsEdit member with integer value 1 to the row.
                    modifyWin._rowData.AddMemberToDict(FCols.IsEdit.ToString(), FDataTypes.Interger.ToString(), 1);

                    BFD modifyWinBFD = _fdh.GetBFD(FTabs.Body.ToString(), modifyWin._configData);
                    List<FTransDynamicData> modifyWinBodyDataSource = new FIDevExpHelper().GetBodyDataSource(modifyWinBFD).ToList();
                    List<CommonMstData> barCodeList = new List<CommonMstData>();
                    if (modifyWinBodyDataSource != null && modifyWinBodyDataSource.Count > 0)
                    {
                        for (int p = 0; p < modifyWinBodyDataSource.Count; p++)
                        {
                            FTransDynamicData barcodeRow = modifyWinBodyDataSource[p];
                            CommonMstData Cmdata = barcodeRow.GetCMDTValue(FCols.Barcode.ToString());
                            // The barcode's Tag is replaced with the row's Status text, for
                            // example "Available" or "Sold". This overwrites the stock quantity
                            // string that AssignModifyWindowBodyDataSource put in Tag when the
                            // window was loaded.
                            Cmdata.Tag = barcodeRow.GetStringTValue(FCols.Status.ToString());
                            barCodeList.Add(Cmdata);
                        }
                    }
                    modifyWin._rowData.AssignKeyValue(FCols.BarcodeList.ToString(), barCodeList);

                    // Joins barcode names with commas and no spaces. For example, names A1, A2 and
                    // A3 give "A1,A2,A3". An empty body gives an empty string.
                    string noOfSerial = string.Empty;
                    for (int m = 0; m < barCodeList.Count; m++)
                    {
                        if (string.IsNullOrEmpty(noOfSerial))
                        {
                            noOfSerial = barCodeList[m].Name;
                        }
                        else
                        {
                            noOfSerial = noOfSerial + "," + barCodeList[m].Name;
                        }
                    }
                    modifyWin._rowData.AssignKeyValue(FCols.NoOfSerial.ToString(), noOfSerial);

                    // Recalculation targets the outer config, not the window's config. The grid
                    // summary is refreshed first, then the value before round-off, then the bill
                    // value, then the cash and card values using the loyalty definitions.
                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configdata);
                    new FIDevExpHelper().UpdateBodySummaryData(bfd);

                    new ERPCalculationHelper().CalculateBVBfrRoundoff(bfd, _configdata);
                    new ERPCalculationHelper().CalculateBV(_configdata);
                    new ERPCalculationHelper().AssignCashCardValues(_configdata, _loyalityCardsDefination);
                    // The window is closed only after the row and the outer totals are updated,
                    // which lets the blocked ShowDialog in the Process method return.
                    modifyWin._cwin.Close();
                }
            }

        }
     

        /// <summary>
        /// Chooses the check by item id. Serial-number and splitable barcode items use the serial
        /// check, batch and than barcode items use the batch check, and every other item passes.
        /// </summary>
        private bool SalesBarcodeCheckForEdit(FTransFeaturesData modifyWinconfigData, FTransDynamicData rowData)
        {
            BFD windowBodyBFD = _fdh.GetBFD(FTabs.Body.ToString(), modifyWinconfigData);
            List< FTransDynamicData> windBodyDataSource = new FIDevExpHelper().GetBodyDataSource(windowBodyBFD).ToList();
            decimal itemQty = rowData.GetDecimalTValue(FCols.Qty.ToString());
            long itemId = rowData.GetLongTValue(FCols.ItemId.ToString());
            if (itemId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || itemId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
            {
                return SalesSerialNoBarcodeValidation(itemQty, modifyWinconfigData._headerData, windBodyDataSource);
            }
            else if (itemId.Equals((long)MstIdsEnum.BatchBarcodeProduct)  || itemId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                // For batch items the quantity comes from the Qty entry's TEditValue and not its
                // typed value. A null or unparsable value leaves EditQtyValue at 0.
                var editqty = rowData.GetValue(FCols.Qty.ToString());
                decimal EditQtyValue = 0;
                if (editqty.TEditValue != null)
                {
                    decimal.TryParse(editqty.TEditValue.ToString(), out EditQtyValue);
                }


                return SalesBatchBarcodeValidation(EditQtyValue, modifyWinconfigData._headerData, windBodyDataSource);
            }

            return true;
        }

        /// <summary>
        /// The window header Qty must equal the number of barcode rows in the body exactly. For
        /// example, with 3 body rows Qty 3 passes, while 2 or 4 shows the error and returns false.
        /// </summary>
        private bool SalesSerialNoBarcodeValidation(decimal beforeQty, FTransDynamicData winConfigData, List<FTransDynamicData> windBodyDataSource)
        {
            decimal EditQtyValue = winConfigData.GetDecimalTValue(FCols.Qty.ToString());
            decimal bodyDataCount = Convert.ToDecimal(windBodyDataSource.Count());
            if (EditQtyValue == bodyDataCount)
            {
                return true;
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Qty Should be equals to body data count");
                return false;
            }
        }
        /// <summary>
        /// Passes when the window Qty is positive and no larger than the absolute difference
        /// between the first body row's AvailQty and the row's edit quantity. For example, AvailQty
        /// 10 and edit quantity 4 give 6, so Qty 6 passes and 7 fails with "6.00". Only the first
        /// body row is read, and an empty body passes whenever Qty is above 0.
        /// </summary>
        private bool SalesBatchBarcodeValidation(decimal editQtyValue, FTransDynamicData windowHeaderData, List<FTransDynamicData> winBodyDataSource)
        {
            decimal savedQtyVal = windowHeaderData.GetDecimalTValue(FCols.Qty.ToString());
            if (savedQtyVal > 0)
            {
                if (winBodyDataSource.Count() > 0)
                {

                    decimal followingQty = Math.Abs(winBodyDataSource[0].GetDecimalTValue(FCols.AvailQty.ToString()) - editQtyValue);
                    if (followingQty >= savedQtyVal)
                    {
                        return true;
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Qty Should be less than or equals to " + followingQty.ToString("0.00"));

                    }
                }
                else
                {
                    return true;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to 1");

            }
            // Reached after either error message, so every failing path returns false once the
            // user has been told.
            return false;
        }
        /// <summary>
        /// For each barcode of the row, adds one body row to the window grid and sets its Status
        /// from the current stock table. The CommonMstData objects are changed in place as well,
        /// with Tag set to the quantity text and Code set to the status.
        /// </summary>
        private void AssignModifyWindowBodyDataSource(FTransDynamicData rowData, long binId)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), modifyWin._configData);
            List<CommonMstData> bardatavalus = new FIDevExpHelper().GetBarcodeList(rowData);

            if (bardatavalus.Count > 0)
            {
                for (int p = 0; p < bardatavalus.Count; p++)
                {
                    // Each body row starts from the default values of the window's body
                    // dictionary, so columns that are not assigned below keep their defaults.
                    var bodyRow = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                    bodyRow.AssignKeyValue(FCols.Barcode.ToString(), bardatavalus[p]);
                    // The stock lookup matches the barcode's Id, the bin passed in, and the
                    // barcode's ParentId against the BId column.
                    String query = " select * from dbo." + FTables.FI_Trans_ERPCurrentStock.ToString() + " a  Where a.BarcodeId IN("
                        + bardatavalus[p].Id.ToString() + ") and a.BinId = " + binId + " and a.BId = " + bardatavalus[p].ParentId.ToString() ;
                    DataTable dtbbal = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                    // If the current stock has a row for the barcode, it is treated as Available with
                    // that row's Qty. If not, it is marked Sold with Tag 0, and AvailQty keeps its
                    // default value.
                    if(dtbbal != null && dtbbal.Rows.Count>0)
                    {
                        bodyRow.AssignKeyValue(FCols.AvailQty.ToString(), dtbbal.Rows[0]["Qty"]);
                        bodyRow.AssignKeyValue(FCols.Status.ToString(), "Available");
                        // Only the first matching stock row is used, even if the query returns
                        // several.
                        bardatavalus[p].Tag = dtbbal.Rows[0]["Qty"].ToString();
                        bardatavalus[p].Code = "Available";
                    }
                    else
                    {
                        bodyRow.AssignKeyValue(FCols.Status.ToString(), "Sold");
                        bardatavalus[p].Tag = 0m.ToString();
                        bardatavalus[p].Code = "Sold";
                    }
                    // Rows are appended in the order GetBarcodeList returns the barcodes, and the
                    // OK handlers later read them back in that order.
                    new FIDevExpHelper().AddItemsToSource(bfd, bodyRow);
                }
            }
        }



        //---------purchase-----//

        public FTransDynamicData ProcessForPurchaseModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue, IFControls ifBaseControls, FTransFeaturesData configData)
        {
            // Follows the same sequence as the sales version, but takes no loyalty definitions and
            // subscribes the purchase OK handler instead.
            this._configdata = configData;
            BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);

            modifyWin = new ERPModifyRowWindow(FOtherTabs.PurchaseModify, colsList, rowData, ifBaseControls, currentCellValue, bfd, _configdata._editTransDetails.EditCatogery);
            modifyWin._cwin._ButtonOkClickEvent += btnPurchaseOk_Click;
            AssignModifyWindowBodyDataSource(rowData, configData._headerData.GetCMDTValue(ERPTransCols.BinId.ToString()).Id);
            modifyWin._cwin.ShowDialog();
            return rowData;
        }

        /// <summary>
        /// Matches the sales handler up to the serial text. After that, recalculation ends with
        /// CalculateBillValueAndBalance, with a null second argument, instead of the bill value and
        /// cash and card steps.
        /// </summary>
        private void btnPurchaseOk_Click(object sender, RoutedEventArgs e)
        {
            if (modifyWin != null && modifyWin._cwin.OKClicked)
            {
                if (PurchaseBarcodeCheckForEdit(modifyWin._configData, modifyWin._rowData))
                {
                    for (int i = 0; i < modifyWin._configData._headerData._MyDict.Count; i++)
                    {
                        var key = modifyWin._configData._headerData._MyDict.ElementAt(i);
                        var val = modifyWin._configData._headerData.GetValue(key.Key);
                        modifyWin._rowData.AssignKeyValue(key.Key, val.TValue);
                    }
                    modifyWin._rowData.AddMemberToDict(FCols.IsEdit.ToString(), FDataTypes.Interger.ToString(), 1);

                    BFD modifyWinBFD = _fdh.GetBFD(FTabs.Body.ToString(), modifyWin._configData);
                    List<CommonMstData> barCodeList = new List<CommonMstData>();
                    List<FTransDynamicData> modifyWinBodyDataSource = new FIDevExpHelper().GetBodyDataSource(modifyWinBFD).ToList();
                    if (modifyWinBodyDataSource != null && modifyWinBodyDataSource.Count > 0)
                    {
                        for (int p = 0; p < modifyWinBodyDataSource.Count; p++)
                        {
                            FTransDynamicData barcodeRow = modifyWinBodyDataSource[p];
                            CommonMstData Cmdata = barcodeRow.GetCMDTValue(FCols.Barcode.ToString());
                            Cmdata.Tag = barcodeRow.GetStringTValue(FCols.Status.ToString());
                            barCodeList.Add(Cmdata);
                        }
                    }
                    modifyWin._rowData.AssignKeyValue(FCols.BarcodeList.ToString(), barCodeList);
                    string noOfSerial = string.Empty;

                    for (int p = 0; p < barCodeList.Count; p++)
                    {
                        if (string.IsNullOrEmpty(noOfSerial))
                        {
                            noOfSerial = barCodeList[p].Name;
                        }
                        else
                        {
                            noOfSerial = noOfSerial + "," + barCodeList[p].Name;
                        }
                    }
                    modifyWin._rowData.AssignKeyValue(FCols.NoOfSerial.ToString(), noOfSerial);

                    BFD bfd = _fdh.GetBFD(FTabs.B1.ToString(), _configdata);
                    // Uses the shared _dexph instance, while the sales handler creates a new
                    // FIDevExpHelper for the same call.
                    _dexph.UpdateBodySummaryData(bfd);

                    new ERPCalculationHelper().CalculateBVBfrRoundoff(bfd, this._configdata);
                    new ERPCalculationHelper().CalculateBillValueAndBalance(this._configdata, null);
                    modifyWin._cwin.Close();
                }
            }
        }

        /// <summary>
        /// Same dispatch by item id as the sales check. Here the batch check receives the row's Qty
        /// as a typed decimal, not a value parsed from TEditValue.
        /// </summary>
        private bool PurchaseBarcodeCheckForEdit(FTransFeaturesData modifyWinconfigData, FTransDynamicData rowData)
        {
            BFD windowBodyBFD = _fdh.GetBFD(FTabs.Body.ToString(), modifyWinconfigData);
            List<FTransDynamicData> windBodyDataSource = _dexph.GetBodyDataSource(windowBodyBFD).ToList();
            decimal itemQty = rowData.GetDecimalTValue(FCols.Qty.ToString());
            long itemId = rowData.GetLongTValue(FCols.ItemId.ToString());
            if (itemId.Equals((long)MstIdsEnum.SerialNoBarcodeProduct) || itemId.Equals((long)MstIdsEnum.SplitableBarcodeProduct))
            {
                return PurchaseSerialNoBarcodeValidation(itemQty, modifyWinconfigData._headerData, windBodyDataSource);
            }
            else if (itemId.Equals((long)MstIdsEnum.BatchBarcodeProduct) || itemId.Equals((long)MstIdsEnum.ThanBarcodeProduct))
            {
                return PurchaseBatchBarcodeValidation(itemQty, modifyWinconfigData._headerData, windBodyDataSource);
            }
            return true;
        }

        /// <summary>
        /// Requires the window Qty to be above 0 and at least the number of body rows. When some
        /// rows have status "Sold", it also compares Qty with that count. For example, with 4 body
        /// rows of which 1 is sold, Qty 5 passes and Qty 3 fails the body count check.
        /// </summary>
        private bool PurchaseSerialNoBarcodeValidation(decimal beforeQty, FTransDynamicData winConfigData, List<FTransDynamicData> windBodyDataSource)
        {
            decimal editQtyValue = winConfigData.GetDecimalTValue(FCols.Qty.ToString());
            if (editQtyValue > 0)
            {
                decimal bodyDataCount = Convert.ToDecimal(windBodyDataSource.Count());
                if (editQtyValue >= bodyDataCount)
                {
                    List<FTransDynamicData> soldQtyList = new List<FTransDynamicData>();
                    soldQtyList = windBodyDataSource.Where(y => y.GetStringTValue(FCols.Status.ToString()).Equals("Sold")).ToList();
                    if (soldQtyList != null && soldQtyList.Count > 0)
                    {
                        if (editQtyValue >= soldQtyList.Count)
                        {
                            return true;
                        }
                        // The sold count is formatted with two decimals, for example "2.00".
                        _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to " + soldQtyList.Count().ToString("0.00"));
                        return false;
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to body data count");
                    return false;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to 1");
                return false;
            }
            // Reached when Qty covers the body count and no body row is marked Sold.
            return true;
        }

        /// <summary>
        /// soldQty is the first body row's AvailQty. The check passes when the window Qty is
        /// strictly greater than the row Qty minus that value. For example, row Qty 10 and AvailQty
        /// 4 give 6, so window Qty 7 passes and 6 fails. An empty body passes whenever the window
        /// Qty is above 0.
        /// </summary>
        private bool PurchaseBatchBarcodeValidation(decimal qty, FTransDynamicData windowHeaderData, List<FTransDynamicData> winBodyDataSource)
        {
            decimal savedQtyVal = windowHeaderData.GetDecimalTValue(FCols.Qty.ToString());
            if (savedQtyVal > 0)
            {
                if (winBodyDataSource.Count > 0)
                {
                    decimal soldQty = winBodyDataSource[0].GetDecimalTValue(FCols.AvailQty.ToString());
                    if (savedQtyVal > (qty - soldQty))
                    {
                        return true;
                    }
                    _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to " + (qty - soldQty).ToString("0.00"));
                }
                else
                {
                    return true;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Qty Should be greater than or equals to 1");
            }
            return false;
        }

        
    }
    /// <summary>
    /// Groups scheme data as several strings and a list of XML elements. The int argument does not
    /// affect the result. Calling the constructor gives empty strings and an empty list, whereas
    /// default or parameterless construction leaves them all null.
    /// </summary>
    public struct ERPSchemesTypes
    {
        public List<System.Xml.Linq.XElement> soFreeProXEleList;
        public string qtyBaseDiscSchemeData, discSchemeData, comboSchemeDataNew, lMRPSchemeData, fixedRateSchemeData;
        public ERPSchemesTypes(int n)
        {
            soFreeProXEleList = new List<System.Xml.Linq.XElement>();
            qtyBaseDiscSchemeData = string.Empty;
            discSchemeData = string.Empty;
            comboSchemeDataNew = string.Empty;
            lMRPSchemeData = string.Empty;
            fixedRateSchemeData = string.Empty;
        }
    }
    /// <summary>
    /// Has the same fields and constructor as ERPSchemesTypes, and its constructor likewise sets
    /// empty strings and a new list.
    /// </summary>
    public struct FISchemes
    {
        public List<System.Xml.Linq.XElement> soFreeProXEleList;
        public string qtyBaseDiscSchemeData, discSchemeData, comboSchemeDataNew, lMRPSchemeData, fixedRateSchemeData;
        public FISchemes(int n)
        {
            soFreeProXEleList = new List<System.Xml.Linq.XElement>();
            qtyBaseDiscSchemeData = string.Empty;
            discSchemeData = string.Empty;
            comboSchemeDataNew = string.Empty;
            lMRPSchemeData = string.Empty;
            fixedRateSchemeData = string.Empty;
        }
    }
}
