/*
 * Handles the view, manual voucher, configuration, combo box and date picker hooks of the purchase
 * master transaction. ViewTransaction runs the shared view process and the base view. When an
 * existing voucher is opened and the header has an HBarcodes field, it also loads product
 * properties and fetches that voucher's barcodes into header values. Header ProductGroupId combo
 * boxes are filled once with an "All" entry followed by active groups read from dbo.Mst. Manual
 * voucher numbering and configuration are passed to helpers, and the date picker hook does
 * nothing.
 */
using FI_DataLib;
using CalroVio;
using TellaDex;
using CalveRel;
using CalveRel.Constants;
using GarbeVik.Reports;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using BelveLin.Helpers;
using Newtonsoft.Json;
using System.Windows.Controls;


namespace WelroLor.Transactions
{
    public partial class CYRARELPurchaseMasterTransaction : LandevelBaseTrans
    {
        /// <summary>
        /// The barcode steps after the base call run only for a viewed voucher (_ViewTransId above
        /// zero) whose header dictionary holds HBarcodes.
        /// </summary>
        public override void ViewTransaction(bool showWindow)
        {
            using (LandevelTransViewProcess viewProcess = new LandevelTransViewProcess(this))
            {
                viewProcess.ViewTransactionProcess(FMData, _configData, this, showWindow);
            }
            base.ViewTransaction(showWindow);
            if (_configData._editTransDetails._ViewTransId > 0)
            {
                if (_configData._headerData._MyDict.ContainsKey(CYRARELColNames.HBarcodes.ToString()))
                {
                    // A positive BaseMenuItemId replaces MenuItemId, so a menu with MenuItemId 500
                    // and BaseMenuItemId 120 is tested as 120.
                    int transMenuItemId = FMData.MenuItemId;
                    if (FMData.BaseMenuItemId > 0)
                        transMenuItemId = FMData.BaseMenuItemId;
                    DataTable dt;
                    // The send-transactions menu reads product properties from the header's
                    // FinalGoodId, and every other menu reads them from FinishedGoodId.
                    if (transMenuItemId.Equals(Convert.ToInt32(Enums.MenuItemId.CYRARELSendTransactions)))
                        _fth.GetProductProperties((_configData._headerData.GetCMDTValue(CYRARELProductionColNames.FinalGoodId.ToString()).Id), _configData._headerData._MyDict, _configData._headerData);
                    else
                        _fth.GetProductProperties((_configData._headerData.GetCMDTValue(CYRARELProductionColNames.FinishedGoodId.ToString()).Id), _configData._headerData._MyDict, _configData._headerData);
                    // default() on a class type yields null, so this call works only if
                    // GetCYRARELBarcodes needs no instance state.
                    GetBarcodesInfo barRef = default(GetBarcodesInfo);
                    // Barcodes are looked up by the viewed voucher id and the header's warehouse
                    // id.
                    dt = barRef.GetCYRARELBarcodes(_configData._editTransDetails._ViewTransId, 0, 0, 1, 0, _configData._headerData.GetCMDTValue(Enums.FCols.WareHouseID.ToString()).Id);

                    if (dt != null && dt.Rows.Count > 0)
                    {
                        string hBarcodes = string.Empty;
                        LandevelDesignerHelper fdh = default(LandevelDesignerHelper);
                        // The out parameter hBarcodes receives the barcode text that is then
                        // stored in the HBarcodes header value.
                        List<CommonMstData> barcodeData = fdh.GetBarcodesListByVoucher(dt, _configData._editTransDetails._ViewTransId, 0, out hBarcodes);
                        _configData._headerData.AssignKeyValue(CYRARELColNames.HBarcodes.ToString(), hBarcodes);
                        // The full barcode list is stored as HBarcodesList even when it is empty.
                        _configData._headerData.AddMemberToDict(CYRARELColNames.HBarcodesList.ToString(), Enums.FDataTypes.DataTable.ToString(), barcodeData);

                        // The first barcode supplies HBarcodeId from its Id, HBId from its
                        // ParentId and the header barcode properties. An empty list leaves these
                        // values unset.
                        if (barcodeData.Count > 0)
                        {
                            _configData._headerData.AddMemberToDict(CYRARELColNames.HBarcodeId.ToString(), Enums.FDataTypes.Long.ToString(), barcodeData[0].Id);
                            _configData._headerData.AddMemberToDict(CYRARELColNames.HBId.ToString(), Enums.FDataTypes.Long.ToString(), barcodeData[0].ParentId);
                            _cyrarelHelper.BarcodePropetiesFillingProcessInHeaderEdit(barcodeData[0], _configData._headerData);
                        }
                        // In edit mode the HBarcodesList edit value gets a new list holding the
                        // same loaded barcodes, so every barcode shows as selected.
                        if (_configData._editTransDetails._EditTransId > 0)
                        {
                            FTransValuesData tVal = _configData._headerData.GetValue(CYRARELColNames.HBarcodesList.ToString());
                            List<CommonMstData> selectedItemsColl = new List<CommonMstData>();
                            for (int i = 0; i < barcodeData.Count(); i++)
                            {
                                selectedItemsColl.Add(barcodeData[i]);
                            }
                            tVal.TEditValue = selectedItemsColl;
                        }
                    }
                    // When Flag is 0, the HBarcodes text is cleared even if it was filled above.
                    // HBarcodesList and the barcode ids stay set.
                    if (_configData._headerData.GetLongTValue(Enums.FCols.Flag.ToString()).Equals(0L))
                    {
                        _configData._headerData.AssignKeyValue(CYRARELColNames.HBarcodes.ToString(), string.Empty);

                    }
                }
            }
        }

        public override int ManualVoucherTransaction()
        {
            // The manual voucher series, number and voucher are written through out parameters
            // into the view model.
            _fdh.ManualVoucherProcess(this, FMData, out _viewModel.manualVoucherSeries, out _viewModel.manualVoucherNo, out _viewModel.manualVoucher);
            // The result is always 0, whatever the helper did.
            return 0;
        }

        public override bool ConfigureTransaction()
        {
            FConfigHelper ch = default(FConfigHelper);
            // Configuration is handed to the helper, and the method returns true in every case.
            ch.DevExpTransConfigProcess(FMData, _configData, this);
            return true;

        }

        public override int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {

                // Only header columns, whose Address starts with "H", are handled here. Every call
                // still ends in the base handler.
                if (columnData.Address.StartsWith("H"))
                {
                    if (columnData.ColumnName == CYRARELColNames.ProductGroupId.ToString())
                    {
                        System.Windows.Controls.ComboBox cbb = sender as System.Windows.Controls.ComboBox;
                        if (cbb != null)
                        {
                            // The items source is set only while it is still null, so the database
                            // query runs once per combo box.
                            if (cbb.ItemsSource == null)
                            {

                                cbb.ItemsSource = GetMstGroupsListByTypeId(Convert.ToInt32(Enums.MstTypeId.ProductGroups));
                            }
                        }

                    }

                }
            }
            return base.ComboBoxLoadedProcess(sender, columnData, rowData);
        }
        /// <summary>
        /// The result always starts with "All" (Id 1). If the query returns no rows or null, only
        /// that entry is returned.
        /// </summary>
        public List<CommonMstData> GetMstGroupsListByTypeId(int typeId)
        {
            List<CommonMstData> groupList = new List<CommonMstData>();
            groupList.Add(new CommonMstData() { Id = 1, Name = "All" });
            StringBuilder query = new StringBuilder();
            // The query selects only active rows (Inactive = 0) with GroupId 1 for the given type
            // id.
            query.Append("select Name,MstId From dbo.Mst where TypeId = " + typeId + " and GroupId =1 and Inactive = 0 ");
            GetDataBaseResultHelper getData = new GetDataBaseResultHelper();
            DataTable dt = getData.GetDataTableByQuery(query.ToString());
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; dt.Rows.Count > i; i++)
                {
                    CommonMstData vm = new CommonMstData();
                    // Each row maps MstId to Id and Name to Name, in the order the query returns
                    // them.
                    vm.Id = Convert.ToInt64(dt.Rows[i]["MstId"]);
                    vm.Name = dt.Rows[i]["Name"].ToString();
                    groupList.Add(vm);
                }

            }
            return groupList;
        }

        public override int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            // Both branches are empty, so the method always returns 0 and never calls the base
            // handler.
            if (columnData.Address.StartsWith("H"))
            {
            }
            else if (columnData.Address.StartsWith("B"))
            {
            }
            return 0;
        }

    }

}
