/*
 * Builds T-SQL text that seeds master rows into dbo.Mst and its side tables: tax rate types,
 * currencies, tax classes and tax accounts. Each method returns a script string and runs nothing
 * itself. GetZRATaxRatesScript and GetZRACurrenciesScript wrap every insert in an "if not exists"
 * check on MstId, so rerunning their scripts skips rows that are already present.
 * GetTaxClassesScript and GetTaxAccountsScript instead return a single multi-row INSERT with no
 * such check. No method reads or writes any instance state of the struct.
 */
using System;
using System.Text;
using CalroVio;
using CalroVio.Enums;

namespace WelneTor.Helpers
{
	public partial struct MstScript
	{
		/// <summary>
		/// Returns twelve guarded blocks. The first six add the tax-rate rows to dbo.Mst under the
		/// TaxTypes parent, with codes A, B, C1, C2, C3 and D. The last six add the matching
		/// dbo.MstTaxRates rows under the same MstIds.
		/// </summary>
		public string GetZRATaxRatesScript()
		{
			StringBuilder sbSql = new StringBuilder();
			// Reads the clock once, so every row in the script gets the same CreatedDate and
			// CreatedTime. "HH" is a 24-hour clock, so half past three in the afternoon becomes
			// 15:30:00. The ':' in the pattern is the culture's time separator.
			var DT = DateTime.Now;
			string date = DT.ToString("yyyy-MM-dd");
			string time = DT.ToString("HH:mm:ss");

			// Each block has the form "if not exists (...) Begin Insert ... End". TypeId and
			// RoleId are both 1108 and UserId is 1. Name is whatever GetEnumDescription returns
			// for the enum member, placed between single quotes.
			sbSql.AppendLine($"if not exists (select MstId from dbo.Mst where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_17_5)})\r\n Begin\r\n " +
				$"Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) \r\n " +
				$"Values ({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_17_5)}, '{GetEnumDescription(MstIdsEnum.CnG_Standard_Rate_17_5)}', 1108, {Convert.ToInt64(MstIdsEnum.TaxTypes)}, 'A', '', 0, 0, 1108, 1, '{date}', '{time}')" +
				$"\r\nEnd");
			sbSql.AppendLine($"if not exists (select MstId from dbo.Mst where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_16_5)})\r\n Begin\r\n " +
				$"Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) \r\n " +
				$"Values ({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_16_5)}, '{GetEnumDescription(MstIdsEnum.CnG_Standard_Rate_16_5)}', 1108, {Convert.ToInt64(MstIdsEnum.TaxTypes)}, 'B', '', 0, 0, 1108, 1, '{date}', '{time}')" +
				$"\r\n End");
			sbSql.AppendLine($"if not exists (select MstId from dbo.Mst where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Zero_Rated)})\r\n Begin\r\n " +
				$"Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) \r\n " +
				$"Values ({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Zero_Rated)}, '{GetEnumDescription(MstIdsEnum.CnG_Standard_Rate_Zero_Rated)}', 1108, {Convert.ToInt64(MstIdsEnum.TaxTypes)}, 'C1', '', 0, 0, 1108, 1, '{date}', '{time}')" +
				$"\r\n End");
			sbSql.AppendLine($"if not exists (select MstId from dbo.Mst where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Municipal_Service_Exempt)})\r\n Begin\r\n " +
				$"Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) \r\n " +
				$"Values ({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Municipal_Service_Exempt)}, '{GetEnumDescription(MstIdsEnum.CnG_Standard_Rate_Municipal_Service_Exempt)}', 1108, {Convert.ToInt64(MstIdsEnum.TaxTypes)}, 'C2', '', 0, 0, 1108, 1, '{date}', '{time}')\r\n End");
			sbSql.AppendLine($"if not exists (select MstId from dbo.Mst where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Exempt_by_other_Government_Act)})\r\n Begin\r\n " +
				$"Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) \r\n " +
				$"Values ({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Exempt_by_other_Government_Act)}, '{GetEnumDescription(MstIdsEnum.CnG_Standard_Rate_Exempt_by_other_Government_Act)}', 1108, {Convert.ToInt64(MstIdsEnum.TaxTypes)}, 'C3', '', 0, 0, 1108, 1, '{date}', '{time}')\r\n End");
			sbSql.AppendLine($"if not exists (select MstId from dbo.Mst where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Out_of_Scope)})\r\n Begin\r\n " +
				$"Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) \r\n " +
				$"Values ({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Out_of_Scope)}, '{GetEnumDescription(MstIdsEnum.CnG_Standard_Rate_Out_of_Scope)}', 1108, {Convert.ToInt64(MstIdsEnum.TaxTypes)}, 'D', '', 0, 0, 1108, 1, '{date}', '{time}')" +
				$"\r\n End");

			// The MstTaxRates blocks come after all six dbo.Mst blocks, so each rate row is added
			// once its master row with the same MstId is in place. The first two rows get
			// TaxTypeId 1 and VATRate 16; the other four get 0 and 0.
			sbSql.AppendLine($"if not exists (select MstId from dbo.MstTaxRates where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_17_5)})\r\n Begin\r\n" +
				$" Insert into dbo.MstTaxRates(MstId, TaxTypeId, VATRate) \r\n Values({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_17_5)}, 1, 16)\r\n End");
			sbSql.AppendLine($"if not exists (select MstId from dbo.MstTaxRates where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_16_5)})\r\n Begin\r\n" +
				$" Insert into dbo.MstTaxRates(MstId, TaxTypeId, VATRate) \r\n Values({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_16_5)}, 1, 16)\r\n End");
			sbSql.AppendLine($"if not exists (select MstId from dbo.MstTaxRates where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Zero_Rated)})\r\n Begin\r\n" +
				$" Insert into dbo.MstTaxRates(MstId, TaxTypeId, VATRate) \r\n Values({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Zero_Rated)}, 0, 0)\r\n End");
			sbSql.AppendLine($"if not exists (select MstId from dbo.MstTaxRates where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Municipal_Service_Exempt)})\r\n Begin\r\n" +
				$" Insert into dbo.MstTaxRates(MstId, TaxTypeId, VATRate) \r\n Values({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Municipal_Service_Exempt)}, 0, 0)\r\n End");
			sbSql.AppendLine($"if not exists (select MstId from dbo.MstTaxRates where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Exempt_by_other_Government_Act)})\r\n Begin\r\n" +
				$" Insert into dbo.MstTaxRates(MstId, TaxTypeId, VATRate) \r\n Values({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Exempt_by_other_Government_Act)}, 0, 0)\r\n End");
			sbSql.AppendLine($"if not exists (select MstId from dbo.MstTaxRates where MstId = {Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Out_of_Scope)})\r\n Begin\r\n" +
				$" Insert into dbo.MstTaxRates(MstId, TaxTypeId, VATRate) \r\n Values({Convert.ToInt64(MstIdsEnum.CnG_Standard_Rate_Out_of_Scope)}, 0, 0)\r\n End");

			// The result is blocks joined by AppendLine's newline, with no GO separators, so the
			// caller can run it as one batch.
			return sbSql.ToString();
		}

		/// <summary>
		/// Returns two guarded blocks per currency: a dbo.Mst row under the Currencies parent, then
		/// a dbo.MstCurrency row holding its symbol and country. Six currencies give twelve blocks.
		/// </summary>
		public string GetZRACurrenciesScript()
		{
			StringBuilder sbSql = new StringBuilder();
			var DT = DateTime.Now;
			string date = DT.ToString("yyyy-MM-dd");
			string time = DT.ToString("HH:mm:ss");

			{
				// Each tuple supplies both rows for one currency. Name comes from
				// GetEnumDescription(MstId). Code and Description come from the tuple's strings,
				// and Symbol and Country feed only MstCurrency. Adding a currency means adding a
				// tuple with an MstIdsEnum member.
				foreach ((MstIdsEnum MstId, string Code, string Description, string Symbol, string Country) xMst in new[]
				{
					(MstIdsEnum.MST_CURRENCY_USD,"USD", "United States Dollar", "$", "United States"),
					(MstIdsEnum.MST_CURRENCY_ZAR,"ZAR", "South African Rand", "ZAR", "South Africa"),
					(MstIdsEnum.MST_CURRENCY_ZMW,"ZMW", "Zambian kwacha", "ZK", "Zambia"),
					( MstIdsEnum.MST_CURRENCY_GBP,"GBP", "Pound Sterling", "£", "United Kingdom"),
					(MstIdsEnum.MST_CURRENCY_CNY,"CNY", "Chinese Yuan", "¥","China"),
					(MstIdsEnum.MST_CURRENCY_EURO ,"EUR", "Euro", "€","Eurozone"),
				})
				{
					// The runs of spaces only indent the generated SQL text and have no effect on
					// how it executes. TypeId and RoleId are both 1187 here.
					sbSql.AppendLine($"if not exists (select MstId from dbo.Mst where MstId = {Convert.ToInt64(xMst.MstId)})\r\n" + "                         " + "Begin\r\n" +
						"                         " + "    " + "Insert Into dbo.Mst(MstId, Name, TypeId, ParentId, Code, Description, Inactive, GroupId, RoleId, UserId, CreatedDate, CreatedTime) \r\n" +
						"                         " + "    " + $"Values ({Convert.ToInt64(xMst.MstId)}, '{GetEnumDescription(xMst.MstId)}', 1187, {Convert.ToInt64(MstIdsEnum.Currencies)}, '{xMst.Code}', '{xMst.Description}', 0, 0, 1187, 1, '{date}', '{time}')" +
						"\r\n" + "                         " + "End");

					// This block is appended right after the currency's Mst block inside the same
					// loop pass, so every currency's master row comes before its MstCurrency row.
					sbSql.AppendLine($"if not exists (select MstId from dbo.MstCurrency where MstId = {Convert.ToInt64(xMst.MstId)})\r\n" + "                         " + "Begin\r\n" +
						"                         " + "    " + "Insert into dbo.MstCurrency(MstId, CurrencySymbol, CurrencyCountry) \r\n" +
						"                         " + "    " + $"Values ({Convert.ToInt64(xMst.MstId)}, '{xMst.Symbol}', '{xMst.Country}')" +
						"\r\n" + "                         " + "End");
				}
			}
			// The extra brace block around the loop only scopes the loop and changes nothing in
			// the output.
			return sbSql.ToString();
		}

		/// <summary>
		/// Gets the date and time through GetDateYYYYmmDD and GetTimeByTimeFormat rather than
		/// DateTime.Now. It returns one INSERT with two value rows, StandardRates and
		/// NonStandardRates, both under the TaxClasses parent.
		/// </summary>
		public string GetTaxClassesScript()
		{
			string date = GetDateYYYYmmDD();
			string time = GetTimeByTimeFormat();

			// Only the first row ends in a comma followed by Environment.NewLine. Adding a row
			// means adding a comma after the current last tuple. Code and Description are empty
			// strings, and TypeId and RoleId are both 1107.
			return " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values (" +
				Convert.ToInt64(MstIdsEnum.StandardRates).ToString() + ", '" + GetEnumDescription(MstIdsEnum.StandardRates) + "', 1107, " + Convert.ToInt64(MstIdsEnum.TaxClasses).ToString() +
				", '', '', 0, 0, 1107, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.NonStandardRates).ToString() + ", '" + GetEnumDescription(MstIdsEnum.NonStandardRates) + "', 1107, " + Convert.ToInt64(MstIdsEnum.TaxClasses).ToString() +
				", '', '', 0, 0, 1107, 1,'" + date + "', '" + time + "') ";
		}

		/// <summary>
		/// Returns one INSERT with twenty value rows of account entries. Nothing checks whether the
		/// rows already exist, unlike the ZRA scripts above.
		/// </summary>
		public string GetTaxAccountsScript()
		{
			string date = GetDateYYYYmmDD();
			string time = GetTimeByTimeFormat();

			// Most rows have TypeId 1010, ParentId 34, GroupId 0 and RoleId 101. The four stock
			// rows and the Contra Accounts Payable row use TypeId 1011 instead.
			return " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_CONTRA_ZRA_REFUNDS_CONTROL_ACCOUNT).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_CONTRA_ZRA_REFUNDS_CONTROL_ACCOUNT) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Cash_Control_Account).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Cash_Control_Account) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Asset_Other_Assets).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Asset_Other_Assets) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_CONTRA_OTHER_ASSETS_REVENUE_ACCOUNT).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_CONTRA_OTHER_ASSETS_REVENUE_ACCOUNT) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Asset_Fixed_Asset).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Asset_Fixed_Asset) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Contra_Other_Revenue).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Contra_Other_Revenue) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_CONTRA_LEASES_DISPOSALS_ACCOUNT).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_CONTRA_LEASES_DISPOSALS_ACCOUNT) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_CONTRA_LEASES_GRANTED_ACCOUNT).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_CONTRA_LEASES_GRANTED_ACCOUNT) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Contra_Expense_Depreciation_Account).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Contra_Expense_Depreciation_Account) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Contra_Asset_Depreciation_Account).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Contra_Asset_Depreciation_Account) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Contra_Stock_Received_Not_Invoiced_Account).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Contra_Stock_Received_Not_Invoiced_Account) + "', 1011, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "')," + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Contra_Stock_Received_Not_Invoiced_Control_Account_Purchase_Returns).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Contra_Stock_Received_Not_Invoiced_Control_Account_Purchase_Returns) + "', 1011, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "')," + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Contra_Stock_Issued_Not_Invoiced_Account).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Contra_Stock_Issued_Not_Invoiced_Account) + "', 1011, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "')," + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Contra_Stock_Issued_Not_Invoiced_Control_Account_Sales_Returns).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Contra_Stock_Issued_Not_Invoiced_Control_Account_Sales_Returns) + "', 1011, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "')," + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Contra_Accounts_Receivable).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Contra_Accounts_Receivable) + "', 1010, 21, '', '', 0, 1, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Contra_Accounts_Payable).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Contra_Accounts_Payable) + "', 1011, 22, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Accounts_Receivable_Control_Account).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Accounts_Receivable_Control_Account) + "', 1010, " + Convert.ToInt64(MstIdsEnum.CnG_Contra_Accounts_Receivable).ToString() + ", '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Asset_Land).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Asset_Land) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Asset_Buildings).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Asset_Buildings) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "'), " + System.Environment.NewLine +
				" (" + Convert.ToInt64(MstIdsEnum.CnG_Asset_Investment_Property).ToString() + ", '" + GetEnumDescription(MstIdsEnum.CnG_Asset_Investment_Property) + "', 1010, 34, '', '', 0, 0, 101, 1,'" + date + "', '" + time + "') ";
		}
	}
}
