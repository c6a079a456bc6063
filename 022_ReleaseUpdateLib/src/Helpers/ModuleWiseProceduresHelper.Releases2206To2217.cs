/*
 * Builds the SQL script text for release updates 2206 to 2217, one private method per release.
 * Each method appends statements to a StringBuilder and returns the joined text. Most of them walk
 * moduleList, map each entry to a GALBEVIKModule through _eth, and add statements only for
 * Accounting or RestaurantManagement. Releases 2206 and 2207 hand off to per-module helpers that
 * return fixed insert and delete batches. The methods for 2208, 2210 to 2213 and 2217 return an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;

using CalroVio.Helpers;
using WelneTor.Helpers;
using CalroVio.Enums;

namespace ReleaseUpdateLib.Helpers
{
	/// <summary>
	/// Each private method emits the script text for one release. The methods use _helper and
	/// _eth, declared in ModuleWiseProceduresHelper.cs; _eth is set by the public entry points.
	/// </summary>
	public partial struct ModuleWiseProceduresHelper
	{
		#region Procedures
		/// <summary>
		/// Appends nothing, so callers get an empty string for this release whatever modules are
		/// passed.
		/// </summary>
		private string AlterProcedures2217(List<string> moduleList)
		{
			StringBuilder strQuery = new StringBuilder();

			return strQuery.ToString();
		}
		private string AlterProcedures2216(List<string> moduleList)
		{
			StringBuilder strQuery = new StringBuilder();
			// These two procedure updates do not depend on moduleList and are appended before any
			// module-specific rows. Each call passes the Series path description and a procedure
			// name to _helper.
			strQuery.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.Series), "FSP_FI_VoucherLogReport"));
			strQuery.AppendLine(_helper.FSPUpdationProcessInRelUpdation(_helper.GetEnumDescription(FileNamePathName.Series), "FSP_FI_UserLoginDetailsReport"));

			// There is no de-duplication. If Accounting appears twice in moduleList, the insert
			// below is appended twice.
			for (int j = 0; j < moduleList.Count; j++)
			{
				if (_eth.GetFIModuleEnumByDescription(moduleList[j]) == GALBEVIKModule.Accounting)//Account
				{
					// Positional VALUES with five columns: menu item 8123, tab 0, tab name H1, an
					// empty query and the procedure name.
					strQuery.AppendLine("Insert Into dbo.LandevelTransExtViewData Values (8123,0,'H1','','FSP_AccSales_Customer_ExtView')");
				}

			}
			return strQuery.ToString();

		}
		private string AlterProcedures2213(List<string> moduleList)
		{
			StringBuilder strQuery = new StringBuilder();

			return strQuery.ToString();
		}
		private string AlterProcedures2212(List<string> moduleList)
		{
			StringBuilder strQuery = new StringBuilder();
			return strQuery.ToString();
		}
		private string AlterProcedures2211(List<string> moduleList)
		{
			StringBuilder strQuery = new StringBuilder();
			return strQuery.ToString();
		}
		private string AlterProcedures2210(List<string> moduleList)
		{
			StringBuilder strQuery = new StringBuilder();
			return strQuery.ToString();
		}
		private string AlterProcedures2209(List<string> moduleList)
		{
			StringBuilder strQuery = new StringBuilder();
			for (int j = 0; j < moduleList.Count; j++)
			{
				if (_eth.GetFIModuleEnumByDescription(moduleList[j]) == GALBEVIKModule.Accounting)
				{
					// Deleting before inserting means a rerun leaves one row each for 8130 and
					// 8136 instead of adding more. The verbatim string keeps both statements in
					// one appended batch.
					string query = @"delete from dbo.LandevelAssignTouchMenu where MenuItemId IN(8130,8136)
                                                        Insert into dbo.LandevelAssignTouchMenu Values(8130,1),(8136,1)";
					strQuery.AppendLine(query);
				}
			}

			return strQuery.ToString();
		}
		private string AlterProcedures2208(List<string> moduleList)
		{
			StringBuilder strQuery = new StringBuilder();


			return strQuery.ToString();
		}
		private string AlterProcedures2207(List<string> moduleList)
		{
			StringBuilder strQuery = new StringBuilder();
			for (int j = 0; j < moduleList.Count; j++)
			{
				// Modules other than the two cases add nothing. An empty moduleList returns an
				// empty string.
				switch (_eth.GetFIModuleEnumByDescription(moduleList[j]))
				{
					case GALBEVIKModule.Accounting:
						strQuery.AppendLine(AccToolTableInsert2207());
						break;
					case GALBEVIKModule.RestaurantManagement:
						strQuery.AppendLine(CYRARELToolTableInsert2207());
						break;
				}
			}


			return strQuery.ToString();

		}
		private string CYRARELToolTableInsert2207()
		{
			StringBuilder strQuery = new StringBuilder();
			// Seven rows are inserted positionally in one statement. Items 8289 and 8329 get the
			// tab 0 pending-id procedure. Items 8289, 8290, 8329 and 8330 get the tab 3 BA-values
			// procedure, and 8246 gets an H1 row.
			strQuery.AppendLine(" Insert into dbo.LandevelTransExtViewData Values " + Environment.NewLine +
			" (8289, 0, 'B1', '', 'FSP_CYRAREL_PendingIdFillingAtExtView'), " + Environment.NewLine +
			" (8329, 0, 'B1', '', 'FSP_CYRAREL_PendingIdFillingAtExtView')," + Environment.NewLine +
			" (8289, 3, 'B1', '', 'FSP_CYRAREL_BAValuesFillingAtEXtView'), " + Environment.NewLine +
			" (8290, 3, 'B1', '', 'FSP_CYRAREL_BAValuesFillingAtEXtView'), " + Environment.NewLine +
			" (8329, 3, 'B1', '', 'FSP_CYRAREL_BAValuesFillingAtEXtView'), " + Environment.NewLine +
			" (8330, 3, 'B1', '', 'FSP_CYRAREL_BAValuesFillingAtEXtView')," + Environment.NewLine +
			" (8246, 0, 'H1', '', 'FSP_CYRAREL_STToBranchToLocationFillAtExtView')");

			// The deletes target 8330 and 8290, while the inserts below use 8289 and 8329. The
			// button names are swapped between the two pairs: Deliveries moves from 8330 to 8329
			// and Receipts from 8290 to 8289.
			strQuery.AppendLine(" delete from dbo.LandevelPendingsSetoff where MenuItemId IN(8330) and ButtonName ='Get Pending Deliveries'  " + Environment.NewLine +
									" delete from dbo.LandevelPendingsSetoff where MenuItemId IN(8290) and ButtonName = 'Get Pending Receipts' ");

			// Positional VALUES with eight columns. This depends on the physical column order of
			// LandevelPendingsSetoff.
			strQuery.AppendLine(" Insert into dbo.LandevelPendingsSetoff Values " + Environment.NewLine +
			" (8289, 'Get Pending Receipts', 'H1', 2032032, 543, 544, 545,1), " + Environment.NewLine +
			" (8329, 'Get Pending Deliveries', 'H1', 2042042, 549, 550, 551,1)");

			// The delete has no WHERE clause, so the whole LandevelAuthData table is emptied and
			// then refilled with exactly the 36 listed rows, each with a second value of 0.
			strQuery.AppendLine(" delete from dbo.LandevelAuthData " + Environment.NewLine +
			" Insert into dbo.LandevelAuthData values   " + Environment.NewLine +
			" (8241, 0), (8243, 0), (8246, 0), (8251, 0), (8253, 0), (8261, 0), (8286, 0), (8061, 0), (8086, 0), (8288, 0), " + Environment.NewLine +
			" (8289, 0), (8290, 0), (8292, 0), (8094, 0), (8296, 0), (8326, 0), (8328, 0), (8329, 0), (8332, 0), (8334, 0), " + Environment.NewLine +
			" (8336, 0), (8002, 0), (8003, 0), (8004, 0), (8005, 0), (8008, 0), (8009, 0), (8012, 0), (8014, 0), (8016, 0), " + Environment.NewLine +
			" (8018, 0), (8022, 0), (8024, 0), (8028, 0), (8034, 0), (8039, 0)");
			return strQuery.ToString();

		}
		private string AccToolTableInsert2207()
		{
			StringBuilder strQuery = new StringBuilder();

			// Unlike the restaurant variant, this one has no LandevelAuthData reset.
			strQuery.AppendLine(" Insert into dbo.LandevelTransExtViewData Values " + Environment.NewLine +
								" (8129, 0, 'B1', '', 'FSP_Acc_PendingIdFillingAtExtView'), " + Environment.NewLine +
								" (8089, 0, 'B1', '', 'FSP_Acc_PendingIdFillingAtExtView')," + Environment.NewLine +
								" (8089, 3, 'B1', '', 'FSP_Acc_BAValuesFillingAtEXtView'), " + Environment.NewLine +
								" (8090, 3, 'B1', '', 'FSP_Acc_BAValuesFillingAtEXtView'), " + Environment.NewLine +
								" (8129, 3, 'B1', '', 'FSP_Acc_BAValuesFillingAtEXtView'), " + Environment.NewLine +
								" (8130, 3, 'B1', '', 'FSP_Acc_BAValuesFillingAtEXtView')," + Environment.NewLine +
								" (8046, 0, 'H1', '', 'FSP_Acc_STToBranchToLocationFillAtExtView')");

			// Follows the same swap as the restaurant version: old button rows on 8130 and 8090
			// are removed, and new ones go on 8129 and 8089.
			strQuery.AppendLine(" delete from dbo.LandevelPendingsSetoff where MenuItemId IN(8130) and ButtonName ='Get Pending Deliveries'  " + Environment.NewLine +
								 " delete from dbo.LandevelPendingsSetoff where MenuItemId IN(8090) and ButtonName = 'Get Pending Receipts' ");

			strQuery.AppendLine(" Insert into dbo.LandevelPendingsSetoff Values " + Environment.NewLine +
								" (8129, 'Get Pending Deliveries', 'H1', 2042042, 534, 535, 536,1), " + Environment.NewLine +
								" (8089, 'Get Pending Receipts', 'H1', 2032032, 528, 529, 530,1)");
			return strQuery.ToString();

		}
		/// <summary>
		/// Dispatches per module in the same way as AlterProcedures2207, but to the 2206 helpers,
		/// which each return a single insert.
		/// </summary>
		private string AlterProcedures2206(List<string> moduleList)
		{
			StringBuilder strQuery = new StringBuilder();
			for (int j = 0; j < moduleList.Count; j++)
			{
				switch (_eth.GetFIModuleEnumByDescription(moduleList[j]))
				{
					case GALBEVIKModule.Accounting:
						strQuery.AppendLine(AccToolTableInsert2206());
						break;
					case GALBEVIKModule.RestaurantManagement:
						strQuery.AppendLine(CYRARELToolTableInsert2206());
						break;
				}
			}


			return strQuery.ToString();

		}
		private string CYRARELToolTableInsert2206()
		{
			// Names the five target columns explicitly, so this insert does not depend on column
			// order. It adds rows for 8330 and 8336.
			return " Insert into dbo.LandevelTransExtViewData(MenuItemId,OtherTabId,TabName,Query,SPName) Values  (8330, 0, 'H1', '', 'FSP_CYRAREL_SalesCustomer_ExtView'), (8336, 0, 'H1', '', 'FSP_CYRAREL_SalesCustomer_ExtView')";
		}
		private string AccToolTableInsert2206()
		{
			// Accounting counterpart for items 8130 and 8136. It uses the same procedure name that
			// AlterProcedures2216 later inserts for 8123.
			return " Insert into dbo.LandevelTransExtViewData(MenuItemId,OtherTabId,TabName,Query,SPName) Values  (8130,0,'H1','','FSP_AccSales_Customer_ExtView'), (8136, 0, 'H1', '', 'FSP_AccSales_Customer_ExtView')";
		}
		#endregion Procedures
	}
}
