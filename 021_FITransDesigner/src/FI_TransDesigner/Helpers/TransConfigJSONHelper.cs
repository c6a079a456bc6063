/*
 * Builds the transaction designer's screen configuration from saved JSON layout entries and from
 * database rows, producing column, header and body settings in FTransFeaturesData and
 * TransColumnPropertiesData lists. The database readers put a SQL query together over tables named
 * by FTables members, run it through GetDataBaseResultHelper and map each returned row. The JSON
 * readers walk the children of a JToken, match each entry to existing columns or BFD/HFD entries
 * by name and address, and copy over the keys that are present. Several methods change the lists
 * inside the configData they receive and also return it. GetBodyPropertiesData hands summary view
 * entries to GetUserDefunedSummaryViewBurrons.
 */
using CalveRel.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.TransData;
using GarbeVik.Helpers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using FI_TransDesigner.Configuration;

namespace FI_TransDesigner.Helpers
{
    public struct TransConfigJSONHelper
    {
        private object _obj;
        public TransConfigJSONHelper(object obj)
        {
            _obj = obj;
        }

		/// <summary>
		/// Returns one entry per row of the pending setoff table for the menu item. When the query
		/// yields no table or no rows it returns null, not an empty array, so callers must check
		/// for null. PendingTypeId goes through Convert.ToInt32, so a DBNull value in that column
		/// throws.
		/// </summary>
		public FusilCustomPendingsSetoffData[] GetCustomPendingSetoffButtons(int menuItemId)
		{
			FusilCustomPendingsSetoffData[] obj = null;
			string query = " ";
			// The table name is the FTables member's name, and the filter value is the int menu
			// item id turned into text.
			query +=" select ButtonName, TabName, PendingTypeId from dbo." + FTables.LandevelCustomPendingsSetoff.ToString() + " where MenuItemId = " + menuItemId;
			var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
			if (dt != null && dt.Rows.Count > 0)
			{
				obj = new FusilCustomPendingsSetoffData[dt.Rows.Count];

				for (int i = 0; i < dt.Rows.Count; i++)
				{
					obj[i] = new FusilCustomPendingsSetoffData();
					obj[i].ButtonName = dt.Rows[i]["ButtonName"].ToString();
					obj[i].PendingTypeId = Convert.ToInt32(dt.Rows[i]["PendingTypeId"]);
					obj[i].TabName = dt.Rows[i]["TabName"].ToString();
				}
			}
			return obj;
		}

		/// <summary>
		/// Follows the same pattern as GetCustomPendingSetoffButtons but reads only ButtonName and
		/// TabName. It also returns null rather than an empty array when nothing is found.
		/// </summary>
		public FusilCustomFillingData[] GetFusilCustomFillingData(int menuItemId)
		{
			FusilCustomFillingData[] obj = null;
			string query = " ";
			query += " select ButtonName, TabName from dbo." + FTables.FusilCustomFillingData.ToString() + " where MenuItemId = " + menuItemId;
			var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
			if (dt != null && dt.Rows.Count > 0)
			{
				obj = new FusilCustomFillingData[dt.Rows.Count];

				for (int i = 0; i < dt.Rows.Count; i++)
				{
					obj[i] = new FusilCustomFillingData();
					obj[i].ButtonName = dt.Rows[i]["ButtonName"].ToString();
					obj[i].TabName = dt.Rows[i]["TabName"].ToString();
				}
			}
			return obj;
		}

		/// <summary>
		/// Applies per-tab body settings from a JSON array by matching each entry's TabName against
		/// BFD addresses. Entries are skipped when BfdList is null or empty or when no BFD matches.
		/// SummaryView items under an entry become header button columns. The same configData is
		/// changed and returned.
		/// </summary>
		public FTransFeaturesData GetBodyPropertiesData(JToken jsonData, FTransFeaturesData configData)
		{
            foreach (JObject jobj in jsonData.Children())
            {
                string tabName = (string)jobj["TabName"];
                if (configData.BfdList != null && configData.BfdList.Count > 0)
                {
					// Working copy of the list. RequiredDefaultRow updates replace elements here
					// and then assign it back as configData.BfdList, so later JSON entries start
					// from the updated list.
					List<BFD> bfdList = configData.BfdList.ToList();
					#region SetReadonlyAndRequired

					// Only the first BFD with the tab's address receives the three flag setters
					// below. Other BFDs sharing that address are left as they are.
					List<BFD> bfd = configData.BfdList.Where(x => x.address.Equals(tabName)).ToList();
					if (bfd != null && bfd.Count > 0)
					{
						// Each flag key is optional and is cast to int. A key that is present but
						// holds a non-numeric value makes the cast throw.
						if (jobj["DonotShowFilterRow"] != null)
						{
							bfd[0].SetDonotShowFilterRow((int)jobj["DonotShowFilterRow"]);
						}
						if (jobj["DonotRequiredRowDelete"] != null)
						{
							bfd[0].SetDonotRequiredRowDelete((int)jobj["DonotRequiredRowDelete"]);
						}
						if (jobj["DonotRequiredRowModify"] != null)
						{
							bfd[0].SetDonotRequiredRowModify((int)jobj["DonotRequiredRowModify"]);
						}
						if (jobj["RequiredDefaultRow"] != null)
						{
							int tIndex = bfdList.FindIndex(x => x.address.Equals(tabName));
							if (tIndex != -1)
							{
								// When row adding is enabled for the logged-in user, a BFD that
								// already requires a default row keeps 1 whatever the JSON says.
								// For example, stored 1 with JSON 0 gives 1, and stored 0 with
								// JSON 1 gives 1. In every other case the JSON value is used.
								if (FI_SessionLib.Constants.LoginUserOptions.EnableRowAdding)
								{
									if (bfdList[tIndex].RequiredDefaultRow == 1)
									{
										// SetRequiredDefaultRow returns the BFD to keep, so its
										// result is written back into the list at the same index.
										bfdList[tIndex] = bfdList[tIndex].SetRequiredDefaultRow(1, bfdList[tIndex]);
										configData.BfdList = bfdList;
									}
									else
									{
										bfdList[tIndex] = bfdList[tIndex].SetRequiredDefaultRow((int)jobj["RequiredDefaultRow"], bfdList[tIndex]);
										configData.BfdList = bfdList;
									}
								}
								else
								{
									bfdList[tIndex] = bfdList[tIndex].SetRequiredDefaultRow((int)jobj["RequiredDefaultRow"], bfdList[tIndex]);
									configData.BfdList = bfdList;
								}

							}
						}

						// SummaryView is optional, but when present it must be a JSON array. Each
						// item needs ButtonName, Keys, Values and Address, because calling
						// ToString on a missing key fails.
						JArray jsonSummaryViewData = (JArray)jobj["SummaryView"];
						if (jsonSummaryViewData != null)
						{
							foreach (JObject jObjSummaryView in jsonSummaryViewData.Children())
							{
								KeyValuesColumnsData data = new KeyValuesColumnsData();
								data.ButtonName = jObjSummaryView["ButtonName"].ToString();
								data.Keys = jObjSummaryView["Keys"].ToString();
								data.Values = jObjSummaryView["Values"].ToString();
								data.Address = jObjSummaryView["Address"].ToString();
								// The return value is not used here, because the helper adds the
								// new column and header directly to the lists held by configData.
								GetUserDefunedSummaryViewBurrons(data, configData);
							}
						}

					}
					#endregion

				}
            }

            return configData;
		}

		/// <summary>
		/// Adds a summary view button as a dynamic header column on the FTabs.Tab address; a null
		/// or empty ButtonName leaves configData unchanged. The column name is the button name with
		/// all whitespace removed, so "Show Details" becomes "ShowDetails". The position is one
		/// past the current header column count, so 4 existing columns gives position 5.
		/// </summary>
		public FTransFeaturesData GetUserDefunedSummaryViewBurrons(KeyValuesColumnsData data, FTransFeaturesData configData)
		{
			if (!string.IsNullOrEmpty(data.ButtonName))
			{
				var columnsInHeader = new FusilDesignerHelper().GetHeaderColsList(FTabs.Tab.ToString(), configData);
				TransColumnPropertiesData col = new TransColumnPropertiesData();
				col.ColumnName = new string(data.ButtonName.Where(x => !char.IsWhiteSpace(x)).ToArray());
				col.Caption = data.ButtonName;
				col.Address = FTabs.Tab.ToString();
				col.DataType = FDataTypes.Button.ToString();
				col.Position = configData.HeaderColsList.Count + 1;
				col.ColumnType = FTransColumnType.Dynamic_Column.ToString();
				col.IsHidden = false;
				// The whole KeyValuesColumnsData is kept in Tag, so the button's keys, values and
				// address stay attached to the column.
				col.Tag = data;

				// If no header column exists yet for that tab, an HFD with the tab's address is
				// added as well. That way HfdList gains an entry for the tab along with the
				// column.
				if (columnsInHeader != null && columnsInHeader.Count() > 0)
				{
					configData.HeaderColsList.Add(col);
				}
				else
				{
					HFD header = new HFD(0);
					header.address = FTabs.Tab.ToString();
					configData.HeaderColsList.Add(col);
					configData.HfdList.Add(header);
				}
			}
			return configData;
		}

		/// <summary>
		/// Turns each JSON entry into a TransConfigPropertiesData marked as modified. RowSpan and
		/// ColSpan are optional. RequiredPopup, RowDefinition and ColDefinition are cast directly,
		/// so an entry missing any of them makes the conversion throw. The singular JSON keys
		/// RowDefinition and ColDefinition fill RowDefinitions and ColumnDefinitions.
		/// </summary>
		public List<TransConfigPropertiesData> GetConfigPropertiesData(JToken jsonData)
		{
			List<TransConfigPropertiesData> prop = new List<TransConfigPropertiesData>();
			foreach (JObject jobj in jsonData.Children())
			{
				TransConfigPropertiesData pro = new TransConfigPropertiesData();
				pro.TabName = (string)jobj["TabName"];
				pro.GBName = (string)jobj["GBName"];
				if (jobj["RowSpan"] != null)
				{
					pro.RowSpan = (int)jobj["RowSpan"];
				}
				if (jobj["ColSpan"] != null)
				{
					pro.ColSpan = (int)jobj["ColSpan"];
				}
				pro.RequiredPopup = (bool)jobj["RequiredPopup"];
				pro.RowDefinitions = (int)jobj["RowDefinition"];
				pro.ColumnDefinitions = (int)jobj["ColDefinition"];
				pro.RowModified = true;
				prop.Add(pro);
			}
			return prop;
		}

		/// <summary>
		/// Copies layout properties onto headers and bodies by matching each HFD or BFD address
		/// against the TabName of PropetiesList entries. Only the first matching entry is used.
		/// Nothing happens when PropetiesList is null or empty. HfdList and BfdList are read
		/// without null checks, so both must exist.
		/// </summary>
		public FTransFeaturesData AssignPropetyValuesToScreens(FTransFeaturesData configData)
		{
			if (configData.PropetiesList != null && configData.PropetiesList.Count > 0)
			{
				if (configData.HfdList.Count > 0)
				{
					for (int i = 0; i < configData.HfdList.Count; i++)
					{
						List<TransConfigPropertiesData> tPropetiesListHeader = configData.PropetiesList.Where(x => x.TabName.Equals(configData.HfdList[i].address)).ToList();
						if (tPropetiesListHeader.Count > 0)
						{
							// The element is read out, changed and stored back at index i. This
							// keeps the update in the list whether HFD is a class or a struct.
							HFD hfdDt = configData.HfdList[i];
							hfdDt.GBName = tPropetiesListHeader[0].GBName;
							hfdDt.RowSpan = tPropetiesListHeader[0].RowSpan;
							hfdDt.ColSpan = tPropetiesListHeader[0].ColSpan;
							hfdDt.RowDefinitions = tPropetiesListHeader[0].RowDefinitions;
							hfdDt.ColumnDefinitions = tPropetiesListHeader[0].ColumnDefinitions;
							hfdDt.RequiredPopup = tPropetiesListHeader[0].RequiredPopup;
							configData.HfdList[i] = hfdDt;
						}
					}
				}
				if (configData.BfdList.Count > 0)
				{
					for (int i = 0; i < configData.BfdList.Count; i++)
					{
						List<TransConfigPropertiesData> tPropetiesListBody = configData.PropetiesList.Where(x => x.TabName.Equals(configData.BfdList[i].address)).ToList();
						if (tPropetiesListBody.Count > 0)
						{
							BFD bfdDt = configData.BfdList[i];
							// For bodies the group box name is stored in TabName, and
							// RequiredPopup is not copied, unlike the header branch above.
							bfdDt.TabName = tPropetiesListBody[0].GBName;
							bfdDt.RowSpan = tPropetiesListBody[0].RowSpan;
							bfdDt.ColSpan = tPropetiesListBody[0].ColSpan;
							bfdDt.RowDefinitions = tPropetiesListBody[0].RowDefinitions;
							bfdDt.ColumnDefinitions = tPropetiesListBody[0].ColumnDefinitions;
							configData.BfdList[i] = bfdDt;
						}
					}
				}
			}
			return configData;
		}

		/// <summary>
		/// Applies saved JSON column settings to columns already in columnsList, matched on both
		/// ColumnName and Address; JSON entries with no match are skipped. The returned list holds
		/// only the matched, updated columns. Position, IsReadOnly, IsRequired and IsHidden are
		/// required keys. The other keys apply only when present, and the styling strings only when
		/// non-empty. Derived master-property columns are appended to columnsList itself, not to
		/// the returned list.
		/// </summary>
		public List<TransColumnPropertiesData> GetConfigColsList(JToken jsonData, List<TransColumnPropertiesData> columnsList)
		{
			GetMstListHelper gmHelper = new GetMstListHelper();
			List<TransColumnPropertiesData> colsListTemp = new List<TransColumnPropertiesData>();
			foreach (JObject jobj in jsonData.Children())
			{
				List<TransColumnPropertiesData> transColumns = columnsList.Where(x => x.ColumnName.Equals((string)jobj["ColumnName"]) && x.Address.Equals((string)jobj["Address"])).ToList();
				if (transColumns != null && transColumns.Count() > 0)
				{
					TransColumnPropertiesData col = transColumns[0];

					col.Position = (int)jobj["Position"];
					// A missing or empty Caption keeps the column's current caption.
					if (!string.IsNullOrEmpty((string)jobj["Caption"]))
					{
						col.Caption = (string)jobj["Caption"];
					}
					else
					{
						col.Caption = transColumns[0].Caption;
					}
					col.IsReadOnly = (bool)jobj["IsReadOnly"];
					col.IsRequired = (bool)jobj["IsRequired"];
					col.IsHidden = (bool)jobj["IsHidden"];
					if (jobj["Height"] != null)
					{
						col.Height = (double)jobj["Height"];
					}
					if (jobj["Width"] != null)
					{
						col.Width = (double)jobj["Width"];
					}

					if (jobj["GroupValue"] != null)
					{
						col.GroupValue = (string)jobj["GroupValue"];
						var groupValue = (string)jobj["GroupValue"];
						if (!string.IsNullOrEmpty(groupValue))
						{
							// GroupValue is a comma-separated list of master ids. For example,
							// "3,7" adds two selected entries with ids 3 and 7, each named by
							// GetMstNameById. A non-numeric item makes Convert.ToInt64 throw.
							var arrayValues = groupValue.Split(',');
							if (arrayValues != null && arrayValues.Count() > 0)
							{
								foreach (var item in arrayValues)
								{
									ReportSelectionCommonMstData data = new ReportSelectionCommonMstData();
									data.Id = Convert.ToInt64(item);
									data.Name = gmHelper.GetMstNameById(item);
									data.Selected = true;
									col.DefaultGroupValuesList.Add(data);
								}
							}
						}
					}

					if (jobj["DefaultValue"] != null)
					{
						if (!string.IsNullOrEmpty((string)jobj["DefaultValue"]))
						{
							// The master type is the one this entry sets (its MstTypeGroup is read
							// further down), else the column's current one.
							long typeGroupId = jobj["MstTypeGroup"] != null ? (long)(int)jobj["MstTypeGroup"] : col.MstTypeGroup.Id;
							// With a positive master type, DefaultValue is read as a master id. A
							// value that does not parse, or is not positive, leaves CommonMst
							// untouched. A parsed id gets a looked-up name only when
							// CommonMst.Name is still empty. Without a master type, the
							// DefaultValue text itself becomes the name.
							if (typeGroupId > 0)
							{
								long mstId = 0;
								long.TryParse(jobj["DefaultValue"].ToString(), out mstId);
								if (mstId > 0)
								{
									col.CommonMst.Id = mstId;
									if (string.IsNullOrEmpty(col.CommonMst.Name))
									{
										col.CommonMst.Name = DefaultValueByType(col.CommonMst.Id, Convert.ToInt32(typeGroupId));
									}
								}
							}
							else
							{
								col.CommonMst.Name = (string)jobj["DefaultValue"];
							}
						}
						else
						{
							// An empty DefaultValue clears the default name but leaves
							// CommonMst.Id as it was.
							col.CommonMst.Name = string.Empty;
						}
					}
					// MstTypeGroup is assigned after the default value is handled and before
					// SelectedMstPropertiesList below, which loads master metadata by this id.
					if (jobj["MstTypeGroup"] != null)
					{
						col.MstTypeGroup.Id = (long)(int)jobj["MstTypeGroup"];
						col.MstTypeGroup.Name = gmHelper.GetTypeName(col.MstTypeGroup.Id);
					}
					if (jobj["ButtonId"] != null)
					{
						// ButtonId is cast to long, and the button name is taken from the column
						// name.
						col.Button.Id = (long)jobj["ButtonId"];
						col.Button.Name = col.ColumnName;
					}
					if (jobj["IsPopupColumn"] != null)
					{
						col.IsPopupColumn = (bool)jobj["IsPopupColumn"];
					}
					if (!string.IsNullOrEmpty((string)jobj["Foreground"]))
					{
						col.Foreground = (string)jobj["Foreground"];
					}
					if (!string.IsNullOrEmpty((string)jobj["Background"]))
					{
						col.Background = (string)jobj["Background"];
					}
					if (!string.IsNullOrEmpty((string)jobj["FontFamily"]))
					{
						col.FontFamily = (string)jobj["FontFamily"];
					}
					if (!string.IsNullOrEmpty((string)jobj["FontWeight"]))
					{
						col.FontWeight = (string)jobj["FontWeight"];
					}
					// FontSize must be present and non-empty before the int cast, so an empty
					// string never reaches the cast.
					if (jobj["FontSize"] != null && !string.IsNullOrEmpty((string)jobj["FontSize"]))
					{
						col.FontSize = (int)jobj["FontSize"];
					}

					if (jobj["CustomDataType"] != null && !string.IsNullOrEmpty((string)jobj["CustomDataType"]))
					{
						col.CustomDataType = (string)jobj["CustomDataType"];
					}
					if (jobj["Unload"] != null)
					{
						col.Unload = (bool)jobj["Unload"];
					}
					if (jobj["ReqKeyboard"] != null)
					{
						col.ReqKeyboard = (bool)jobj["ReqKeyboard"];
					}
					if (jobj["ShowInHeader"] != null )
					{
						col.ShowInHeader = (bool)jobj["ShowInHeader"];
					}
					// Every matched column is flagged as modified, whatever keys its entry had.
					col.IsRowModified = true;

					if (jobj["SelectedMstPropertiesList"] != null)
					{
						// The list is created on first use and then appended to, so entries
						// already on the column are kept.
						if (col.selectedMstPropertiesList == null)
						{
							col.selectedMstPropertiesList = new List<DRMastersMetaDataClassTrans>();
						}
						var mstPropertiesList = (JArray)jobj["SelectedMstPropertiesList"];
						// Metadata is loaded by the column's MstTypeGroup id, which by now
						// includes any MstTypeGroup key from this JSON entry.
						var table = new FusilUserReportsHelper().GetMastersMetaData((int)col.MstTypeGroup.Id);

						foreach (JObject item in mstPropertiesList)
						{
							DRMastersMetaDataClassTrans dataValue = new DRMastersMetaDataClassTrans();
							dataValue.ColumnName = item["ColumnName"]?.ToString();
							dataValue.Caption = item["Caption"]?.ToString();
							dataValue.DataType = item["DataType"]?.ToString();

							// A metadata row with the same ColumnName supplies the table and table
							// column names and replaces the JSON DataType. Without a match the
							// JSON values stand and the table names are not set.
							var mstRow = table.AsEnumerable().Where(x => x["ColumnName"].ToString().Equals(dataValue.ColumnName)).FirstOrDefault();
							if (mstRow != null)
							{
								dataValue.TableColumnName = mstRow["TableColumnName"].ToString();
								dataValue.TableName = mstRow["TableName"].ToString();
								dataValue.DataType = mstRow["DataType"].ToString();

							}
							dataValue.Selected = 1;
							col.selectedMstPropertiesList.Add(dataValue);

							// The property's data type is mapped through GetMstPropDataType to the
							// type used by the derived column.
							string datatype = new FIDevExpHelper().GetMstPropDataType(dataValue.DataType);

							// Each selected property also becomes a read-only column named after
							// its parent and the property, so column Party with property City
							// gives Party_City. It shares the parent's position and address.
							TransColumnPropertiesData dCol = new TransColumnPropertiesData
							{
								ColumnName = col.ColumnName + "_" + dataValue.ColumnName,
								DataType = datatype,
								Position = col.Position,
								Caption = dataValue.Caption,
								Address = col.Address,
								IsReadOnly = true,
								MstPropCol = true,
								IsRowModified = true
							};

							// The column is added to the caller's columnsList, so later JSON
							// entries in this loop can match these derived columns by name and
							// address.
							columnsList.Add(dCol);
						}
					}
					colsListTemp.Add(col);
				}
			}
			return colsListTemp;
		}
		/// <summary>
		/// Creates a read-only, modified formula column for each JSON entry and inserts it into
		/// configData. Addresses starting with "H" go into HeaderColsList; all others go into the
		/// first BFD with that address. A column is skipped when one with the same ColumnName
		/// already exists in the target list. For bodies it is also skipped when that BFD's
		/// bodyColsList is null or empty.
		/// </summary>
		public FTransFeaturesData GetFormulaColsList(JToken jsonData, FTransFeaturesData configData)
		{
			List<TransColumnPropertiesData> cols = new List<TransColumnPropertiesData>();
			foreach (JObject jobj in jsonData.Children())
			{
				TransColumnPropertiesData col = new TransColumnPropertiesData();
				col.ColumnName = (string)jobj["ColumnName"];
				col.DataType = (string)jobj["DataType"];
				col.FormulaNew = (string)jobj["Formula"];
				col.isFormulaCol = true;
				// A missing or empty Address falls back to "B1".
				if (jobj["Address"] != null)
				{
					col.Address = (string)jobj["Address"];
					if (string.IsNullOrEmpty(col.Address))
					{
						col.Address = "B1";
					}
				}
				else
				{
					col.Address = "B1";
				}
				col.IsRowModified = true;
				col.IsReadOnly = true;
				if (col.Address.StartsWith("H"))
				{
					// Header duplicates are found by ColumnName alone, whatever the existing
					// column's address.
					var columnHeader = configData.HeaderColsList.Where(x => x.ColumnName.Equals(col.ColumnName)).FirstOrDefault();
					if (columnHeader == null)
					{
						configData.HeaderColsList.Add(col);
					}
				}
				else
				{
					var body = configData.BfdList.Where(x => x.address.Equals(col.Address)).FirstOrDefault();
					if (body.bodyColsList != null && body.bodyColsList.Count() > 0)
					{
						var columnBfd = body.bodyColsList.Where(x => x.ColumnName.Equals(col.ColumnName)).FirstOrDefault();
						if (columnBfd == null)
						{
							body.bodyColsList.Add(col);
						}
					}
				}
				cols.Add(col);
			}
			return configData;
		}

		#region MasterProperties

		
		/// <summary>
		/// Resolves the master name from the id alone by passing its string form to GetMstNameById.
		/// typeId does not take part in the lookup.
		/// </summary>
		private string DefaultValueByType(long mstId, int typeId)
		{
			GetMstListHelper gMstHelper = new GetMstListHelper();
			return gMstHelper.GetMstNameById(Convert.ToString(mstId));
		}


        #endregion
        /// <summary>
        /// Returns the columns whose ColumnName appears in no JSON entry, i.e. those the saved
        /// layout does not cover. For example, columns A, B and C checked against JSON entries A
        /// and C return only B. Matching is by name only, ignoring Address, and the result is never
        /// null.
        /// </summary>
        public List<TransColumnPropertiesData> AddNewlyAddedColumnsToList(JToken jsonData, List<TransColumnPropertiesData> columnsList)
        {
            List<TransColumnPropertiesData> tempAddedColList = columnsList.Where(x => !jsonData.Children().Select(y => (string)y["ColumnName"]).Contains(x.ColumnName)).ToList();
            if (tempAddedColList != null && tempAddedColList.Count() > 0)
            {
                return tempAddedColList;
            }
            return new List<TransColumnPropertiesData>();
        }

        public List<TransColumnPropertiesData> GetUserDefinedColumnsList(string menuItemId)
        {
            // Keeps only the comma-separated items that parse as long after trimming, so " 12, x
            // ,7" becomes "12,7". A null argument is treated as an empty string.
            string menuItemIds = string.Join(",", (menuItemId ?? string.Empty).Split(',').Select(x => x.Trim()).Where(x => { long id; return long.TryParse(x, out id); }));
            string query = " ";
            // Joins the user data structure table to the column properties table on ColumnName.
            // Each distinct row gives a user column's tab, position, width, caption and flags,
            // plus its type, formula, function and master type.
            query += " select distinct MenuItemId as MenuItemId,dbo.MenuItemName(MenuItemId) as MenuItemName, c.FunctionName as FunctionName, a.ColumnId as ColumnId,TabName as TabName,  Position as Position, Width as Width ,  c.ColumnName as ColumnName,c.DataType as DataType,c.ColumnType as ColumnType,   c.NonPostingColumn As NonPostingColumn,  c.TableName as TableName,c.TableColumnName as TableColumnName,c.FunctionId as FunctionId,  c.MstTypeId as MstTypeId ,c.Formula as Formula, c.EventType as EventType, a.Caption as Caption , a.IsHide as IsHidden,a.IsReadOnly as IsReadOnly, a.IsRequired as IsRequired from dbo." + FTables.LandevelUserDataStructure.ToString() + "  a  join dbo." + FTables.LandevelColumnProperties.ToString() + " c on a.ColumnName = c.ColumnName   Where MenuItemId IN(" + menuItemIds + ")";

            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
            return GetFusilUserDataStructureList(dt);
        }

        /// <summary>
        /// Maps each row to a dynamic TransColumnPropertiesData and returns an empty list for a
        /// null or empty table. MenuItemName, TabName, ColumnName, DataType, ColumnType and Formula
        /// use direct string casts, and ColumnId a direct long cast. A DBNull or differently typed
        /// value in those columns therefore throws InvalidCastException.
        /// </summary>
        public List<TransColumnPropertiesData> GetFusilUserDataStructureList(DataTable dt)
        {
            List<TransColumnPropertiesData> colsList = new List<TransColumnPropertiesData>();
            if (dt != null && dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    TransColumnPropertiesData col = new TransColumnPropertiesData();
                    col.Transaction.Id = Convert.ToInt32(dt.Rows[i]["MenuItemId"]);
                    col.Transaction.Name = (string)dt.Rows[i]["MenuItemName"];
                    col.Position = Convert.ToInt32(dt.Rows[i]["Position"]);
                    col.Address = (string)dt.Rows[i]["TabName"];
                    col.Width = Convert.ToInt32(dt.Rows[i]["Width"]);
                    col.ColumnId = (long)dt.Rows[i]["ColumnId"];
                    col.ColumnName = (string)dt.Rows[i]["ColumnName"];
                    col.DataType = (string)dt.Rows[i]["DataType"];
                    col.TransColumnType = FTransColumnType.Dynamic_Column.ToString();
                    // ButtonEdit columns with no stored width get a default width of 235.
                    if (col.DataType.Equals(FDataTypes.ButtonEdit.ToString()))
                    {
                        if (col.Width == 0)
                        {
                            col.Width = 235;
                        }
                    }
                    col.ColumnType = (string)dt.Rows[i]["ColumnType"];
                    col.FormulaNew = (string)dt.Rows[i]["Formula"];

                    // Optional columns are checked with Columns.Contains, so tables without them
                    // still map. Flags stored as numbers become true for any non-zero value: "1"
                    // gives true and "0" gives false.
                    if (dt.Columns.Contains("EventType"))
                    {
                        col.EventType = dt.Rows[i]["EventType"].ToString();
                    }
                    if (dt.Columns.Contains("IsHidden"))
                    {
                        col.IsHidden = Convert.ToBoolean(Convert.ToInt32(dt.Rows[i]["IsHidden"].ToString()));
                    }
                    if (dt.Columns.Contains("IsReadOnly"))
                    {
                        col.IsReadOnly = Convert.ToBoolean(Convert.ToInt32(dt.Rows[i]["IsReadOnly"].ToString()));
                    }
                    if (dt.Columns.Contains("IsRequired"))
                    {
                        col.IsRequired = Convert.ToBoolean(Convert.ToInt32(dt.Rows[i]["IsRequired"].ToString()));
                    }
                    if (dt.Columns.Contains("Caption"))
                    {
                        col.Caption = dt.Rows[i]["Caption"].ToString();
                    }
                    if (dt.Rows[i]["NonPostingColumn"] != null)
                    {
                        col.NonPostingColumn = Convert.ToInt32(dt.Rows[i]["NonPostingColumn"]);
                    }
                    if (dt.Columns.Contains("MstTypeId"))
                    {
						// MstTypeId is unboxed as int, so the column must come back as a 32-bit
						// integer. A positive id gets its type name from GetMstTypeNameById.
						col.MstTypeGroup.Id = (int)dt.Rows[i]["MstTypeId"];
                        if (col.MstTypeGroup.Id > 0)
                        {
                            GetMstListHelper gMHelper = new GetMstListHelper();
                            col.MstTypeGroup.Name = gMHelper.GetMstTypeNameById(col.MstTypeGroup.Id);
                        }
                    }

                    if (dt.Columns.Contains("FunctionName"))
                    {
                        col.Function.FunctionName = dt.Rows[i]["FunctionName"].ToString();
                        if (!string.IsNullOrEmpty(col.Function.FunctionName))
                        {
                            // The stored FunctionName is the lookup key. The returned FunctionData
                            // replaces the name and supplies the parameter list and the code.
                            FunctionData function = new UserTransHelper().GetFunctionDataById(col.Function.FunctionName);
                            col.Function.FunctionName = function.FunctionName;
                            col.Function.FunctionParameter = function.FunctionParameter;
                            col.Function.FunctionCode = function.FunctionCode;
                            if (!string.IsNullOrEmpty(col.Function.FunctionParameter))
                            {
                                var parameterValues = col.Function.FunctionParameter.Split(',');
                                if (parameterValues != null && parameterValues.Count() > 0)
                                {
                                    // The array has one slot per comma-separated item. Each
                                    // non-empty item drops its first three characters, so a
                                    // five-character item keeps its last two. Empty items leave a
                                    // null slot but still advance the index. A non-empty item
                                    // shorter than three characters makes Remove throw.
                                    col.funParametersArray = new string[parameterValues.Count()];
                                    int count = 0;
                                    foreach (var parameter in parameterValues)
                                    {
                                        if (!string.IsNullOrEmpty(parameter))
                                        {
                                            string value = parameter.Remove(0, 3);
                                            col.funParametersArray[count] = value;
                                        }
                                        ++count;
                                    }
                                }
                            }
                        }
                    }
                    // TableColumnName and TableName are cast directly to string when present, so
                    // DBNull values there throw.
                    if (dt.Columns.Contains("TableColumnName"))
                    {
                        col.TableColumnName = (string)dt.Rows[i]["TableColumnName"];
                    }
                    if (dt.Columns.Contains("TableName"))
                    {
                        col.TableName = (string)dt.Rows[i]["TableName"];
                    }
                    colsList.Add(col);
                }
            }
            return colsList;
        }
    }
}
