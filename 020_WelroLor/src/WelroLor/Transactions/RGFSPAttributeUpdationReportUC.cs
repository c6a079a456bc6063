/*
 * Shows a report of stock production items, filled by a stored procedure, in which the PartNo
 * column (captioned Serial No) can be edited and written back to the receipt table. The "Update"
 * body button writes one row and the "Update All" header button writes every row. Each write is a
 * separate UPDATE keyed by the row's BarcodeId, with single quotes in PartNo doubled.
 * RestoreDefaultConfig rebuilds the default layout from RGFSPAttributeUpdationReportDesign, and
 * the button names defined there are the ones the handlers match. Both handlers pass every click
 * on to the base class after their own work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using GarbeVik;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_MessageLib.Helper;


namespace WelroLor.Transactions
{
    public class RGFSPAttributeUpdationReportUC : DynamicUserReports
    {
        /// <summary>
        /// Kept so RestoreDefaultConfig can rebuild the default design for this menu item.
        /// </summary>
        private int menuItemId;
        private CustomContextMenu _contextMenu;
        private LandevelUserReportData _reportData;
        public RGFSPAttributeUpdationReportUC(int fmmenuItemId,LandevelUserReportData reportData) : base(fmmenuItemId,reportData,null)
        {
            menuItemId = fmmenuItemId;
            _contextMenu = new CustomContextMenu();
            _reportData = reportData;
        }

        /// <summary>
        /// Only the "UpdateAll" button triggers the bulk update, but the base handler runs for
        /// every header button, including after the update.
        /// </summary>
        public override void HeaderButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DynamicReportDataObject rowData)
        {
            if (columnData != null && columnData.ColumnName == "UpdateAll")
            {
                UpdateDataProcess();
            }

            base.HeaderButtonProcess(sender, e, columnData, rowData);
        }


        #region Update All Functionality

        /// <summary>
        /// Sends one UPDATE per body row, in grid order. The first non-empty result stops the loop
        /// without any success message, while earlier rows have already been sent as separate
        /// statements. For example, with three rows and a failure on the second, row 1 is written,
        /// row 2 fails and row 3 is never attempted.
        /// </summary>
        public void  UpdateDataProcess()
        {
            DataTable bodyDt = _design.GetBodyDataSource();
            if (bodyDt != null && bodyDt.Rows.Count > 0)
            {
                for (int i = 0; i < bodyDt.Rows.Count; i++)
                {
                    // The value goes through ToString first, so a blank BarcodeId makes
                    // Convert.ToInt64 throw a FormatException.
                    long barcId = Convert.ToInt64(bodyDt.Rows[i][FCols.BarcodeId.ToString()].ToString());
                    // Doubling single quotes keeps the SQL string literal intact: a part number
                    // A'1 is written as A''1 inside the quotes.
                    string partNoStrValue = bodyDt.Rows[i][FCols.PartNo.ToString()].ToString().Replace("'", "''");
                    string updateQry = "Update dbo." + FTables.DReceiptTable.ToString() + " Set PartNo = '" + partNoStrValue + "' where BarcodeId in ( " + barcId.ToString() + ")";

                    GetDataBaseResultHelper getData = new GetDataBaseResultHelper();
                    if (!string.IsNullOrEmpty(getData.ExecuteQueryFromDB(updateQry)))
                    {
                        return;
                    }
                }
                _msgh.MessageBox(MessageType.Prompt, "Updated Successfully");
            }
            else
            { _msgh.MessageBox(MessageType.Prompt, "Body should have atleast one row."); }
        }

        #endregion


        #region Body Based Update

        /// <summary>
        /// A null column is ignored entirely, base included. Only the "Update" button writes the
        /// clicked row, while the base handler runs for every other body button too.
        /// </summary>
        public override void BodyButtonProcess(object sender, RoutedEventArgs e, LandevelReportColumnsData columnData, DataRow rowData)
        {
            if (columnData != null)
            {
                if (columnData.ColumnName == "Update")
                {
                    UpdateProcessforPartNo(rowData);
                }
                base.BodyButtonProcess(sender, e, columnData, rowData);
            }
        }

        /// <summary>
        /// The single-row form of the bulk update. BarcodeId is converted straight from the cell
        /// object, so a DBNull cell throws. On a non-empty result nothing is shown here.
        /// </summary>
        private void UpdateProcessforPartNo(DataRow rowData)
        {
            long BarcId = Convert.ToInt64(rowData[FCols.BarcodeId.ToString()]);
            string strPartNoValue = rowData[FCols.PartNo.ToString()].ToString().Replace("'", "''");
            string UpdateQry = "Update dbo." + FTables.DReceiptTable.ToString() + " Set PartNo = '" + strPartNoValue + "' where BarcodeId in ( " + BarcId.ToString() + ")";

            GetDataBaseResultHelper getData = new GetDataBaseResultHelper();
            string res = getData.ExecuteQueryFromDB(UpdateQry);
            if (string.IsNullOrEmpty(res))
            {
                _msgh.MessageBox(MessageType.Prompt, "Updated Successfully");
            }
        }
        #endregion

        /// <summary>
        /// Returns a freshly built default layout for the stored menu item instead of any saved
        /// one.
        /// </summary>
        public override object RestoreDefaultConfig()
        {

            RGFSPAttributeUpdationReportDesign designScreen = new RGFSPAttributeUpdationReportDesign();
            return designScreen.ReportDesign(menuItemId);
        }

    }

    /// <summary>
    /// Supplies the default report layout. Header options and body columns come from the two list
    /// builders, and the rows come from the stored procedure named in SPName with UseSP set to 1.
    /// </summary>
    public struct RGFSPAttributeUpdationReportDesign
    {
        private int _menuItemId;
        public LandevelUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;

            return new LandevelUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = 1,
                SPName = SPNames.FSP_CYRAREL_StockProductionAttributesUpdationReport.ToString()
            };
        }

        /// <summary>
        /// Position is taken from list.Count before each Add, so the options get positions 0, 1 and
        /// 2 in the order added. The "UpdateAll" name must match the check in HeaderButtonProcess.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {
            List<LandevelReportColumnsData> list = new List<LandevelReportColumnsData>();

            list.Add(new LandevelReportColumnsData() { ColumnName = "VoucherNo", DataType = LandevelDataTypes.String.ToString(), Position = list.Count, Caption = "Voucher No" });
            list.Add(new LandevelReportColumnsData() { ColumnName = "View", DataType = LandevelDataTypes.Button.ToString(), Position = list.Count, Caption = "View" });
            list.Add(new LandevelReportColumnsData() { ColumnName = "UpdateAll", DataType = LandevelDataTypes.ButtonGridControl.ToString(), Position = list.Count, Width = 100, Caption = "Update All"});

            return list;
        }

        /// <summary>
        /// Every column takes Position = list.Count, so display order follows the order of the Add
        /// calls. Inserting a column shifts the positions of all that follow it.
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> list = new List<LandevelReportColumnsData>();

            #region Current Stocks SP Attributes


            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.VoucherNumber.ToString()  ,
                Caption = "Voucher No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 100,
                TotalSum = true
            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.BranchId.ToString(),
                Caption = "Branch",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 150
            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.LocationId.ToString(),
                Caption = "Location",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 150
            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.BinId.ToString(),
                Caption = "Storage Bin",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 120
            });

            list.Add(new LandevelReportColumnsData()
                {
                    ColumnName = FCols.FinshedGoodId.ToString(),
                    Caption = "FinshedGood Id",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = list.Count,
                    Width = 200
                });

            list.Add(new LandevelReportColumnsData()
                {
                    ColumnName = FCols.BOM.ToString(),
                    Caption = FCols.BOM.ToString(),
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = list.Count,
                    Width = 200,
                    TotalSum = true
                });


            list.Add(new LandevelReportColumnsData()
                {
                    ColumnName = FCols.ActualQty.ToString(),
                    Caption = "Qty",
                    DataType = LandevelDataTypes.Decimal.ToString(),
                    Position = list.Count,
                    Width = 100,
                    TotalSum = true
                });

            list.Add(new LandevelReportColumnsData()
                {
                    ColumnName = FCols.UnitRate.ToString(),
                    Caption = "F Unit Cost",
                    DataType = LandevelDataTypes.Currency.ToString(),
                    Position = list.Count,
                    Width = 100
                });

            // Hidden from view, yet both update paths read FCols.BarcodeId from each row as the
            // key of their UPDATE.
            list.Add(new LandevelReportColumnsData()
                {
                    ColumnName = FCols.BarcodeId.ToString(),
                    Caption = "BarcodeId",
                    DataType = LandevelDataTypes.String.ToString(),
                    IsHidden = true,
                    Position = list.Count,
                    Width = 100
                });

            list.Add(new LandevelReportColumnsData()
                {
                    ColumnName = FCols.Barcode.ToString(),
                    Caption = "Barcodes",
                    DataType = LandevelDataTypes.String.ToString(),
                    Position = list.Count,
                    Width = 100
                });
           
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Brand.ToString(),
                Caption = "Brand",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 100,IsHidden = true
            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Category.ToString(),
                Caption = "Category",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 100,IsHidden = true
            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.SubCategory.ToString(),
                Caption = "Sub Category",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 100,IsHidden = true
            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Colour.ToString(),
                Caption = "Colour",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 100,IsHidden = true
            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Size.ToString(),
                Caption = "Size",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 100,IsHidden = true
            });

            // ReadOnly is false so users can edit this value, which both update buttons write back
            // as PartNo.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.PartNo.ToString(),
                Caption = "Serial No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 100,
                ReadOnly = false
            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.DesignNo.ToString(),
                Caption = "Design No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 100,IsHidden = true
            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.StyleNo.ToString(),
                Caption = "Style No",
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 100,IsHidden = true
            });

            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = FCols.Type.ToString(),
                Caption = "Type",IsHidden = true,
                DataType = LandevelDataTypes.String.ToString(),
                Position = list.Count,
                Width = 100
            });

            // The name "Update" is what BodyButtonProcess matches to write the clicked row.
            list.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Update" ,
                DataType = LandevelDataTypes.ButtonGridControl.ToString(),
                Position = list.Count,
                Caption = "Update",
                Width = 120
            });



            #endregion
       

            return list;
        }

    }
}
