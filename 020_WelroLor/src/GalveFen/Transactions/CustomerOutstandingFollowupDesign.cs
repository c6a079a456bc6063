/*
 * Describes the customer outstanding followup report as data. ReportDesign bundles two lists of
 * column descriptors with the name of the stored procedure that supplies the rows.
 * GetReportOptionsList returns the header-level entries: a hidden date, the hidden account key and
 * four buttons. GetReportColumnsList returns the grid columns in display order. Both lists are
 * rebuilt on every call, so each caller gets new lists. CustomerOutstandingFollowupReportUC fills
 * the AccountId option and runs View when it loads, and it restores defaults by calling
 * ReportDesign again.
 */
using CalroVio.Enums;
using CalroVio.Models;
using TellaDex.Helpers;
using FI_MessageLib.Default;
using GarbeVik;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_SessionLib.Constants;
using FI_TransDesigner.CustomControls;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GalveFen.Transactions
{
    public struct CustomerOutstandingFollowupDesign
    {
        /// <summary>
        /// Only ReportDesign assigns this, and because this is a struct, the value lives on the
        /// particular copy that ReportDesign was called on.
        /// </summary>
        int _menuItemId;
        /// <summary>
        /// Builds the whole design in one object initializer, calling both list builders afresh.
        /// UseSP holds SPRunPlace.DESIGNER cast to int, and SPName names the procedure that
        /// produces the rows.
        /// </summary>
        public FusilUserReportData ReportDesign(int menuItemId)
        {
            _menuItemId = menuItemId;
            return new FusilUserReportData()
            {
                reportOptionsList = GetReportOptionsList(),
                reportColumnsList = GetReportColumnsList(),
                UseSP = (int)SPRunPlace.DESIGNER,
                SPName = "FSP_Fin_CustomerOutstandingFollowupReport",                
            };
        }
        /// <summary>
        /// Each entry's Position is colList.Count read before its Add, so positions follow
        /// insertion order: AsAtDate 0, AccountId 1, View 2, Print 3, AdvPrint 4, PrintDesign 5.
        /// Inserting or moving a line renumbers every entry after it.
        /// </summary>
        public System.Collections.Generic.List<FusilReportColumnsData> GetReportOptionsList()
        {
            System.Collections.Generic.List<FusilReportColumnsData> colList = new System.Collections.Generic.List<FusilReportColumnsData>();
            // AsAtDate is a hidden option: the options builder stores today's date, which View
            // sends to the procedure.
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.AsAtDate.ToString(), Caption = FCaptions.AsAtDate, DataType = FusilDataTypes.DateTime.ToString(), IsHidden =true, Position = colList.Count });
            // Hidden account key. The report control writes the chosen customer's id into the
            // option data under FCols.AccountId.ToString(), the same key used here, before it runs
            // View.
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.AccountId.ToString(), Caption = FCaptions.Account, DataType = FusilDataTypes.Lookup.ToString(), IsHidden = true, Position = colList.Count });
            // View is hidden, so the user can't press it; the report control triggers it from its
            // Loaded handler. Buttons use FCols.Button as their data type rather than a
            // FusilDataTypes value.
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.View.ToString(), DataType = FCols.Button.ToString(), IsHidden = true, Position = colList.Count });
            // Print, AdvPrint and PrintDesign stay visible and carry no caption.
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Print.ToString(), DataType = FCols.Button.ToString(), Position = colList.Count });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.AdvPrint.ToString(), DataType = FCols.Button.ToString(), Position = colList.Count });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.PrintDesign.ToString(), DataType = FCols.Button.ToString(), Position = colList.Count });
            return colList;
        }
        public System.Collections.Generic.List<FusilReportColumnsData> GetReportColumnsList()
        {
            // Thirty-two columns, with positions 0 to 31 in the order added. Entries marked
            // IsHidden start hidden, and the rest show at the given width.
            System.Collections.Generic.List<FusilReportColumnsData> colList = new System.Collections.Generic.List<FusilReportColumnsData>();
            // Date is typed Text, unlike the DateTime AsAtDate option; RefBillDate and
            // AgeBasedonDate are also typed Text.
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Date.ToString(), Caption = FCaptions.Date, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Branch.ToString(), Caption = FCaptions.Branch, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.VoucherNo.ToString(), Caption = FCaptions.VoucherNo, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 100 });
            // Party is shown under the Customer caption at width 200, the widest column in this
            // list.
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Party.ToString(), Caption = FCaptions.Customer, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 200 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.PartyPriceList.ToString(), Caption = FCaptions.PriceList, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.PartyDiscStructure.ToString(), Caption = FCaptions.DiscStructure, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Agent.ToString(), Caption = FCaptions.Agent, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 120 });
            // From Code through UserName every column except MobileNo starts hidden, so MobileNo
            // is the only contact field in the default grid.
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Code.ToString(), Caption = FCaptions.Code, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Description.ToString(), Caption = FCaptions.Description, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden = true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.MstGroup.ToString(), Caption = FCaptions.MstGroup, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });            
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.MobileNo.ToString(), Caption = FCaptions.MobileNo, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.AltMobileNo.ToString(), Caption = FCaptions.AltMobileNo, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Address1.ToString(), Caption = FCaptions.Address1, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Address2.ToString(), Caption = FCaptions.Address2, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Address3.ToString(), Caption = FCaptions.Address3, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Email.ToString(), Caption = FCaptions.Email, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.AltEmail.ToString(), Caption = FCaptions.AltEmail, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.VoucherType.ToString(), Caption = FCaptions.VoucherType, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });           
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.Executive.ToString(), Caption = FCaptions.Executive, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });            
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.RefBillDate.ToString(), Caption = FCaptions.RefBillDate, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.RefBillNo.ToString(), Caption = FCaptions.RefBillNo, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.UserName.ToString(), Caption = FCaptions.UserName, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, IsHidden =true, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.AgeBasedonDate.ToString(), Caption = FCaptions.AgeBasedonDate, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 100 });
            // Amounts from BillValue through IGST are typed Double, except CNVNo, which is Text.
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.BillValue.ToString(), Caption = FCaptions.BillValue, DataType = FusilDataTypes.Double.ToString(), Position = colList.Count, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.CNVNo.ToString(), Caption = FCaptions.CNVNo, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 100 });            
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.CNValue.ToString(), Caption = FCaptions.CNValue, DataType = FusilDataTypes.Double.ToString(), Position = colList.Count, Width = 100});
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.BillBalance.ToString(), Caption = FCaptions.BillBalance, DataType = FusilDataTypes.Double.ToString(), Position = colList.Count, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.AV.ToString(), Caption = FCaptions.BillBalance, DataType = FusilDataTypes.Double.ToString(), Position = colList.Count, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.CGST.ToString(), Caption = FCaptions.CGST, DataType = FusilDataTypes.Double.ToString(), Position = colList.Count, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.SGST.ToString(), Caption = FCaptions.SGST, DataType = FusilDataTypes.Double.ToString(), Position = colList.Count, Width = 100 });
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.IGST.ToString(), Caption = FCaptions.IGST, DataType = FusilDataTypes.Double.ToString(), Position = colList.Count, Width = 100 });
            // TransId comes last, at position 31, and starts hidden.
            colList.Add(new FusilReportColumnsData() { ColumnName = FCols.TransId.ToString(), Caption = FCaptions.TransId, DataType = FusilDataTypes.Text.ToString(), Position = colList.Count, Width = 100, IsHidden =true });
            return colList;
        }
    }
}
