/*
 * Builds the fixed layout of the voucher renumbering report. It defines the header controls used
 * to pick a transaction and a date range and to trigger actions, and the four grid columns that
 * show the vouchers. ReportDesign puts both lists into one LandevelUserReportData and ties it to
 * the stored procedure named by SPName.Sp_FI_ProcessVoucherRenumbering. VoucherRenumberingUC uses
 * this design as its default and reads the grid columns by the names given here.
 */
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarbeVik
{
    public struct VoucherRenumberingDesign
    {
        /// <summary>
        /// user report Model struct
        /// </summary>
        public LandevelUserReportData ReportDesign()
        {
            LandevelUserReportData reportDesign = new LandevelUserReportData();
            reportDesign.reportOptionsList = GetReportOptionsList();
            reportDesign.reportColumnsList = GetReportColumnsList();
            reportDesign.UseSP = 1;
            // The procedure name comes from the enum member's ToString, so renaming that member
            // changes the name that is sent along with UseSP set to 1.
            reportDesign.SPName = SPName.Sp_FI_ProcessVoucherRenumbering.ToString();
            return reportDesign;
        }
        /// <summary>
        /// Report Parameters - Preaper LandevelReportColumnsData List
        /// </summary>
        public List<LandevelReportColumnsData> GetReportOptionsList()
        {

            // Each entry takes its Position from the list count just before it is added, so
            // positions run 0 to 5 in the order of the Add calls; reordering the calls changes
            // those values.
            List<LandevelReportColumnsData> rocdl = new List<LandevelReportColumnsData>();
            /*MenuItemdId*/
            rocdl.Add(new LandevelReportColumnsData()
            {
                ColumnName = "MenuItemId",
                DataType = LandevelDataTypes.LandevelComboBox.ToString(),
                Position = rocdl.Count,
                Caption = "Transation Name",
                Width = 180
            });
            /*From Date*/
            rocdl.Add(new LandevelReportColumnsData()
            {
                ColumnName = "FromDate",
                DataType = "Date",
                Position = rocdl.Count,
                Caption = "From Date",
            });
            /*To Date*/
            rocdl.Add(new LandevelReportColumnsData()
            {
                ColumnName = "ToDate",
                DataType = "Date",
                Position = rocdl.Count,
                Caption = "To Date",
            });

            // View is the only button without a Width; VoucherRenumberingUC does no work of its
            // own for it and only passes it to the base handler.
            rocdl.Add(new LandevelReportColumnsData()
            {
                ColumnName = "View",
                DataType = "Button",
                Position = rocdl.Count,
                Caption = "View",

            });
            // The ColumnName "Renumber" is the key that VoucherRenumberingUC.HeaderButtonProcess
            // switches on, so both strings must stay identical.
            rocdl.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Renumber",
                DataType = "Button",
                Position = rocdl.Count,
                Caption = "Renumber",
                Width = 100
            });
            // Refresh is an image button, and its ColumnName is matched in HeaderButtonProcess the
            // same way.
            rocdl.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Refresh",
                Caption = "Refresh",
                DataType = LandevelDataTypes.LandevelImageButton.ToString(),
                Width = 100,
                Position = rocdl.Count,
            });
            return rocdl;
        }
        /// <summary>
        /// Report Display Columns Fields - Preaper LandevelReportColumnsData List
        /// </summary>
        public List<LandevelReportColumnsData> GetReportColumnsList()
        {
            // VoucherRenumberingUC reads VS, VN and TransId from the body table by these column
            // names and converts VN with Convert.ToInt64, so VN values must be integral.
            List<LandevelReportColumnsData> rcdl = new List<LandevelReportColumnsData>();
            rcdl.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VS",
                DataType = LandevelDataTypes.LandevelString.ToString(),
                Caption = "VS",
                Position = rcdl.Count,
                Width = 120
            });
            rcdl.Add(new LandevelReportColumnsData()
            {
                ColumnName = "VN",
                DataType = LandevelDataTypes.LandevelString.ToString(),
                Caption = "VN",
                Position = rcdl.Count,
                Width = 120
            });
            rcdl.Add(new LandevelReportColumnsData()
            {
                ColumnName = "Date",
                DataType = LandevelDataTypes.LandevelString.ToString(),
                Caption = "Date",
                Position = rcdl.Count,
                Width = 120

            });
            // TransId is hidden but must stay in the list, because renumbering copies it from each
            // row into the update statements and the XML log.
            rcdl.Add(new LandevelReportColumnsData()
            {
                ColumnName = "TransId",
                DataType = LandevelDataTypes.LandevelString.ToString(),
                Caption = "TransId",
                Width = 120,
                IsHidden = true,
                Position = rcdl.Count
            });


            return rcdl;
        }
    }

}
