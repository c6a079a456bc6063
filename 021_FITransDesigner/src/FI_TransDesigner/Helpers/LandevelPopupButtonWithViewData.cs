/*
 * Turns a popup button's stored layout JSON into designer configuration.
 * LandevelPopupButtonWithViewDataDesignProcess looks up the button's UCData text in the database
 * and hands it to a DynamicTransDesign window. PrepreConfigData parses such text into an
 * FTransFeaturesData holding design rows, header column groups (HFD) and body grids (BFD). It
 * reads sections in a fixed order: design properties first, because whether that list is empty
 * decides if layout comes from the JSON or is generated; then header properties and columns; then
 * body properties and columns. The private Get* readers each turn one JSON array into typed items,
 * and the two plain classes at the end hold per-address header and body settings.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Enums;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FI_TransDesigner.Helpers
{
	public class LandevelPopupButtonWithViewDataProcess : IDisposable
	{
		/// <summary>
		/// The base transaction passed on to each DynamicTransDesign window opened here; set once
		/// in the constructor.
		/// </summary>
		LandevelBaseTrans _baseTrans;
		public void Dispose()
		{

		}
		public LandevelPopupButtonWithViewDataProcess(LandevelBaseTrans baseTrans)
		{
			_baseTrans = baseTrans;

		}
		/// <summary>
		/// Opens the design window for the popup button described by columnData.Tag, which must be
		/// a LandevelPopupButtonWithViewData. Nothing is opened when the button name is empty, no
		/// row matches, or the stored UCData is empty, and only the first matching row is used. Any
		/// exception, including a failed cast of Tag or a failed query, ends the method without
		/// opening anything.
		/// </summary>
		internal void LandevelPopupButtonWithViewDataDesignProcess(TransColumnPropertiesData columnData, FTransFeaturesData configData, LandevelMenuItemData mainfmData,
			 FTransDynamicData mainrowData)
		{
			try
			{
				var tagdata = (LandevelPopupButtonWithViewData)columnData.Tag;
				if (!string.IsNullOrEmpty(tagdata.ButtonName))
				{
					// Each single quote in the name is doubled, so a name such as a'b becomes a''b
					// and stays inside the SQL string literal.
					string qry = "select a.UCData from dbo.LandevelPopupViewData a where a.ButtonName = '" + tagdata.ButtonName.Replace("'", "''") + "'";
					GetDataBaseResultHelper getdata = new GetDataBaseResultHelper();
					var data = getdata.GetDataTableByQuery(qry);
					if (data != null && data.Rows.Count > 0)
					{
						var jData = data.Rows[0]["UCData"].ToString();
						if (!string.IsNullOrEmpty(jData))
						{
							// The window gets a fresh LandevelMenuItemData together with the
							// stored JSON, the tag and the caller's column, config and row data;
							// the created object is not kept here.
							new FI_TransDesigner.OtherWindows.DynamicTransDesign(new LandevelMenuItemData(), jData, tagdata, columnData, configData, this._baseTrans, mainfmData, mainrowData);
						}
					}
				}
			}
			catch (Exception)
			{

			}
		}
		/// <summary>
		/// Builds a feature configuration from UCData JSON. A null parse result returns the empty
		/// configuration created with FTransFeaturesData(1). _icontextMenu may be null, in which
		/// case body grids get no Delete menu item.
		/// </summary>
		public FTransFeaturesData PrepreConfigData(string ucData, IFContextMenu _icontextMenu)
		{
			FTransFeaturesData configData = new FTransFeaturesData(1);

			List<TransConfigDesignData> designPropertieslist = new List<TransConfigDesignData>();

			JToken dtJobj = new JSONHelper().GetJObjectByString(ucData);
			if (dtJobj != null)
			{
				foreach (var tabctlItem in dtJobj)
				{
					// Top-level properties are scanned only to find one named UCData; that
					// property acts as a marker, and every section below is read from the top
					// level of the same object, not from inside UCData.
					if (((JProperty)tabctlItem).Name.Equals("UCData"))
					{
						// Reparses the whole object so sections can be indexed by name; dtJobj and
						// jsonData hold the same content.
						JObject jsonData = new JSONHelper().GetJObjectByString(dtJobj.ToString());

						var head = jsonData["Header"];
						List<LandevelPopupHeaderPropertiesData> headerPropertiesData;
						// Header work, including reading design properties, runs only when Header
						// is a JSON object; otherwise designPropertieslist stays empty and the
						// body section falls back to generated layout.
						if (head != null && head.Type == JTokenType.Object)
						{

							var designPro = jsonData["DesignProperties"];
							if (designPro != null && designPro.Type == JTokenType.Object)
							{
								// designPropertieslist stays empty unless
								// DesignProperties.DesignPropertiesData exists; its emptiness
								// later selects between JSON-driven and generated layout for both
								// header and body.
								JToken jtDesignPropertiesData = dtJobj.SelectToken("DesignProperties.DesignPropertiesData");
								if (jtDesignPropertiesData != null)
								{
									designPropertieslist = GetDesignPropColist(jtDesignPropertiesData);
								}
							}
							if (designPropertieslist.Count > 0)
							{
								configData.DesignList.AddRange(designPropertieslist);
							}

							headerPropertiesData = new List<LandevelPopupHeaderPropertiesData>();
							var headerPro = jsonData["HeaderProperties"];
							if (headerPro != null && headerPro.Type == JTokenType.Object)
							{
								JToken jtHeaderPropertiesData = dtJobj.SelectToken("HeaderProperties.HeaderPropertiesData");
								if (jtHeaderPropertiesData != null)
								{
									// The design list is passed so the layout keys are read only
									// when explicit design rows exist.
									headerPropertiesData = GetheaderPropColist(jtHeaderPropertiesData, designPropertieslist);
								}
							}

							JToken jtHeaderData = dtJobj.SelectToken("Header.HeaderData");
							if (jtHeaderData != null)
							{
								List<TransColumnPropertiesData> headerColsList;
								headerColsList = GetConfigColsList(jtHeaderData);

								configData.HeaderColsList.AddRange(headerColsList);

							}
							if (configData.HeaderColsList != null && configData.HeaderColsList.Count > 0)
							{
								// With explicit design rows, one HFD is made per distinct header
								// address, and its group name, validation flag, grid position and
								// spans come from the matching header properties entry; an address
								// with no entry gets only its address set.
								if (designPropertieslist.Count > 0)
								{
									var addresslist = configData.HeaderColsList.Select(x => x.Address).Distinct().ToList();
									if (addresslist != null)
									{
										for (int i = 0; i < addresslist.Count; i++)
										{
											var frh = new HFD(0);
											var unvFrh = headerPropertiesData.Where(x => x.Address.Equals(addresslist[i])).FirstOrDefault();
											if (unvFrh != null)
											{
												if (!string.IsNullOrEmpty(unvFrh.GBName))
												{
													frh.GBName = unvFrh.GBName;
												}
												else
												{
													frh.GBName = "Header";
												}
												// RequiredValidation is stored as an int;
												// Convert.ToBoolean maps 0 to false and any other
												// value to true.
												frh.RequiredValidation = Convert.ToBoolean(unvFrh.RequiredValidation);
												frh.RowDefinitions = unvFrh.RowDefinition;
												frh.ColumnDefinitions = unvFrh.ColumnDefinition;
												frh.RowSpan = unvFrh.RowSpan;
												frh.ColSpan = unvFrh.ColSpan;
											}

											frh.address = addresslist[i];
											configData.HfdList.Add(frh);

										}
									}
								}

								else
								{
									// Without design rows, each distinct address gets its own
									// generated design row of height 20 and is placed at row and
									// column equal to its index. For addresses A and B, DesignList
									// gets rows 0 and 1, and the HFDs sit at (0,0) and (1,1).
									var addresslist = configData.HeaderColsList.Select(x => x.Address).Distinct().ToList();
									if (addresslist != null)
									{
										for (int i = 0; i < addresslist.Count; i++)
										{
											configData.DesignList.Add(new TransConfigDesignData { Row = i, RowHeight = 20 });
											var frh = new HFD(0);
											var unvFrh = headerPropertiesData.Where(x => x.Address.Equals(addresslist[i])).FirstOrDefault();
											if (unvFrh != null)
											{
												if (!string.IsNullOrEmpty(unvFrh.GBName))
												{
													frh.GBName = unvFrh.GBName;
												}
												else
												{
													frh.GBName = "Header";
												}
												frh.RequiredValidation = Convert.ToBoolean(unvFrh.RequiredValidation);
											}
											else
											{
												// Without a matching entry the group name still
												// defaults to Header in this branch.
												frh.GBName = "Header";
											}

											frh.RowDefinitions = i;
											frh.ColumnDefinitions = i;
											frh.address = addresslist[i];

											configData.HfdList.Add(frh);

										}
									}
								}
							}
						}

						List<LandevelPopupBodyPropertiesData> BodyPropData = new List<LandevelPopupBodyPropertiesData>();

						var bodypro = jsonData["BodyProperties"];
						if (bodypro != null && bodypro.Type == JTokenType.Object)
						{
							JToken jtBodyPropertiesData = dtJobj.SelectToken("BodyProperties.BodyPropertiesData");
							if (jtBodyPropertiesData != null)
							{

								// The current DesignList is passed, not designPropertieslist, so
								// rows generated for the header also make it non-empty and the
								// body layout keys get read; the body branch below still ignores
								// them in that case because it tests designPropertieslist.
								BodyPropData = GetBodyPropColist(jtBodyPropertiesData, configData.DesignList);
							}
						}


						var body = jsonData["Body"];
						if (body != null && body.Type == JTokenType.Object)
						{
							JToken jtBodyData = dtJobj.SelectToken("Body.BodyData");
							if (jtBodyData != null)
							{
								List<TransColumnPropertiesData> BodyColsList;

								BodyColsList = GetConfigColsList(jtBodyData);
								if (BodyColsList != null && BodyColsList.Count > 0)
								{
									// Body columns are grouped by address: each distinct address
									// becomes one BFD holding all columns with that address, in
									// their JSON order.
									var addresslist = BodyColsList.Select(x => x.Address).Distinct().ToList();
									if (addresslist != null)
									{
										if (designPropertieslist.Count > 0)
										{
											for (int i = 0; i < addresslist.Count; i++)
											{
												var bp = BodyPropData.Where(x => x.Address.Equals(addresslist[i])).FirstOrDefault();
												if (bp != null)
												{
													// The BFD mode is 1 by default and 2 when the body
													// properties mark the grid with IsHeaderDesign 1.
													var isheader = 1;
													if (bp.IsHeaderDesign == 1)
													{
														isheader = 2;
													}
													var fbd = new BFD(isheader);
													fbd.SetDonotShowFilterRow(bp.ShowFilterRow);
													fbd.RequiredFooter = bp.RequiredFooter;
													fbd.RequiredDefaultRow = bp.RequiredDefaultRow;
													fbd.Key = bp.Key;
													fbd.Condition = bp.Condition;
													fbd.ConditionValue = bp.ConditionValue;
													fbd.TabName = bp.TabName;
													// TabName falls back to Body when missing or empty.
													if (fbd.TabName == null)
													{
														fbd.TabName = "Body";
													}
													if (string.IsNullOrEmpty(fbd.TabName))
													{
														fbd.TabName = "Body";
													}
													fbd.RowDefinitions = bp.RowDefinition;
													fbd.ColumnDefinitions = bp.ColumnDefinition;
													fbd.RowSpan = bp.RowSpan;
													fbd.ColSpan = bp.ColSpan;
													fbd.address = addresslist[i];
													fbd.UserTabItemName = bp.UserTabItem;
													if (_icontextMenu != null)
													{
														// When a context menu is supplied, the grid's only
														// menu item is Delete, tagged with the grid's
														// address.
														CustomMenuItem ctxMenuitem = new CustomMenuItem(_icontextMenu, "Delete");
														ctxMenuitem.address = fbd.address;
														fbd._menuItemsList = new CustomMenuItem[] { ctxMenuitem };
													}
													fbd.bodyColsList.AddRange(BodyColsList.Where(x => x.Address.Equals(addresslist[i])).ToList());
													configData.BfdList.Add(fbd);
												}
												else
												{
													// An address without body properties gets a default
													// grid: mode 1, tab Body, RequiredFooter 1 and no
													// layout values from JSON.
													var fbd = new BFD(1);
													fbd.TabName = "Body";
													fbd.RequiredFooter = 1;
													fbd.address = addresslist[i];
													if (_icontextMenu != null)
													{
														CustomMenuItem ctxMenuitem = new CustomMenuItem(_icontextMenu, "Delete");
														ctxMenuitem.address = fbd.address;
														fbd._menuItemsList = new CustomMenuItem[] { ctxMenuitem };
													}
													fbd.bodyColsList.AddRange(BodyColsList.Where(x => x.Address.Equals(addresslist[i])).ToList());
													configData.BfdList.Add(fbd);
												}
											}
										}
										else
										{
											// Without design rows, all body grids share one
											// generated row of height 65 numbered DesignList.Count
											// + 1. With two header addresses DesignList holds rows
											// 0 and 1, so count is 3 and every BFD gets
											// RowDefinitions 3; with no header section count is 1.
											var count = configData.DesignList.Count + 1;
											configData.DesignList.Add(new TransConfigDesignData { Row = count, RowHeight = 65 });
											for (int i = 0; i < addresslist.Count; i++)
											{
												var fbd = new BFD(1);
												var bp = BodyPropData.Where(x => x.Address.Equals(addresslist[i])).FirstOrDefault();
												if (bp != null)
												{
													fbd.SetDonotShowFilterRow(bp.ShowFilterRow);
													fbd.RequiredFooter = bp.RequiredFooter;
													fbd.RequiredDefaultRow = bp.RequiredDefaultRow;
													fbd.Key = bp.Key;
													fbd.Condition = bp.Condition;
													fbd.ConditionValue = bp.ConditionValue;
													fbd.TabName = bp.TabName;
													fbd.UserTabItemName = bp.UserTabItem;
													if (fbd.TabName == null)
													{
														fbd.TabName = "Body";
													}
													if (string.IsNullOrEmpty(fbd.TabName))
													{
														fbd.TabName = "Body";
													}
												}
												else
												{
													fbd.TabName = "Body";
													fbd.RequiredFooter = 1;
												}
												fbd.address = addresslist[i];
												if (_icontextMenu != null)
												{
													CustomMenuItem ctxMenuitem = new CustomMenuItem(_icontextMenu, "Delete");
													ctxMenuitem.address = fbd.address;
													fbd._menuItemsList = new CustomMenuItem[] { ctxMenuitem };
												}
												fbd.RowDefinitions = count;
												fbd.bodyColsList.AddRange(BodyColsList.Where(x => x.Address.Equals(addresslist[i])).ToList());
												configData.BfdList.Add(fbd);
											}

										}
									}
								}
							}
						}
					}
				}
			}
			return configData;
		}
		/// <summary>
		/// Reads each object of the array into a design row. Row, RowHeight, Col and ColWidth are
		/// required: a missing key yields a null token and the int cast throws, as does any element
		/// that is not an object.
		/// </summary>
		private List<TransConfigDesignData> GetDesignPropColist(JToken jsonData)
		{
			List<TransConfigDesignData> designPropertieslist = new List<TransConfigDesignData>();
			foreach (JObject root in jsonData.Children())
			{
				var data = new TransConfigDesignData();
				data.Row = (int)root["Row"];
				data.RowHeight = (int)root["RowHeight"];
				data.Col = (int)root["Col"];
				data.ColWidth = (int)root["ColWidth"];
				designPropertieslist.Add(data);
			}
			return designPropertieslist;
		}

		/// <summary>
		/// Address, GBName and RequiredValidation are read for every entry, and a missing
		/// RequiredValidation throws on the int cast. Grid position and spans are read, and then
		/// required, only when design rows exist; otherwise RowDefinition and ColumnDefinition stay
		/// 0 and the spans keep their default of -1.
		/// </summary>
		private List<LandevelPopupHeaderPropertiesData> GetheaderPropColist(JToken jsonData, List<TransConfigDesignData> designPropertieslist)
		{
			List<LandevelPopupHeaderPropertiesData> headerPropertiesData = new List<LandevelPopupHeaderPropertiesData>();
			foreach (JObject root in jsonData.Children())
			{
				var data = new LandevelPopupHeaderPropertiesData();
				data.Address = (string)root["Address"];

				data.GBName = (string)root["GBName"];
				data.RequiredValidation = (int)root["RequiredValidation"];

				if (designPropertieslist.Count > 0)
				{
					data.RowDefinition = (int)root["RowDefinition"];
					data.ColumnDefinition = (int)root["ColumnDefinition"];
					data.ColSpan = (int)root["ColSpan"];
					data.RowSpan = (int)root["RowSpan"];
				}
				headerPropertiesData.Add(data);
			}
			return headerPropertiesData;
		}

		/// <summary>
		/// Same pattern for body entries: RequiredDefaultRow, RequiredFooter and ShowFilterRow are
		/// required ints, while string fields may be absent and come back null. IsHeaderDesign and
		/// the JSON key TabItem, stored as UserTabItem, are optional; layout keys are also optional
		/// and read only when the passed design list is non-empty.
		/// </summary>
		private List<LandevelPopupBodyPropertiesData> GetBodyPropColist(JToken jsonData, List<TransConfigDesignData> designPropertieslist)
		{
			List<LandevelPopupBodyPropertiesData> BodyPropData = new List<LandevelPopupBodyPropertiesData>();
			foreach (JObject root in jsonData.Children())
			{
				var data = new LandevelPopupBodyPropertiesData();
				data.Address = (string)root["Address"];
				data.Condition = (string)root["Condition"];
				data.RequiredDefaultRow = (int)root["RequiredDefaultRow"];
				data.RequiredFooter = (int)root["RequiredFooter"];
				data.ShowFilterRow = (int)root["ShowFilterRow"];
				data.Key = (string)root["Key"];
				data.ConditionValue = (string)root["ConditionValue"];
				data.TabName = (string)root["TabName"];
				if (root["IsHeaderDesign"] != null)
				{
					data.IsHeaderDesign = (int)root["IsHeaderDesign"];
				}
				if (root["TabItem"] != null)
				{
					data.UserTabItem = (string)root["TabItem"];
				}

				if (designPropertieslist.Count > 0)
				{
					if (root["RowDefinition"] != null)
					{
						data.RowDefinition = (int)root["RowDefinition"];
					}
					if (root["ColumnDefinition"] != null)
					{
						data.ColumnDefinition = (int)root["ColumnDefinition"];
					}
					if (root["ColSpan"] != null)
					{
						data.ColSpan = (int)root["ColSpan"];
					}
					if (root["RowSpan"] != null)
					{
						data.RowSpan = (int)root["RowSpan"];
					}
				}


				BodyPropData.Add(data);
			}
			return BodyPropData;
		}
		/// <summary>
		/// Reads column definitions for either the header or the body section. Position, IsReadOnly
		/// and IsRequired are required casts; IsHidden, Height, Width, OtherTabId, EditCatogery and
		/// MstTypeGroup keep their defaults when absent. ColumnName has to be present because it is
		/// compared below.
		/// </summary>
		public List<TransColumnPropertiesData> GetConfigColsList(JToken jsonData)
		{
			GetMstListHelper gMstHelper = default;
			List<TransColumnPropertiesData> headerColsList = new List<TransColumnPropertiesData>();
			foreach (JObject root in jsonData.Children())
			{
				var data = new TransColumnPropertiesData();
				data.ColumnName = (string)root["ColumnName"];
				data.Address = (string)root["Address"];
				data.DataType = (string)root["DataType"];
				data.Position = (int)root["Position"];
				data.TableName = (string)root["TableName"];
				data.TableColumnName = (string)root["TableColumnName"];
				data.Caption = (string)root["Caption"];
				data.IsReadOnly = (bool)root["IsReadOnly"];
				data.IsRequired = (bool)root["IsRequired"];
				if (root["IsHidden"] != null)
				{
					data.IsHidden = (bool)root["IsHidden"];
				}
				if (root["Height"] != null)
				{
					data.Height = (double)(double)root["Height"];
				}
				if (root["Width"] != null)
				{
					data.Width = (double)(double)root["Width"];
				}
				if (root["OtherTabId"] != null)
				{
					data.OtherTabId = (int)root["OtherTabId"];
				}
				if (root["EditCatogery"] != null)
				{
					data.EditCatogery = (string)root["EditCatogery"];
				}
				if (root["MstTypeGroup"] != null)
				{
					data.MstTypeGroup.Id = (int)root["MstTypeGroup"];
					data.MstTypeGroup.Name = gMstHelper.GetTypeName(data.MstTypeGroup.Id);
				}
				// A BRANCH_ID column is preset to the logged-in user's preferred branch when
				// branch preferences are loaded.
				if (data.ColumnName.Equals(FCols.BRANCH_ID.ToString()) && LoginUserSession._userWiseBranchPreferences != null)
				{
					data.CommonMst = new CommonMstData { Id = LoginUserSession._userWiseBranchPreferences.BranchId };
				}
				headerColsList.Add(data);
			}
			return headerColsList;
		}
	}
	/// <summary>
	/// Per-address body grid settings filled by GetBodyPropColist; ColSpan and RowSpan default to
	/// -1 and keep that value when the layout keys are not read.
	/// </summary>
	public class LandevelPopupBodyPropertiesData
	{
		public int RequiredDefaultRow;
		public string Key;
		public string ConditionValue;
		public int ShowFilterRow;

		public int RequiredFooter;

		public string Address;

		public string Condition;
		public string TabName;
		public int RowDefinition;
		public int ColumnDefinition;
		public int ColSpan = -1;
		public int RowSpan = -1;
		/// <summary>
		/// A value of 1 makes PrepreConfigData create the grid as BFD(2) instead of BFD(1).
		/// </summary>
		public int IsHeaderDesign;
		public string UserTabItem;
	}
	/// <summary>
	/// Per-address header group settings filled by GetheaderPropColist; RequiredValidation stays an
	/// int here and is turned into a bool when copied to an HFD.
	/// </summary>
	public class LandevelPopupHeaderPropertiesData
	{
		public string Address;

		public string GBName;
		public int RequiredValidation;

		public int RowDefinition;
		public int ColumnDefinition;
		public int ColSpan = -1;
		public int RowSpan = -1;

	}
}
