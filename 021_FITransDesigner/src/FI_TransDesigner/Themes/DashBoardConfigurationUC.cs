/*
 * A screen where the logged-in user lists dashboard items in a grid and saves them. The
 * constructor builds the layout from DashBoardConfigurationDesign, applies the role's screen
 * configuration, renders it, and then loads the user's existing items into the grid. Row
 * validation, new rows and the Delete menu are handed to LandevelTransDesigner. The Save button
 * gathers the filled rows, numbers them in grid order and sends them as one XML document to
 * SaveQuery, which deletes the user's old rows and inserts the new ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_DashboardLib.Constants;
using FI_DashboardLib.Helpers;
using FI_DashboardLib.Views;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using TellaDex.Helpers;

namespace FI_TransDesigner.Themes
{
    /// <summary>
    /// Dashboard configuration (menu 9956): the logged-in user's dashboard items (dbo.LandevelDBConfig,
    /// DashBoardConfigData), one grid row each: group, key and value captions, the procedure that
    /// fills it, how it is shown (a DashboardType name) and its place in the dashboard's layout.
    /// Save replaces the user's items; the dashboard reads them on its next refresh.
    /// </summary>
    public class DashBoardConfigurationUC : LandevelBaseTrans
    {
        /// <summary>
        /// Drives the generic screen behaviour for this control: layout, row checks, new rows and
        /// deletes. That is why the constructor passes this control to it.
        /// </summary>
        private LandevelTransDesigner _dh;
        private FIDevExpHelper _dexph;
        private MSGHelper _msgh;

        public DashBoardConfigurationUC()
        {
            _dh = new LandevelTransDesigner(this);
            // The order matters here. The design must exist before the role configuration is
            // applied to it, and both must be done before the header is rendered and the grid is
            // filled.
            _configData = new DashBoardConfigurationDesign(this).GetConfigurationCols();
            // The menu id selects this screen's saved settings for the user's role. The result
            // replaces _configData, so every later step works with the configured version.
            _configData = new FApplyScreenConfigHelper().ApplyConfiguration(Convert.ToInt32(CalroVio.Enums.MenuItemId.DashboardConfiguration), LoginUserSession._userConfigRoleId, _configData);
            Content = _dh.GetHeaderDesignProcess(_configData);
            // Loading runs last because it needs the grid that was rendered from _configData.
            GetExistsData();
        }

        private void GetExistsData()
        {
            // The grid is found by its Fields address, the same lookup GridItems uses, so loading
            // and saving work on the same data source.
            BFD bfd = _fdh.GetBFD(FTabs.Fields.ToString(), _configData);
            var source = _dexph.GetBodyDataSource(bfd);
            foreach (DashBoardConfigData item in new DashboardHelper().GetDBCDataForDBConfig(LoginUserSessionForDataLib._userId))
            {
                // Each row is a fresh record built from the grid's own column set. The seven
                // fields below are then copied into it under their DashBoardConfigData property
                // names.
                var row = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd)));
                // The keys use nameof on DashBoardConfigData, the same names the design gives its
                // columns, so a property rename renames the column key too.
                row.AssignKeyValue(nameof(DashBoardConfigData.GroupName), item.GroupName);
                row.AssignKeyValue(nameof(DashBoardConfigData.Key), item.Key);
                row.AssignKeyValue(nameof(DashBoardConfigData.StrValue), item.StrValue);
                row.AssignKeyValue(nameof(DashBoardConfigData.Query), item.Query);
                row.AssignKeyValue(nameof(DashBoardConfigData.ViewType), item.ViewType);
                row.AssignKeyValue(nameof(DashBoardConfigData.RowDefinition), item.RowDefinition);
                row.AssignKeyValue(nameof(DashBoardConfigData.ColDefinition), item.ColDefinition);
                source.Add(row);
            }
        }

        public override FTransDynamicData MenuItemClick(object sender)
        {
            var menu = sender as CustomMenuItem;
            // Only a menu item whose header is exactly "Delete" is handled. Any other item, or a
            // sender that is not a CustomMenuItem, returns null.
            if (menu != null && menu.Header.Equals("Delete"))
            {
                return _dh.RowDeleteProcess(menu, _configData, this, false);
            }
            return null;
        }

        public override bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            return _dh.CheckRowEditEndingProcessValidation(bfd, rowData, out errorMsg);
        }

        public override FTransDynamicData DataGridRowEditEnding(BFD bfd)
        {
            return _dh.NewRowData(bfd);
        }

        public override int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // Only the header button named Save starts a save. The design puts it at address H0,
            // which passes the check for an H prefix. The method returns 0 in every case.
            if (columnData != null && columnData.Address.StartsWith("H") && columnData.ColumnName == "Save")
            {
                SaveProcess();
            }
            return 0;
        }

        /// <summary>
        /// The grid's items with a group and a procedure, in grid order.
        /// </summary>
        internal List<DashBoardConfigData> GridItems()
        {
            // Rows with a blank group or procedure are dropped, so a grid of three rows where one
            // has no procedure yields two items. A missing key or value becomes an empty string,
            // the procedure and view type are trimmed, and the group name is kept as typed.
            return _dexph.GetBodyDataSource(_fdh.GetBFD(FTabs.Fields.ToString(), _configData))
                .Where(x => !string.IsNullOrWhiteSpace(x.GetStringTValue(nameof(DashBoardConfigData.GroupName))) && !string.IsNullOrWhiteSpace(x.GetStringTValue(nameof(DashBoardConfigData.Query))))
                .Select(x => new DashBoardConfigData
                {
                    GroupName = x.GetStringTValue(nameof(DashBoardConfigData.GroupName)),
                    Key = x.GetStringTValue(nameof(DashBoardConfigData.Key)) ?? string.Empty,
                    StrValue = x.GetStringTValue(nameof(DashBoardConfigData.StrValue)) ?? string.Empty,
                    Query = x.GetStringTValue(nameof(DashBoardConfigData.Query)).Trim(),
                    ViewType = (x.GetStringTValue(nameof(DashBoardConfigData.ViewType)) ?? string.Empty).Trim(),
                    RowDefinition = x.GetIntTValue(nameof(DashBoardConfigData.RowDefinition)),
                    ColDefinition = x.GetIntTValue(nameof(DashBoardConfigData.ColDefinition))
                }).ToList();
        }

        private void SaveProcess()
        {
            // Row numbers come from the position in this filtered list, not from the grid, so
            // skipped rows leave no gaps. For example, items at grid rows 1 and 3 are saved as RNo
            // 1 and 2.
            List<DashBoardConfigData> items = GridItems();
            // The user id goes on the root element, and SaveQuery reads it from there. Every item
            // is therefore saved under the current session's user.
            var data = new XElement("DBConfig", new XAttribute("UserId", LoginUserSessionForDataLib._userId),
                items.Select((x, i) => new XElement("Item", new XAttribute("RNo", i + 1), new XAttribute("GroupName", x.GroupName), new XAttribute("KeyStr", x.Key),
                    new XAttribute("ValuesStr", x.StrValue), new XAttribute("SPName", x.Query), new XAttribute("ViewType", x.ViewType),
                    new XAttribute("RowDef", x.RowDefinition), new XAttribute("ColDef", x.ColDefinition))));
            // An empty result counts as success. Any other text is shown to the user as the error.
            string result = new GetDataBaseResultHelper().ExecuteQueryWithXML(data, SaveQuery);
            if (string.IsNullOrEmpty(result))
            {
                // History is written only after a successful save, using the same XML that was
                // sent.
                new MstListHelper().SaveFScreenSaveHistory(Convert.ToInt32(CalroVio.Enums.MenuItemId.DashboardConfiguration), data, "");
                _msgh.MessageBox(MessageType.SuccessMsgType, "Dashboard Configuration Saved Successfully.");
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, result);
            }
        }

        internal const string SaveQuery = @"Declare @UserId bigint = @input.value('(/DBConfig/@UserId)[1]', 'bigint')
Delete from dbo.LandevelDBConfig where UserId = @UserId
Insert into dbo.LandevelDBConfig (UserId, RNo, GroupName, KeyStr, ValuesStr, SPName, ViewType, RowDef, ColDef)
select @UserId, i.value('@RNo', 'int'), i.value('@GroupName', 'nvarchar(250)'), i.value('@KeyStr', 'nvarchar(250)'), i.value('@ValuesStr', 'nvarchar(250)'),
i.value('@SPName', 'nvarchar(max)'), i.value('@ViewType', 'nvarchar(150)'), i.value('@RowDef', 'int'), i.value('@ColDef', 'int')
from @input.nodes('/DBConfig/Item') as t(i)";
    }

    /// <summary>
    /// The configuration screen's layout: the Save button above the items grid.
    /// </summary>
    public struct DashBoardConfigurationDesign
    {
        /// <summary>
        /// Lets the Delete menu item report its clicks back to the owning screen. It is null when
        /// the object passed in is not an IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public DashBoardConfigurationDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetConfigurationCols()
        {
            var configData = new FTransFeaturesData(0);
            // The two design rows split the height 10 to 90 between the Save header and the grid.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 90 });
            configData.DefaultVS = "DBC";
            var hfd = new HFD(0) { GBRequired = false, RequiredPopup = false, address = FTabs.H0.ToString(), RowDefinitions = 0 };
            configData.HeaderColsList.Add(Column("Save", FDataTypes.Button, "Save", 0, hfd.address, 100));
            configData.HfdList.Add(hfd);

            // RequiredDefaultRow asks the grid for a starting row. GridItems skips that row while
            // its group or procedure is blank.
            var bfd = new BFD(1) { TabName = "Dashboard Items", RequiredFooter = 1, address = FTabs.Fields.ToString(), RequiredDefaultRow = 1, RowDefinitions = 1 };
            var delete = new CustomMenuItem(_icontextMenu, "Delete") { address = bfd.address };
            bfd._menuItemsList = new[] { delete };
            // Each column's position is the current count of columns, so the order of these Add
            // calls is the column order: Group Name gets 0 and Column gets 6.
            bfd.bodyColsList.Add(Column(nameof(DashBoardConfigData.GroupName), FDataTypes.String, "Group Name", bfd.bodyColsList.Count, bfd.address, 180));
            bfd.bodyColsList.Add(Column(nameof(DashBoardConfigData.Key), FDataTypes.String, "Key", bfd.bodyColsList.Count, bfd.address, 120));
            bfd.bodyColsList.Add(Column(nameof(DashBoardConfigData.StrValue), FDataTypes.String, "Value", bfd.bodyColsList.Count, bfd.address, 120));
            bfd.bodyColsList.Add(Column(nameof(DashBoardConfigData.Query), FDataTypes.String, "Procedure", bfd.bodyColsList.Count, bfd.address, 250));
            // The caption lists every DashboardType name as a hint. The cell itself is free text,
            // and its value is saved trimmed but never checked against the enum.
            bfd.bodyColsList.Add(Column(nameof(DashBoardConfigData.ViewType), FDataTypes.String, "View Type (" + string.Join(", ", Enum.GetNames(typeof(DashboardType))) + ")", bfd.bodyColsList.Count, bfd.address, 150));
            bfd.bodyColsList.Add(Column(nameof(DashBoardConfigData.RowDefinition), FDataTypes.Int, "Row", bfd.bodyColsList.Count, bfd.address, 60));
            bfd.bodyColsList.Add(Column(nameof(DashBoardConfigData.ColDefinition), FDataTypes.Int, "Column", bfd.bodyColsList.Count, bfd.address, 60));
            configData.BfdList.Add(bfd);
            return configData;
        }

        private static TransColumnPropertiesData Column(string name, FDataTypes dataType, string caption, int position, string address, int width)
        {
            return new TransColumnPropertiesData { ColumnName = name, DataType = dataType.ToString(), Caption = caption, Position = position, Address = address, Width = width };
        }
    }
}
