/*
 * Shows the company details in fields bound to one CompanyInfoData object. It loads them from the
 * first row of dbo.CompanyDetails and writes them back with a single UPDATE fed by XML. The master
 * combos must have their lists before loading, because each stored id is turned into one of those
 * list items. TextColumns drives both the reflective copy into the object and the generated SET
 * list. In layout-only mode the binding is set, but no list is filled and nothing is read.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_MessageLib.Helper;
using RalsaZa.ToolModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using TellaDex.Helpers;

namespace SymeVex.Views
{
    /// <summary>
    /// The company's details, read from and saved to the one row of dbo.CompanyDetails. The state,
    /// currency and financial year are masters (their MstId is stored); the stock valuation is a
    /// StkValuationMethod (weighted average 1, FIFO 2; 0 is neither), which the accounts reports read.
    /// </summary>
    public partial class CompanyInfo : UserControl
    {
        /// <summary>
        /// The text columns, each named like its CompanyInfoData property.
        /// </summary>
        static readonly string[] TextColumns = { "Address1", "Address2", "City", "PIN", "WebSite", "TIN", "GST", "CENo", "CEDivision", "ReleaseLocation", "DocumentLocation", "BackupLocation" };

        readonly CompanyInfoData _data = new CompanyInfoData();

        public CompanyInfo() : this(false)
        {
        }

        /// <summary>
        /// With layoutOnly the fields are laid out but nothing is read (the screen configuration
        /// only reads the layout).
        /// </summary>
        public CompanyInfo(bool layoutOnly)
        {
            InitializeComponent();
            // Set even in layout-only mode, so the bindings resolve against an empty object.
            wpCompanyInfo.DataContext = _data;
            if (!layoutOnly)
            {
                GetMstListHelper lists = new GetMstListHelper();
                comboState.ItemsSource = lists.GetAllCommonMstDataByTypeId(Convert.ToInt64(MstTypeGroups.StateMaster));
                comboCurrency.ItemsSource = lists.GetAllCommonMstDataByTypeId(Convert.ToInt64(MstTypeId.Currencyaccounting));
                comboFinancialYear.ItemsSource = lists.GetMastersByTypeId(Convert.ToInt32(MstTypeId.FinancialYear));
                comboStkValuation.ItemsSource = Enum.GetValues(typeof(StkValuationMethod)).Cast<StkValuationMethod>().Select(x => new MstType((int)x, new CalroVio.Helpers.EnumsDescHelper().GetEnumDescription(x))).ToList();
                // Runs after the combo lists are set, because Pick and the valuation lookup search
                // those lists.
                LoadCompanyDetails();
            }
        }

        private void LoadCompanyDetails()
        {
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery("select top(1) * from dbo.CompanyDetails");
            // With no table or no row, the fields keep the values of a new CompanyInfoData.
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            DataRow row = dt.Rows[0];
            // CompanyName, ContactPerson, MobileNo and Email are read here but are not in
            // TextColumns, so the save below does not write them.
            _data.CompanyName = Text(row, "CompanyName");
            _data.ContactPerson = Text(row, "ContactPerson");
            _data.MobileNo = Text(row, "MobileNo");
            _data.Email = Text(row, "Email");
            // Each name must be both a column and a CompanyInfoData property. GetProperty returns
            // null for an unknown property and SetValue then throws, whereas a missing column only
            // gives empty text.
            foreach (string column in TextColumns)
            {
                typeof(CompanyInfoData).GetProperty(column).SetValue(_data, Text(row, column));
            }
            _data.MstState = Pick(comboState, Number(row, "State"));
            _data.CompanyCurrency = Pick(comboCurrency, Number(row, "CompanyCurrencyId"));
            _data.FinancialYear = Pick(comboFinancialYear, Number(row, "FinancialYearId"));
            _data.StkValuation = ((List<MstType>)comboStkValuation.ItemsSource).FirstOrDefault(x => x.Id == Number(row, "StkValuation")) ?? new MstType();
            _data.MobileNoValidate = (int)Number(row, "MobileNoValidate");
            // Only 1 ticks the box. Saving writes the box back as 1 or 0, so a stored 2 becomes 0.
            chkMobileNoValidate.IsChecked = _data.MobileNoValidate == 1;
        }

        private static string Text(DataRow row, string column)
        {
            // A missing column and a DBNull value both give empty text.
            return row.Table.Columns.Contains(column) ? row[column].ToString() : string.Empty;
        }

        private static long Number(DataRow row, string column)
        {
            long value;
            // TryParse leaves 0 when parsing fails: "12" gives 12, while "" or "12.5" gives 0.
            long.TryParse(Text(row, column), out value);
            return value;
        }

        private static CommonMstData Pick(ComboBox combo, long id)
        {
            // Expects the combo's ItemsSource to be a List<CommonMstData>. An id with no match
            // gives a new CommonMstData, not null.
            return ((List<CommonMstData>)combo.ItemsSource).FirstOrDefault(x => x.Id == id) ?? new CommonMstData();
        }

        /// <summary>
        /// Updates the company row; the values go in as the @input XML parameter.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            _data.MobileNoValidate = chkMobileNoValidate.IsChecked == true ? 1 : 0;
            // Every TextColumns name becomes an attribute. A null property value becomes empty
            // text, so each attribute is always present.
            XElement input = new XElement("CompanyInfoData",
                TextColumns.Select(x => new XAttribute(x, typeof(CompanyInfoData).GetProperty(x).GetValue(_data) ?? string.Empty)),
                new XAttribute("State", _data.MstState.Id),
                new XAttribute("CompanyCurrencyId", _data.CompanyCurrency.Id),
                new XAttribute("FinancialYearId", _data.FinancialYear.Id),
                new XAttribute("StkValuation", _data.StkValuation.Id),
                new XAttribute("MobileNoValidate", _data.MobileNoValidate));
            // For City, the joined part adds City = @input.value('(/CompanyInfoData/@City)[1]',
            // 'nvarchar(max)'). There is no WHERE clause, so every row of the table takes these
            // values.
            string query = "Update dbo.CompanyDetails Set " +
                string.Join(", ", TextColumns.Select(x => x + " = @input.value('(/CompanyInfoData/@" + x + ")[1]', 'nvarchar(max)')")) +
                ", State = @input.value('(/CompanyInfoData/@State)[1]', 'bigint')" +
                ", CompanyCurrencyId = @input.value('(/CompanyInfoData/@CompanyCurrencyId)[1]', 'bigint')" +
                ", FinancialYearId = @input.value('(/CompanyInfoData/@FinancialYearId)[1]', 'bigint')" +
                ", StkValuation = @input.value('(/CompanyInfoData/@StkValuation)[1]', 'int')" +
                ", MobileNoValidate = @input.value('(/CompanyInfoData/@MobileNoValidate)[1]', 'int')";
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(input, query);
            if (string.IsNullOrEmpty(result))
            {
                new MSGHelper().MessageBox(MessageType.Success, "Company details saved.");
            }
            else
            {
                new MSGHelper().MessageBox(MessageType.Error, result);
            }
        }
    }
}
