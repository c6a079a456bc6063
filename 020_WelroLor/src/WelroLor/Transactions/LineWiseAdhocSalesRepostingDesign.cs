/*
 * Builds the fixed layout for the line-wise sales reposting report: a list of option controls
 * shown above the grid, and a list of grid columns. ReportDesign returns both lists inside one
 * FusilUserReportData. Each list is rebuilt from scratch on every call. Each entry takes its
 * Position from the number of entries already added, so the order of the Add calls sets the
 * positions. LineWiseAdhocSalesRepostingUC calls ReportDesign to restore its default layout, then
 * reads several entries back by name: the View and Repost buttons and the DiscRate option, and the
 * Select, TransId, VoucherNo, RNo, VN and VS values in the grid rows.
 */
#region Namespaces

using System.Collections.Generic;

using GarbeVik.Models;
using CalroVio.Enums;
using System.Linq;
using System;
using FI_SessionLib.Constants;

#endregion

namespace WelroLor.Transactions {

    /// <summary>
    /// A mutable struct: ReportDesign writes _menuItemId into whichever copy it is called on. The
    /// UC creates a fresh local instance each time and uses only the returned data.
    /// </summary>
    public struct LineWiseAdhocSalesRepostingDesign {

        int _menuItemId;

        /// <summary>
        /// Stores the menu item id, builds the option list and then the column list, and wraps
        /// both. No stored procedure name is set here; the UC's View handler assigns SPName on the
        /// report data separately.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId) {

            _menuItemId = menuItemId;

            return new FusilUserReportData() {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),                
                UseSP = 1
            };
        }

        /// <summary>
        /// DateRange is given Position -1, and each later entry takes the current count, so there
        /// is no entry at 0. The positions are FromDate 1, ToDate 2, (Or) 3, FromValue 4, ToValue
        /// 5, SCB 6, View 7, DiscRate 8 and Repost 9. Inserting an entry shifts the position of
        /// every entry after it.
        /// </summary>
        public List<FusilReportColumnsData> GetReportOptionsList() {

            List<FusilReportColumnsData> _destinationsData = new List<FusilReportColumnsData>();

            // The dropdown's choices come from the master type group given by the ReportDateType
            // enum member, converted to a long for ReportCMD.Id.
            _destinationsData.Add(new FusilReportColumnsData() {
                ColumnName = "DateRange",
                DataType = FusilDataTypes.Dropdown.ToString(),
                Position = -1,
                Width = 150,
                MstType = new ReportCMD() { Id = Convert.ToInt64(MstTypeGroups.ReportDateType) }
            });

            // The count is 1 here because DateRange was already added, so FromDate gets Position 1
            // rather than 0.
            _destinationsData.Add(new FusilReportColumnsData() {
                ColumnName = "FromDate",
                DataType = FusilDataTypes.Date.ToString(),
                Position = _destinationsData.Count
            });

            _destinationsData.Add(new FusilReportColumnsData() {
                ColumnName = "ToDate",
                DataType = FusilDataTypes.Date.ToString(),
                Position = _destinationsData.Count
            });

            // A string-typed entry named only by the text (Or) with a narrow width of 30. It sits
            // between the date pair and the value pair.
            _destinationsData.Add(new FusilReportColumnsData() {
                ColumnName = "(Or)",
                DataType = FDataTypes.String.ToString(),
                Width = 30,
                Position = _destinationsData.Count
            });

            // FromValue and ToValue use the comma-separated decimal type and set a Caption with a
            // space, unlike the date entries, which set no Caption.
            _destinationsData.Add(new FusilReportColumnsData() {              
                ColumnName = "FromValue",
                Caption ="From Value",
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Position = _destinationsData.Count, 
                Width = 100
            });

            _destinationsData.Add(new FusilReportColumnsData() {
                ColumnName = "ToValue",
                Caption = "To Value",
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Position = _destinationsData.Count,
                Width = 100
            });

            _destinationsData.Add(new FusilReportColumnsData() {
                ColumnName = "SCB",
                DataType = FusilDataTypes.CheckBox.ToString(),
                Width = 40,
                Position = _destinationsData.Count
            });
       

            // The UC's HeaderButtonProcess matches the literal name View, so renaming this entry
            // stops the stored procedure name from being assigned when it is clicked.
            _destinationsData.Add(new FusilReportColumnsData() {
                ColumnName = "View",
                DataType = FusilDataTypes.Button.ToString(),
                Position = _destinationsData.Count
            });

            // The rate the user enters for reposting. The UC reads it by this same FCols.DiscRate
            // name and refuses to repost unless it is above zero. It then writes the rate into
            // SplDiscRate on each selected line. The grid list below has a hidden column with the
            // same name, but the UC reads the rate only from the options data.
            _destinationsData.Add(new FusilReportColumnsData() {
                ColumnName = FCols.DiscRate.ToString(),
                Caption = "Disc Rate",                
                DataType = FusilDataTypes.Decimal.ToString(),
                Width = 70,
                Position = _destinationsData.Count
            });

            // Repost is the last option, at Position 9. The UC's HeaderButtonProcess matches this
            // literal name to start the reposting run, so the name and the switch case must stay
            // in step.
            _destinationsData.Add(new FusilReportColumnsData() {
                ColumnName = "Repost",
                Caption = "Repost",
                DataType = FusilDataTypes.Button.ToString(),
                Width = 100,
                Position = _destinationsData.Count
            });
            // A new list with new entries is returned on every call, so a caller can change it
            // without affecting the next design built.
            return _destinationsData;

        }

        /// <summary>
        /// Position equals the count before each Add, so the 52 columns get positions 0 to 51 in
        /// declaration order. For example, TransId is 0, Select 1, Date 2, VoucherNo 3, Party 4,
        /// RNo 5 and Product 6, and so on up to CreatedUser at 51.
        /// </summary>
        public List<FusilReportColumnsData> GetReportColumnsList() {

            List<FusilReportColumnsData> _RColList = new List<FusilReportColumnsData>();

            // Hidden, but the UC converts this value with Convert.ToInt64 for the line update and
            // groups selected rows by it to find each voucher. The UC refers to it both as
            // FCols.TransId and as the literal "TransId"; these match because an enum's ToString
            // returns the member name.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.TransId.ToString(),
                IsHidden = true,
                DataType = FusilDataTypes.String.ToString(),
                Caption = "TransId",
                Position = _RColList.Count,
                Width = 120
            });

            // The only column in this list with ReadOnly set to false. The UC treats a row as
            // selected only when this cell equals boxed true, so a false or DBNull cell is left
            // out of reposting.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Select.ToString(),                
                DataType = FusilDataTypes.CheckBox.ToString(),
                Caption = "Select",
                ReadOnly = false,
                Position = _RColList.Count,
                Width = 80
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Date.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Date",
                Position = _RColList.Count,
                Width = 80
            });

            // The UC reads this by the literal name VoucherNo and adds it to the history XML once
            // for each selected line.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.VoucherNo.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Voucher No",
                Position = _RColList.Count,
                Width = 100,
                
            });


            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Party.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Party",
                Position = _RColList.Count,
                Width = 120,
                
            });          

            // Hidden and typed Int. Together with TransId it picks the single line that the UC's
            // update statement changes, and the UC reads it with Convert.ToInt32.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.RNo.ToString(),               
                DataType = FusilDataTypes.Int.ToString(),
                Caption = "RNo",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 100
            });

            // Product and the Barcodes column after it stay visible, while all thirteen columns
            // that follow, from Brand to Pattern, are hidden.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Product.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Product",
                Position = _RColList.Count,
                Width = 150
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Barcodes.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Barcodes",
                Position = _RColList.Count,
                Width = 120
            });


            // Hidden columns still take a position, so Brand is at 8, and hiding or showing a
            // column never moves the others.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Brand.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Brand",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Category.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Category",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.SubCategory.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Sub Category",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Colour.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Colour",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Size.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Size",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Type.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Type",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.PartNo.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Part No",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.StyleNo.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Style No",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.DesignNo.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Design No",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.SubType.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Sub Type",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Fit.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Fit",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Fashion.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Fashion",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Pattern.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Pattern",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 120
            });

            // QTY is the one column in this list with an Editable data type.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.QTY.ToString(),
                DataType = FusilDataTypes.IntCommaSeparatedEditable.ToString(),
                Caption = "Qty",
                Position = _RColList.Count,
                Width = 80
            });

            // Rate is visible at position 22. Every column from Gross through CreditVoucher is
            // hidden, so the visible grid goes straight from Rate to Ref Bill No.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Rate.ToString(),
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "Rate",
                Position = _RColList.Count,
                Width = 80
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Gross.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "Gross",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 90
            });

           

            // Shares the name DiscRate with the option entry. The UC takes the reposting rate from
            // the options data, not from this column.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.DiscRate.ToString(),
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "Disc Rate",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 80
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Disc.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "Disc",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 90
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.AdditionalDiscRate.ToString(),
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "Addl Disc Rate",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 80
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.AdditionalDisc.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "Addl Disc",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 90
            });

            // The UC's update statement overwrites SplDiscRate on each selected line. Here, and
            // for SplDisc below, the name is a string literal rather than an FCols member.
            _RColList.Add(new FusilReportColumnsData()
            {
                ColumnName = "SplDiscRate",
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "Spl Disc Rate",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 80
            });

            _RColList.Add(new FusilReportColumnsData()
            {
                ColumnName = "SplDisc",
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "Spl Disc",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 90
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.AV.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(), 
                Caption = "AV",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 90
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.CGSTRate.ToString(),
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "CGST Rate",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 80
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.CGST.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "CGST",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 90
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.SGSTRate.ToString(),
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "SGST Rate",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 80
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.SGST.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "SGST",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 90
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.IGSTRate.ToString(),
                DataType = FusilDataTypes.Decimal.ToString(),
                Caption = "IGST Rate",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 80
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.IGST.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "IGST",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 90
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Net.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "Net",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 90
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Narration.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Narration",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 90
            });

            // The UC reads VN with Convert.ToInt32 and VS as a string. It passes them on as VNo
            // and VS when handing a voucher over for reposting.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = "VN",
                DataType = FusilDataTypes.Int.ToString(),
                Caption = "VS",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 80
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = "VS",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "VNo",
                IsHidden = true,
                Position = _RColList.Count,
                Width = 80
            });
            
  
            // Positions 41 to 45 hold five hidden comma-separated decimal columns, from Cash
            // through CreditVoucher.
            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Cash.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "Cash",
                Position = _RColList.Count,
                Width = 90,
                IsHidden = true
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Card.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "Card",
                Position = _RColList.Count,
                Width = 90,
                IsHidden = true
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.UPI.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "UPI",
                Position = _RColList.Count,
                Width = 90,
                IsHidden = true
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = FCols.Exchange.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "Exchange",
                Position = _RColList.Count,
                IsHidden = true,
                Width = 90
            });

            _RColList.Add(new FusilReportColumnsData() {
                ColumnName = "CreditVoucher",
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "Credit Voucher",
                Position = _RColList.Count,
                IsHidden = true,
                Width = 90
            });

            // Ref Bill No, Remarks and Bill Value are the last visible columns; every column after
            // them is hidden.
            _RColList.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.RefBillNo.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Ref Bill No",               
                Position = _RColList.Count,
                Width = 100
            });

            _RColList.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.Remarks.ToString(),
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Remarks",
                Position = _RColList.Count,
                Width = 100
            });

            _RColList.Add(new FusilReportColumnsData()
            {
                ColumnName = FCols.BillValue.ToString(),
                DataType = FusilDataTypes.DecimalCommaSeparated.ToString(),
                Caption = "Bill Value",
                Position = _RColList.Count,
                Width = 100
            });

            #region Hidden Fields

            // Positions 49 to 51, the final columns, are three hidden String columns: CreatedDate,
            // CreatedTime and CreatedUser.
            _RColList.Add(new FusilReportColumnsData()
            {
                ColumnName = "CreatedDate",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Created Date",
                Position = _RColList.Count,
                Width = 120,
                IsHidden = true
            });

            _RColList.Add(new FusilReportColumnsData()
            {
                ColumnName = "CreatedTime",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Created Time",
                Position = _RColList.Count,
                Width = 120,
                IsHidden = true
            });

            _RColList.Add(new FusilReportColumnsData()
            {
                ColumnName = "CreatedUser",
                DataType = FusilDataTypes.String.ToString(),
                Caption = "Created User",
                Position = _RColList.Count,
                Width = 120,
                IsHidden = true
            });

            #endregion

            // The 52 entries come back in position order, since each was appended with its
            // position equal to its index.
            return _RColList;

        }



    }
}
