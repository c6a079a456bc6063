/*
 * Lists voided sales and lets the user clear them. The Clear header button takes every distinct
 * positive TransId from the grid's data table and asks once for confirmation. It then deletes each
 * transaction's FVoucherVoidSales rows, one call per transaction, and reloads the report through
 * ViewReport. RestoreDefaultConfig returns the default layout built by
 * CYRARELVoidSalesReportDesign for the stored menu item id.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using ZenviRex.Controls;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;

namespace WelroLor.Transactions.Reports
{
    public class CYRARELVoidSalesReportUC : DynamicUserReports
    {
        int menuItemId;
        FusilUserReportData _reportData;
        CustomContextMenu _contextMenu;

        public CYRARELVoidSalesReportUC(int fmmenuItemId, FusilUserReportData reportData, FusilMenuItemData fmData)
            : base(fmmenuItemId, reportData, fmData)
        {
            this.menuItemId = fmmenuItemId;
            this._reportData = reportData;
            _contextMenu = new CustomContextMenu();
        }

        /// <summary>
        /// Only "Clear" has its own handling; "View" and any other column reach the base handler,
        /// and a null columnData is ignored. ViewReport after the clear always runs, since
        /// ClearVouchersProcess catches its own exceptions.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    case "View":
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                    case "Clear":
                        ClearVouchersProcess();
                        ViewReport();
                        break;
                    default:
                        base.HeaderButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        /// With a non-null columnData every body click goes to the base handler; a null one is
        /// ignored.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, FusilReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                switch (columnData.ColumnName)
                {
                    default:
                        base.BodyButtonProcess(sender, e, columnData, rowData);
                        break;
                }
            }
        }

        /// <summary>
        /// Deletes FVoucherVoidSales rows for every distinct transaction in the grid, after one
        /// Yes/No confirmation. Each delete is its own call, so a failure stops the loop with
        /// earlier deletes kept, and the catch shows the error to the user.
        /// </summary>
        private void ClearVouchersProcess()
        {
            try
            {
                DataTable dt = _design.GetBodyDataSource();
                if (dt != null && dt.Rows.Count > 0)
                {
                    if (_msgh.MessageBox(MessageType.Warning, "Are you sure, want to clear ?", "Yes", "No"))
                    {
                        // TransIds of zero or below are skipped and duplicates collapsed, so
                        // TransIds 3, 3 and 8 give two deletes.
                        List<long> transIds = dt.AsEnumerable().Select(row => row.Field<long>("TransId")).Where(transId => transId > 0).Distinct().ToList();
                        if (transIds != null && transIds.Count() > 0)
                        {
                            for (int i = 0; i < transIds.Count; i++)
                            {
                                //delete query
                                var _query = "Delete from dbo.FVoucherVoidSales where TransId in (" + transIds[i].ToString() + ")";

                                new GetDataBaseResultHelper().ExecuteQueryFromDB(_query);
                            }
                        }
                    }
                }
                else
                {
                    MSGHelper msgh = new MSGHelper();
                    msgh.MessageBox(MessageType.Warning, "Data not found for clear.");
                }
            }
            catch (Exception ex)
            {
                _msgh.MessageBox(MessageType.Error, ex.Message);
            }
        }

        /// <summary>
        /// A new design struct is built on every call, so each restore starts from the same default
        /// layout for menuItemId.
        /// </summary>
        public override object RestoreDefaultConfig()
        {
            CYRARELVoidSalesReportDesign design = new CYRARELVoidSalesReportDesign();
            return design.ReportDesign(menuItemId);
        }
    }
}
