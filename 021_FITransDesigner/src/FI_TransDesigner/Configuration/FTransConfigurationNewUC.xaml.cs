/*
 * Drives a transaction-configuration editor. It builds a designer layout from system-defined
 * columns and fills four grids from a loaded configuration: header columns (B1), body columns
 * (BF), section properties (BFP) and body-header settings (BFP2). Modal sub-windows edit default
 * values, group values, master properties, key values, formulas and email settings. Construction
 * loads lookup lists and wires the grids. GettingConfigurationValuesOfSelectedTransactionNew then
 * opens the window, and its Loaded handler populates the grids. Header buttons reach Get, Browse,
 * Restore, Save, Save As, Mobile Save, Export and Formula through ButtonProcess. Saving and
 * exporting share GetXElementForScreenConfigurationDataNew, which writes only IsRowModified rows
 * from the first three grids but every body-header row, plus fields such as formuladataXele,
 * _category and the email header values.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.IO;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Xml.Linq;
using TellaDex.Helpers;
using System.Diagnostics;
using GarbeVik.Configuration;
using CalroVio.Enums;
using CalveRel.Constants;
using System.Windows.Input;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.TransData;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using FI_SessionLib.Constants;
using FI_TransDesigner.OtherWindows;
using FI_TransDesigner.Rules;
using FI_TransDesigner.Helpers;
using BelveLin.Helpers;

namespace FI_TransDesigner.Configuration
{
    /// <summary>
    /// Passes itself to FusilTransDesigner and FTransConfingurationNewDesign when layouts are
    /// built, and implements the IFControls handlers (ComboBoxLoadedProcess, ButtonProcess,
    /// CheckBoxProcess and the others). Handlers with nothing to do for this screen only return a
    /// fixed value.
    /// </summary>
    public class FTransConfigurationNewUC : UserControl, IFControls, IDisposable
    {
        public FusilTransProcess _oth;
        /// <summary>
        /// Builds the layout: the editor's Content, the group-value and default-value dialogs, and
        /// the control lookup by column name used for the email button.
        /// </summary>
        FusilTransDesigner _dh;
        /// <summary>
        /// Host that supplies the base configuration for Get, Browse and Restore; when null those
        /// paths start from an empty FTransFeaturesData(0).
        /// </summary>
        IFConfig _ifusilConfig;
        /// <summary>
        /// The editor's own state. _headerData holds the header values (MenuItemId, UserRole,
        /// flags, window size, email fields), and every GetBFD lookup for the four grids reads from
        /// this object.
        /// </summary>
        public FTransFeaturesData _configData;
        FusilDesignerHelper _fdh;
        FIDevExpHelper _dexph;
        /// <summary>
        /// Set to true by SaveProcess and MobileSaveProcess whether or not validation passed, and
        /// by SaveMsgAndClearProcess after a successful write.
        /// </summary>
        public bool saveClicked;

        /// <summary>
        /// Lookup lists loaded once in ConstructorProcess. Loading matches stored names to these
        /// entries; saving maps the chosen entry's Id back to its Name through GetNameOfbodyCombo.
        /// </summary>
        List<CommonMstData> fontSizesList;
        List<CommonMstData> fontTypesList;
        List<CommonMstData> fontStylesList;
        List<CommonMstData> ColorsList;
        List<CommonMstData> MstTypeGroupsList;
        List<CommonMstData> customDataTypesList;
        /// <summary>
        /// Id of the menu item Save As creates. It starts at 0 and is set by
        /// UserDefinedMenuItemGeneration just before GetXElementForSave reads it.
        /// </summary>
        int UMenuItemId;
        /// <summary>
        /// Created first in ConstructorProcess and shared by the header and body grids. The
        /// menu-item handlers read its Tag as FTransDynamicData and do nothing when it is null.
        /// </summary>
        private ContextMenu defValcontextMenu;
        /// <summary>
        /// Role list handed to the UserRole combo by ComboBoxLoadedProcess; the same list instance
        /// is bound, not a copy.
        /// </summary>
        public List<CommonMstData> userrolesList;
        /// <summary>
        /// Modal editor window opened by GettingConfigurationValuesOfSelectedTransactionNew;
        /// SaveProcess(int) closes it after a successful write.
        /// </summary>
        CustomWindow win;
        MSGHelper _msgh;

        /// <summary>
        /// Category written with each save. It is 0 from the isSubWindow constructor and the
        /// caller's value otherwise. MobileSaveProcess overwrites it with the mobile category, and
        /// it keeps that value for any later save from this instance.
        /// </summary>
        int _category;
        /// <summary>
        /// Formula definitions as a JSON token. It is set on load, on Restore and on Formula OK,
        /// and is serialized into FormulaColumnProperties on save.
        /// </summary>
        JToken formuladataXele;
        /// <summary>
        /// Configuration passed to GettingConfigurationValuesOfSelectedTransactionNew and consumed
        /// by Win_Loaded once the window has loaded.
        /// </summary>
        FTransFeaturesData _transconfigData;
        /// <summary>
        /// The open email dialog, kept so cwin__ButtonOkClickEvent can read the values typed into
        /// it.
        /// </summary>
        EmailConfigUC emailwin;

        /// <summary>
        /// Drops references to the designer, lookup lists, context menu and window. It then forces
        /// a full garbage collection and waits for pending finalizers, so the call blocks until
        /// both finish.
        /// </summary>
        public void Dispose()
        {
            _dh = null;
            fontSizesList = null; fontTypesList = null; fontStylesList = null;
            ColorsList = null; MstTypeGroupsList = null;
            defValcontextMenu = null;
            userrolesList = null;
            customDataTypesList = null;
            win = null;
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Builds a top-level editor (isSubWindow false) that saves under the given category.
        /// </summary>
        public FTransConfigurationNewUC(int menuItemId, IFConfig ifusilConfig, int category)
        {
            ConstructorProcess(menuItemId, ifusilConfig, false, category);
        }

        /// <summary>
        /// Builds an editor whose category is 0; isSubWindow decides whether the BFP3 tab stays
        /// visible.
        /// </summary>
        public FTransConfigurationNewUC(int menuItemId, IFConfig ifusilConfig, bool isSubWindow)
        {
            ConstructorProcess(menuItemId, ifusilConfig, isSubWindow, 0);
        }
        #region Main Constructor Functions
        //Constructor Process is main function for process
        private void ConstructorProcess(int menuItemId, IFConfig ifusilConfig, bool isSubWindow,int category)
        {
            // The shared menu exists before the header and body grids are wired to it further
            // down.
            defValcontextMenu = new ContextMenu();
            defValcontextMenu.Background = Brushes.LightYellow;
            _category = category;
            _dh = new FusilTransDesigner(this);
            _ifusilConfig = ifusilConfig;
            _configData = new FTransFeaturesData(0);
            // Starts from an empty configuration and keeps whatever GetSystemDefinedColumns
            // returns for this menu item and sub-window flag. Every later GetBFD lookup reads from
            // that returned object.
            _configData = new FTransConfingurationNewDesign(this).GetSystemDefinedColumns(_configData, isSubWindow, menuItemId);
            // Each lookup list comes from its own FStaticClass instance. Their Name values must
            // equal the strings stored in saved configurations for loading to find an entry.
            fontSizesList = new FStaticClass().GetFontSizeList();
            fontTypesList = new FStaticClass().GetFontTypeList();
            fontStylesList = new FStaticClass().GetFontStylesList();
            customDataTypesList = new FStaticClass().GetCustomDataTypesList();
            ColorsList = new FStaticClass().GetColorsList();
            // Roles and master type groups are fetched once here and not reloaded for the life of
            // the editor.
            userrolesList = GetUserRolesList();
            MstTypeGroupsList = new GetMstListHelper().GetMstTypeGroupList();
            // Design sets Content from _configData, and the grid lookups below come after it.
            Design();
            // Header (B1) and body (BF) grids share one context menu that holds the default-value
            // and group-value items. The clicked row reaches the handlers through
            // defValcontextMenu.Tag.
            var headerbfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // Each call to GetDefValMenuItem and GetGroupValMenuItem creates new MenuItem objects.
            // The header and body grids therefore get separate items that share the same handlers
            // and the same menu Tag.
            _dexph.AddContextMenuToDefaultValue(headerbfd, defValcontextMenu, GetDefValMenuItem(), GetGroupValMenuItem());
            var bodybfd = _fdh.GetBFD(FTabs.BF.ToString(), _configData);
            _dexph.AddContextMenuToDefaultValue(bodybfd, defValcontextMenu, GetDefValMenuItem(), GetGroupValMenuItem());
            var propbfd = _fdh.GetBFD(FTabs.BFP.ToString(), _configData);
            // The properties (BFP) and body-header (BFP2) grids get only the cell-value-changing
            // hookup, no context menu.
            _dexph.AddCellvalueChangingEvent(propbfd);
            var bodyBottombfd = _fdh.GetBFD(FTabs.BFP2.ToString(), _configData);
            _dexph.AddCellvalueChangingEvent(bodyBottombfd);
            // In a top-level editor the BFP3 tab is collapsed when the layout created one; a
            // sub-window leaves it as built.
            if (!isSubWindow)
            {
                var bodybottomProcessbfd = _fdh.GetBFD(FTabs.BFP3.ToString(), _configData);
                if (bodybottomProcessbfd.tabItem != null)
                {
                    bodybottomProcessbfd.tabItem.Visibility = System.Windows.Visibility.Collapsed;
                }
            }
            // Button visibility follows the initial SendEmail value; CheckBoxProcess runs this
            // again whenever the SendEmail check box changes.
            EmailBoxButtonVisibilityProcess();
        }

        #endregion

        #region Mst Properties Window
        /// <summary>
        /// Appends an 80-wide column holding a "Mst Prop" button to the given grid. The button's
        /// Visibility is bound to the row's MstTypeGroup.Id through ZeroToVisibilityConverter. The
        /// click handler captures bfd, so each button edits the grid it sits in. Win_Loaded adds
        /// this column to the header and body grids before their rows are filled.
        /// </summary>
        private void AddMstPropButton(TransDevExpGridControl gc, BFD bfd)
        {
            GridColumn detailCol = new GridColumn();
            detailCol.FieldName = FCols.MstProp.ToString();
            detailCol.Width = 80;
            detailCol.ReadOnly = false;
            DataTemplate detailTemplate = new DataTemplate();
            FrameworkElementFactory spElement = new FrameworkElementFactory(typeof(StackPanel));
            spElement.SetValue(HorizontalAlignmentProperty, System.Windows.HorizontalAlignment.Center);
            spElement.SetValue(MarginProperty, new Thickness(1));
            FrameworkElementFactory elem = new FrameworkElementFactory(typeof(Button));
            elem.SetValue(Button.ContentProperty, "Mst Prop");
            elem.SetValue(Button.HeightProperty, 22.0);
            elem.SetValue(Button.PaddingProperty, new Thickness(2));
            elem.SetValue(Button.BorderBrushProperty, null);
            // The lambda forwards the routed event arguments together with the captured bfd.
            elem.AddHandler(Button.ClickEvent, new RoutedEventHandler((s, e) => btnMstProperties_Click(s, e, bfd)));
            // The path starts at the cell's data context, whose Row property is the grid row
            // object, and reads that row's type group Id.
            Binding visibilityBinding = new Binding("Row.MstTypeGroup.Id") { Converter = new GarbeVik.Configuration.ZeroToVisibilityConverter() };
            elem.SetBinding(UIElement.VisibilityProperty, visibilityBinding);
            spElement.AppendChild(elem);
            detailTemplate.VisualTree = spElement;
            // The button is built through FrameworkElementFactory, so each cell gets its own
            // instance from the template.
            detailCol.CellTemplate = detailTemplate;
            gc.Columns.Add(detailCol);
        }

        /// <summary>
        /// Name for the column derived from a master property. For example, colName "ItemId" and
        /// property "Rate" give "ItemId_Rate"; btnMstProperties_Click uses the same rule to add and
        /// to find derived rows.
        /// </summary>
        private string GetMstPropColName(string colName, string mstPropName)
        {
            return colName + "_" + mstPropName;
        }

        /// <summary>
        /// Opens the master-properties dialog for the clicked row and applies the choice to the
        /// grid. The sender's DataContext must be an EditGridCellData whose Row is an
        /// FTransDynamicData; any other shape does nothing. On OK, the row keeps the ticked
        /// properties. A read-only derived row is added to the same grid for each newly ticked
        /// property and removed for each unticked one. The parent row is marked modified.
        /// </summary>
        private void btnMstProperties_Click(object sender, RoutedEventArgs e, BFD bfd)
        {
            var btn = sender as Button;
            if (btn != null)
            {
                if (btn.DataContext != null)
                {
                    var data = btn.DataContext as DevExpress.Xpf.Grid.EditGridCellData;
                    if (data != null)
                    {
                        if (data.Row != null)
                        {
                            var row = data.Row;
                            var rowdata = row as FTransDynamicData;
                            if (rowdata != null)
                            {
                                // Fetched before the dialog opens; the OK handler adds derived
                                // rows to, and removes them from, this same list.
                                var bodysourcelist = _dexph.GetBodyDataSource(bfd);
                                // Rows without a master type group (Id 0) open nothing.
                                long selectedColMstTypeId = rowdata.GetCMDTValue(FConfigCols.MstTypeGroup.ToString()).Id;
                                if (selectedColMstTypeId > 0)
                                {
                                    string colTypeName = rowdata.GetStringTValue(FConfigCols.Caption.ToString());
                                    string rowColName = rowdata.GetStringTValue(FConfigCols.ColumnName.ToString());
                                    // The earlier selection is handed to the dialog. A missing
                                    // value, or one of another type, falls back to an empty list.
                                    var selectedList = rowdata.GetTValue("SelectedMstPropertiesList");
                                    List<DRMastersMetaDataClassTrans> selectedMstPropertiesList = new List<DRMastersMetaDataClassTrans>();
                                    if (selectedList != null)
                                    {
                                        var temp = selectedList as List<DRMastersMetaDataClassTrans>;
                                        if (temp != null)
                                        {
                                            selectedMstPropertiesList = temp;
                                        }
                                    }
                                    DRMastersMetaDataTransUC uc = new DRMastersMetaDataTransUC(colTypeName, rowColName, selectedColMstTypeId.ToString(), selectedMstPropertiesList);
                                    // The handler closes over rowdata, rowColName and
                                    // bodysourcelist, and runs while ShowDialog below is blocking.
                                    uc.cwin._ButtonOkClickEvent += (s, ee) =>
                                    {
                                        if (uc.bodySourcelist != null)
                                        {
                                            // Only entries with Selected equal to 1 are stored on
                                            // the row; GetXElementForScreenConfigurationDataNew
                                            // filters on the same flag when saving.
                                            var bList = uc.bodySourcelist.Where(x => x.Selected.Equals(1)).ToList();
                                            rowdata.AddMemberToDict("SelectedMstPropertiesList", FDataTypes.List.ToString(), bList);
                                            if (bList != null && bList.Count > 0)
                                            {
                                                for (int k = 0; k < bList.Count; k++)
                                                {
                                                    string colName = GetMstPropColName(rowColName, bList[k].ColumnName);
                                                    // A derived row is added only when no row in the
                                                    // grid has that ColumnName, so reopening the dialog
                                                    // and pressing OK again adds no duplicates.
                                                    if (bodysourcelist.Where(x => x.GetStringTValue(FConfigCols.ColumnName.ToString()).Equals(colName)).FirstOrDefault() == null)
                                                    {
                                                        // The new row starts from the grid's default
                                                        // dictionary.
                                                        var bodyConfigVal = new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd));
                                                        FTransDynamicData bsourceData = new FTransDynamicData(bodyConfigVal);
                                                        bsourceData.AssignKeyValue(FConfigCols.ColumnName.ToString(), colName);
                                                        // Address, TransColumnType and Position are copied
                                                        // from the parent row so the derived column lands in
                                                        // the same section and place.
                                                        bsourceData.AssignKeyValue(FConfigCols.Address.ToString(), rowdata.GetStringTValue(FConfigCols.Address.ToString()));
                                                        bsourceData.AssignKeyValue("DataType", bList[k].DataType);
                                                        bsourceData.AssignKeyValue(FConfigCols.Caption.ToString(), bList[k].Caption);
                                                        bsourceData.AssignKeyValue(FConfigCols.TransColumnType.ToString(), rowdata.GetStringTValue(FConfigCols.TransColumnType.ToString()));
                                                        bsourceData.AssignKeyValue(FConfigCols.Position.ToString(), rowdata.GetIntTValue(FConfigCols.Position.ToString()));
                                                        // Derived rows are read-only and carry MstPropCol =
                                                        // true, which sets them apart from ordinary columns.
                                                        bsourceData.AssignKeyValue(FConfigCols.IsReadOnly.ToString(), true);
                                                        bsourceData.AddMemberToDict("MstPropCol", FDataTypes.Bool.ToString(), true);
                                                        bodysourcelist.Add(bsourceData);
                                                    }
                                                }
                                            }
                                            // The second pass drops derived rows for properties
                                            // the dialog lists with Selected 0. For example,
                                            // unticking Rate on ItemId removes the ItemId_Rate
                                            // row. Rows for properties the dialog does not list
                                            // are left alone.
                                            for (int i = 0; i < uc.bodySourcelist.Count; i++)
                                            {
                                                if (uc.bodySourcelist[i].Selected.Equals(0))
                                                {
                                                    var bs = bodysourcelist.Where(x => x.GetStringTValue(FConfigCols.ColumnName.ToString()).Equals(GetMstPropColName(rowColName, uc.bodySourcelist[i].ColumnName))).FirstOrDefault();
                                                    if (bs != null)
                                                    {
                                                        bodysourcelist.Remove(bs);
                                                    }
                                                }
                                            }
                                        }
                                        // Set even when the dialog returned no list, so the parent
                                        // row is written on the next save.
                                        rowdata.AssignKeyValue(FConfigCols.IsRowModified.ToString(), true);
                                        uc.cwin.Close();
                                    };
                                    // Blocks until the dialog closes; the OK handler above runs
                                    // inside this call.
                                    uc.cwin.ShowDialog();
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #region Assigning Email Properties
        //Config Id is main Connection for Getting Configuration for User Selected Transaction
        private void SetEmailConfigData(int menuItemId)
        {
            // Runs only when SendEmail is already true in the header. It reads stored
            // configuration rows for the menu item, category 0 and
            // LoginUserSession._userConfigRoleId, which is not the UserRole picked in the header.
            // Each key present under EmailProperties.EmailPropertiesData is copied into the
            // header. When several rows match, later rows overwrite earlier ones.
            if (_configData._headerData.GetBooleanTValue(FConfigCols.SendEmail.ToString()))
            {
                // The filters are written into the SQL text: menu item id, the session's config
                // role id and a category fixed at 0.
                string query = " Select ConfigurationValues From dbo." + FTables.TransConfiguration.ToString() + " Where MenuItemId In (" + menuItemId.ToString() + ")  And UserRoleId In (" + LoginUserSession._userConfigRoleId.ToString() + ") and Category = " + 0.ToString();
                string result = new DBHelper().GetJSONResult(query);
                if (!string.IsNullOrEmpty(result))
                {
                    // The result is expected to be a JSON array with one object per row;
                    // JArray.Parse throws on anything else.
                    JArray jArray = JArray.Parse(result);
                    foreach (JObject rootObject in jArray)
                    {
                        foreach (JProperty property in rootObject.Properties())
                        {
                            if (property.Name.Equals("ConfigurationValues"))
                            {
                                // ConfigurationValues holds a JSON document stored as text inside
                                // the row, so it is parsed again here.
                                JObject o = new JSONHelper().GetJObjectByString(property.Value.ToString());
                                var TransactionConfiguration = o["TransactionConfiguration"];
                                var EmailProperties = o["EmailProperties"];
                                if (EmailProperties != null)
                                {
                                    if (EmailProperties.Type == JTokenType.Object)
                                    {
                                        // The same branch is read again through SelectToken, and
                                        // values are taken only when it is an object.
                                        var json = o.SelectToken("EmailProperties.EmailPropertiesData");
                                        if (json != null)
                                        {
                                            if (json.Type == JTokenType.Object && json["ToMail"] != null)
                                            {
                                                _configData._headerData.AddMemberToDict(FConfigCols.ToMail.ToString(), FDataTypes.String.ToString(), json["ToMail"].ToString());
                                            }
                                            if (json.Type == JTokenType.Object && json["CCMail"] != null)
                                            {
                                                _configData._headerData.AddMemberToDict(FConfigCols.CCMail.ToString(), FDataTypes.String.ToString(), json["CCMail"].ToString());
                                            }
                                            if (TransactionConfiguration.Type == JTokenType.Object && json["BCCMail"] != null)
                                            {
                                                _configData._headerData.AddMemberToDict(FConfigCols.BCCMail.ToString(), FDataTypes.String.ToString(), json["BCCMail"].ToString());
                                            }
                                            if (json.Type == JTokenType.Object && json["Subject"] != null)
                                            {
                                                // Subject and Body map to EmailSubject and
                                                // EmailBody, the same pairing
                                                // GetXElementForScreenConfigurationDataNew uses when
                                                // writing.
                                                _configData._headerData.AddMemberToDict(FConfigCols.EmailSubject.ToString(), FDataTypes.String.ToString(), json["Subject"].ToString());
                                            }
                                            if (json.Type == JTokenType.Object && json["Body"] != null)
                                            {
                                                _configData._headerData.AddMemberToDict(FConfigCols.EmailBody.ToString(), FDataTypes.String.ToString(), json["Body"].ToString());
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Runs a new lookup on each call; the constructor keeps the result in userrolesList.
        /// </summary>
        public List<CommonMstData> GetUserRolesList()
        {
            return new GetMstListHelper().GetUserRolesList();
        }

        /// <summary>
        /// Replaces the whole Content; no other member of the class sets Content.
        /// </summary>
        private void Design()
        {
            Content = _dh.GetHeaderDesignProcess(_configData);
        }

        /// <summary>
        /// Entry point after construction. It keeps transconfigData for Win_Loaded, loads the
        /// stored email settings, clears the grids and opens the editor modally. The grids are
        /// filled in Win_Loaded, not here, and this call returns only after the window closes.
        /// </summary>
        public void GettingConfigurationValuesOfSelectedTransactionNew(FTransFeaturesData transconfigData)
        {
            _transconfigData = transconfigData;
            // Convert.ToInt32 on the long Id throws OverflowException for values outside the int
            // range.
            int menuItemId = Convert.ToInt32(_configData._headerData.GetCMDTValue(FConfigCols.MenuItemId.ToString()).Id);
            SetEmailConfigData(menuItemId);
            // Clearing happens before the window opens, so Win_Loaded adds rows to empty grids.
            _fdh.BodyClearProcess(_configData);
            win = new CustomWindow(this, "", "Close", "Transaction Configuration");
            // Sized to the work area less 100 pixels each way. For example, a 1920x1040 work area
            // gives a 1820x940 window.
            win.Height = System.Windows.SystemParameters.WorkArea.Height - 100;
            win.Width = System.Windows.SystemParameters.WorkArea.Width - 100;
            // Subscribed before ShowDialog so the handler runs on the first load.
            win.Loaded += Win_Loaded;
            win.ShowDialog();
        }

        /// <summary>
        /// Focuses row 0 of the header grid and of the body grid.
        /// </summary>
        private void AssignFocusToFirstRow(BFD b1bfd, BFD b2bfd)
        {
            _dexph.AssignGridControlRowFocusByIndex(b1bfd, 0);
            _dexph.AssignGridControlRowFocusByIndex(b2bfd, 0);
        }

        /// <summary>
        /// Fills the editor from _transconfigData once the window has loaded. Mst Prop button
        /// columns are added before the rows they act on. The header, body, properties and
        /// body-header grids are then filled in that order and row 0 is focused. Window size and
        /// formulas are copied last, so an untouched editor saves them back unchanged.
        /// </summary>
        public void Win_Loaded(object sender, RoutedEventArgs e)
        {
            var headerBfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            // The button column is added only when the grid is a DevExpress grid and is a
            // TransDevExpGridControl.
            if (headerBfd.DevExpGrid)
            {
                var gc = headerBfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    AddMstPropButton(gc, headerBfd);
                }
            }
            AssignHeaderConfigData(_transconfigData, headerBfd);
            var bodyBfd = _fdh.GetBFD(FTabs.BF.ToString(), _configData);
            if (bodyBfd.DevExpGrid)
            {
                var gc = bodyBfd.DevExpGC as TransDevExpGridControl;
                if (gc != null)
                {
                    AddMstPropButton(gc, bodyBfd);
                }
            }
            AssignBodyConfigData(_transconfigData, bodyBfd);
            var propBfd = _fdh.GetBFD(FTabs.BFP.ToString(), _configData);
            AssignPropertiesConfigData(_transconfigData, propBfd);
            var propBodyHeaderBfd = _fdh.GetBFD(FTabs.BFP2.ToString(), _configData);
            AssignBodyHeaderPropertiesConfigData(_transconfigData, propBodyHeaderBfd);
            AssignFocusToFirstRow(headerBfd, bodyBfd);
            // Window height and width go into the header, where
            // GetXElementForScreenConfigurationDataNew reads them on save.
            _configData._headerData.AssignKeyValue(FConfigCols.WindowHeight.ToString(), _transconfigData.WindowHeight);
            _configData._headerData.AssignKeyValue(FConfigCols.WindowWidth.ToString(), _transconfigData.WindowWidth);
            // Formulas are held from here until the Formula dialog or Restore replaces them.
            formuladataXele = _transconfigData.FormulaDataXEle;
        }
        /// <summary>
        /// Builds one body-header row per body section. Each row takes its address and four grid
        /// flags from that section's BFD. KeyValues holds the UiProcessing header columns whose
        /// KeyValuesColumnsData has the same Address. The rows are appended to the BFP2 grid in
        /// BfdList order.
        /// </summary>
        private void AssignBodyHeaderPropertiesConfigData(FI_TransDesigner.TransData.FTransFeaturesData transconfigData, FI_TransDesigner.TransData.BFD bfd)
        {
            //Body Header Tab
            if (transconfigData.BfdList != null && transconfigData.BfdList.Count>0)
            {
                for (int i = 0; i < transconfigData.BfdList.Count; i++)
                {
                    // Each section's row starts from the grid's default dictionary.
                    var bodyConfigVal = new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd));
                    FTransDynamicData bsourceData = new FTransDynamicData(bodyConfigVal);
                    bsourceData.AssignKeyValue(FConfigCols.Address.ToString(), transconfigData.BfdList[i].address);
                    // The four flags are read from the loaded configuration's BFD for this
                    // section, not from the editor's own grid.
                    bsourceData.AssignKeyValue(FConfigCols.DonotShowFilterRow.ToString(), _dexph.GetGCDonotShowFilterRow(transconfigData.BfdList[i]));
                    bsourceData.AssignKeyValue(FConfigCols.DonotRequiredRowDelete.ToString(), _dexph.GetGCDonotRequiredRowDelete(transconfigData.BfdList[i]));
                    bsourceData.AssignKeyValue(FConfigCols.DonotRequiredRowModify.ToString(), _dexph.GetGCDonotRequiredRowModify(transconfigData.BfdList[i]));
                    bsourceData.AssignKeyValue(FConfigCols.RequiredDefaultRow.ToString(), _dexph.GetGCRequiredDefaultRow(transconfigData.BfdList[i]));
                    ObservableCollection<KeyValuesColumnsData> selectedKeyValues = new ObservableCollection<KeyValuesColumnsData>();
                    // This reads the transconfigData parameter, so the key values come from the
                    // configuration being assigned.
                    var uiProcessingHeaderList = transconfigData.HeaderColsList.Where(y => y.DataType.Equals(FDataTypes.UiProcessing.ToString()) && y.Tag != null && y.Tag is KeyValuesColumnsData).ToArray();
                    // For example, with UiProcessing header columns tagged for B1 and B2, the B1
                    // row collects only the B1 entry. The match compares Address strings exactly.
                    if (uiProcessingHeaderList!=null && uiProcessingHeaderList.Count()>0)
                    {
                        for (int k = 0; k < uiProcessingHeaderList.Count(); k++)
                        {
                            var keyValuesColumnsData = uiProcessingHeaderList[k].Tag as KeyValuesColumnsData;
                            if (keyValuesColumnsData.Address == bsourceData.GetStringTValue(FConfigCols.Address.ToString()))
                            {
                                selectedKeyValues.Add(keyValuesColumnsData);
                            }
                        }
                    }
                    if (selectedKeyValues != null && selectedKeyValues.Count > 0)
                    {
                        // KeyValues is set only when at least one entry matched; otherwise the row
                        // keeps its default value.
                        bsourceData.AssignKeyValue(FConfigCols.KeyValues.ToString(), selectedKeyValues);
                    }
                    // Rows are added without IsRowModified because the body-header grid is
                    // serialized in full regardless.
                    _dexph.AddItemsToSource(bfd, bsourceData);
                }
            }
        }

        /// <summary>
        /// Builds one row per header section except H1, then one per body section. When
        /// PropetiesList has an entry with that TabName, its first match supplies the values and
        /// the row is marked modified, so a saved layout is written again. Otherwise the section's
        /// own layout values are used and the row stays unmodified, so it is written only after an
        /// edit. Row 0 is focused at the end.
        /// </summary>
        private void AssignPropertiesConfigData(FI_TransDesigner.TransData.FTransFeaturesData transconfigData, FI_TransDesigner.TransData.BFD bfd)
        {
            //Properties Tab
            for (int i = 0; i < transconfigData.HfdList.Count; i++)
            {
                // Sections addressed H1 get no properties row.
                if (!transconfigData.HfdList[i].address.Equals(FTabs.H1.ToString()))
                {
                    var bodyConfigVal = new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd));
                    FTransDynamicData bsourceData = new FTransDynamicData(bodyConfigVal);
                    // When PropetiesList is null the row keeps only the grid defaults, without a
                    // TabName.
                    if (transconfigData.PropetiesList != null)
                    {
                        // Only the first entry for a tab is used; any further entries with the
                        // same TabName are ignored.
                        var propertiesdata = transconfigData.PropetiesList.Where(x => x.TabName.Equals(transconfigData.HfdList[i].address)).ToList();
                        if (propertiesdata != null && propertiesdata.Count > 0)
                        {
                            bsourceData.AssignKeyValue(FConfigCols.TabName.ToString(), transconfigData.HfdList[i].address);
                            bsourceData.AssignKeyValue(FConfigCols.GBName.ToString(), propertiesdata[0].GBName);
                            bsourceData.AssignKeyValue(FConfigCols.RowSpan.ToString(), propertiesdata[0].RowSpan);
                            bsourceData.AssignKeyValue(FConfigCols.ColSpan.ToString(), propertiesdata[0].ColSpan);
                            bsourceData.AssignKeyValue(FConfigCols.RequiredPopup.ToString(), propertiesdata[0].RequiredPopup);
                            bsourceData.AssignKeyValue(FConfigCols.RowDefinition.ToString(), propertiesdata[0].RowDefinitions);
                            bsourceData.AssignKeyValue(FConfigCols.ColDefinition.ToString(), propertiesdata[0].ColumnDefinitions);
                            // Marked true so the saved layout is re-saved even if nobody touches
                            // it.
                            bsourceData.AddMemberToDict(FConfigCols.IsRowModified.ToString(), FDataTypes.Bool.ToString(), true);                           
                        }
                        else
                        {
                            bsourceData.AssignKeyValue(FConfigCols.TabName.ToString(), transconfigData.HfdList[i].address);
                            bsourceData.AssignKeyValue(FConfigCols.GBName.ToString(), transconfigData.HfdList[i].GBName);
                            bsourceData.AssignKeyValue(FConfigCols.RowSpan.ToString(), transconfigData.HfdList[i].RowSpan);
                            bsourceData.AssignKeyValue(FConfigCols.ColSpan.ToString(), transconfigData.HfdList[i].ColSpan);
                            bsourceData.AssignKeyValue(FConfigCols.RequiredPopup.ToString(), transconfigData.HfdList[i].RequiredPopup);
                            bsourceData.AssignKeyValue(FConfigCols.RowDefinition.ToString(), transconfigData.HfdList[i].RowDefinitions);
                            bsourceData.AssignKeyValue(FConfigCols.ColDefinition.ToString(), transconfigData.HfdList[i].ColumnDefinitions);
                            // False here: a row built from layout defaults is written only after
                            // it is edited.
                            bsourceData.AddMemberToDict(FConfigCols.IsRowModified.ToString(), FDataTypes.Bool.ToString(), false);
                        }
                    }
                    // Copies current values into edit values, so later comparisons such as
                    // CheckBoxProcess start from what was loaded.
                    AssignEditTValueForRowData(bsourceData);
                    _dexph.AddItemsToSource(bfd, bsourceData);
                }
            }
            // Body sections follow the same pattern but set no RequiredPopup.
            for (int i = 0; i < transconfigData.BfdList.Count; i++)
            {
                var bodyConfigVal = new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd));
                FTransDynamicData bsourceData = new FTransDynamicData(bodyConfigVal);
                if (transconfigData.PropetiesList != null)
                {
                    var propertiesdata = transconfigData.PropetiesList.Where(x => x.TabName.Equals(transconfigData.BfdList[i].address)).ToList();
                    if (propertiesdata != null && propertiesdata.Count > 0)
                    {
                        bsourceData.AssignKeyValue(FConfigCols.TabName.ToString(), transconfigData.BfdList[i].address);
                        bsourceData.AssignKeyValue(FConfigCols.GBName.ToString(), propertiesdata[0].GBName);
                        bsourceData.AssignKeyValue(FConfigCols.RowSpan.ToString(), propertiesdata[0].RowSpan);
                        bsourceData.AssignKeyValue(FConfigCols.ColSpan.ToString(), propertiesdata[0].ColSpan);
                        bsourceData.AssignKeyValue(FConfigCols.RowDefinition.ToString(), propertiesdata[0].RowDefinitions);
                        bsourceData.AssignKeyValue(FConfigCols.ColDefinition.ToString(), propertiesdata[0].ColumnDefinitions);
                        bsourceData.AddMemberToDict(FConfigCols.IsRowModified.ToString(), FDataTypes.Bool.ToString(), true);
                    }
                    else
                    {
                        bsourceData.AssignKeyValue(FConfigCols.TabName.ToString(), transconfigData.BfdList[i].address);
                        // Without a saved entry, a body section's GBName defaults to its TabName.
                        bsourceData.AssignKeyValue(FConfigCols.GBName.ToString(), transconfigData.BfdList[i].TabName);
                        bsourceData.AssignKeyValue(FConfigCols.RowSpan.ToString(), transconfigData.BfdList[i].RowSpan);
                        bsourceData.AssignKeyValue(FConfigCols.ColSpan.ToString(), transconfigData.BfdList[i].ColSpan);
                        bsourceData.AssignKeyValue(FConfigCols.RowDefinition.ToString(), transconfigData.BfdList[i].RowDefinitions);
                        bsourceData.AssignKeyValue(FConfigCols.ColDefinition.ToString(), transconfigData.BfdList[i].ColumnDefinitions);
                        bsourceData.AddMemberToDict(FConfigCols.IsRowModified.ToString(), FDataTypes.Bool.ToString(), false);
                    }
                }
                AssignEditTValueForRowData(bsourceData);
                _dexph.AddItemsToSource(bfd, bsourceData);
            }
            // Only the properties grid is focused here; callers focus the others.
            _dexph.AssignGridControlRowFocusByIndex(bfd, 0);
        }

        /// <summary>
        /// Only HeaderColsList of transconfigData is used for the header grid.
        /// </summary>
        private void AssignHeaderConfigData(FI_TransDesigner.TransData.FTransFeaturesData transconfigData, FI_TransDesigner.TransData.BFD bfd)
        {
            HeadercolsListAssignToBody(transconfigData.HeaderColsList, bfd);
        }

        /// <summary>
        /// Turns each header column of the loaded configuration into a row of the header grid.
        /// Stored names are matched to lookup entries, and the grid's combo item lists are merged
        /// as it goes. The loaded IsRowModified flag and the selected master properties are kept so
        /// the same columns are written again. A null list adds nothing.
        /// </summary>
        private void HeadercolsListAssignToBody(List<TransColumnPropertiesData> headerColsList, BFD bfd)
        {
            //Header Tab
            if (headerColsList!= null)
            {
                for (int j = 0; j < headerColsList.Count(); j++)
                {
                    // Columns whose Version is above the session's _FVersion are skipped. For
                    // example, a column with Version 3 does not appear when _FVersion is 2.
                    if (headerColsList[j].Version<=LoginUserSession._FVersion)
                    {
                        var bodyConfigVal1 = new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd));
                        FTransDynamicData bsourceData1 = new FTransDynamicData(bodyConfigVal1);
                        bsourceData1.AssignKeyValue(FConfigCols.ColumnName.ToString(), headerColsList[j].ColumnName);
                        bsourceData1.AssignKeyValue(FConfigCols.Caption.ToString(), headerColsList[j].Caption);
                        bsourceData1.AssignKeyValue(FConfigCols.Position.ToString(), headerColsList[j].Position);
                        // GroupValue keeps the comma-separated ids; GroupValueName shows their
                        // names as joined by GetGroupValueNames.
                        bsourceData1.AddMemberToDict(FConfigCols.GroupValue.ToString(), FDataTypes.String.ToString(), headerColsList[j].GroupValue);
                        var caption = GetGroupValueNames(headerColsList[j].GroupValue);
                        bsourceData1.AssignKeyValue(FConfigCols.GroupValueName.ToString(), caption);
                        // The grid shows the default's name, while DefaultValueId keeps its id as
                        // a String member. GetXElementForScreenConfigurationDataNew picks one of
                        // the two on save.
                        bsourceData1.AssignKeyValue(FConfigCols.DefaultValue.ToString(), headerColsList[j].CommonMst.Name);
                        bsourceData1.AddMemberToDict(FConfigCols.DefaultValueId.ToString(), FDataTypes.String.ToString(), headerColsList[j].CommonMst.Id);
                        // Starts with a copy of the column's type group; the lookup further down
                        // may replace it with the shared list entry.
                        bsourceData1.AssignKeyValue(FConfigCols.MstTypeGroup.ToString(), new CommonMstData()
                        {
                            Id = headerColsList[j].MstTypeGroup.Id,
                            Name = headerColsList[j].MstTypeGroup.Name
                        });
                        bsourceData1.AssignKeyValue(FConfigCols.IsRequired.ToString(), headerColsList[j].IsRequired);
                        bsourceData1.AssignKeyValue(FConfigCols.IsHidden.ToString(), headerColsList[j].IsHidden);
                        bsourceData1.AssignKeyValue(FConfigCols.IsPopupColumn.ToString(), headerColsList[j].IsPopupColumn);
                        bsourceData1.AssignKeyValue(FConfigCols.IsReadOnly.ToString(), headerColsList[j].IsReadOnly);
                        bsourceData1.AssignKeyValue(FConfigCols.IsLable.ToString(), headerColsList[j].IsLable);
                        bsourceData1.AssignKeyValue(FConfigCols.Address.ToString(), headerColsList[j].Address);
                        bsourceData1.AssignKeyValue(FConfigCols.Height.ToString(), headerColsList[j].Height);
                        bsourceData1.AssignKeyValue(FConfigCols.Width.ToString(), headerColsList[j].Width);
                        bsourceData1.AssignKeyValue(FConfigCols.Unload.ToString(), headerColsList[j].Unload);
                        bsourceData1.AssignKeyValue(FConfigCols.ReqKeyboard.ToString(), headerColsList[j].ReqKeyboard);
                        bsourceData1.AssignKeyValue(FConfigCols.TransColumnType.ToString(), headerColsList[j].TransColumnType);
                        bsourceData1.AssignKeyValue(FConfigCols.TableName.ToString(), headerColsList[j].TableName);
                        bsourceData1.AssignKeyValue(FConfigCols.TableColumnName.ToString(), headerColsList[j].TableColumnName);
                        // Entries are matched by Name against the stored value's ToString(). For
                        // example, FontSize 12 matches the entry named "12". With no match the
                        // grid default stays.
                        var fontsizeslist = fontSizesList.Where(x => x.Name.Equals(headerColsList[j].FontSize.ToString())).ToList();
                        if (fontsizeslist.Count > 0)
                        {
                            bsourceData1.AssignKeyValue(FConfigCols.FontSize.ToString(), fontsizeslist[0]);
                            AddComboItemToComboBoxList(bfd, FConfigCols.FontSize.ToString(), fontSizesList);
                        }

                        var customDataTypeslist = customDataTypesList.Where(x => x.Name.Equals(headerColsList[j].CustomDataType.ToString())).ToList();
                        if (customDataTypeslist.Count > 0)
                        {
                            bsourceData1.AssignKeyValue(FConfigCols.CustomDataType.ToString(), customDataTypeslist[0]);
                            AddComboItemToComboBoxList(bfd, FConfigCols.CustomDataType.ToString(), customDataTypesList);
                        }

                        var fontweightslist = fontStylesList.Where(x => x.Name.Equals(headerColsList[j].FontWeight.ToString())).ToList();
                        if (fontweightslist.Count > 0)
                        {
                            bsourceData1.AssignKeyValue(FConfigCols.FontWeight.ToString(), fontweightslist[0]);
                        }
                        // Font weight, font family, foreground and type-group item lists are
                        // merged for every row, matched or not. Font size and custom data type are
                        // merged only on a match. The merge adds only missing Ids, so repeating it
                        // for each row does not grow the lists.
                        AddComboItemToComboBoxList(bfd, FConfigCols.FontWeight.ToString(), fontStylesList);
                        var fontfamilylist = fontTypesList.Where(x => x.Name.Equals(headerColsList[j].FontFamily.ToString())).ToList();
                        if (fontfamilylist.Count > 0)
                        {
                            bsourceData1.AssignKeyValue(FConfigCols.FontFamily.ToString(), fontfamilylist[0]);
                        }
                        AddComboItemToComboBoxList(bfd, FConfigCols.FontFamily.ToString(), fontTypesList);
                        var forecolorlist = ColorsList.Where(x => x.Name.Equals(headerColsList[j].Foreground.ToString())).ToList();
                        if (forecolorlist.Count > 0)
                        {
                            bsourceData1.AssignKeyValue(FConfigCols.Foreground.ToString(), forecolorlist[0]);
                        }
                        AddComboItemToComboBoxList(bfd, FConfigCols.Foreground.ToString(), ColorsList);
                        // A match here replaces the copied type group from above with the shared
                        // lookup entry; with no match the copy stays.
                        var mstTypegroupLst = MstTypeGroupsList.Where(x => x.Name.Equals(headerColsList[j].MstTypeGroup.ToString())).ToList();
                        if (mstTypegroupLst.Count > 0)
                        {
                            bsourceData1.AssignKeyValue(FConfigCols.MstTypeGroup.ToString(), mstTypegroupLst[0]);
                        }
                        AddComboItemToComboBoxList(bfd, FConfigCols.MstTypeGroup.ToString(), MstTypeGroupsList);
                        var backcolorlist = ColorsList.Where(x => x.Name.Equals(headerColsList[j].Background.ToString())).ToList();
                        if (backcolorlist.Count > 0)
                        {
                            bsourceData1.AssignKeyValue(FConfigCols.Background.ToString(), backcolorlist[0]);
                        }
                        // The loaded flag is carried over, so columns saved earlier stay flagged
                        // and are written again on the next save.
                        bsourceData1.AddMemberToDict(FConfigCols.IsRowModified.ToString(), FDataTypes.Bool.ToString(), headerColsList[j].IsRowModified);
                        bsourceData1.AddMemberToDict("SelectedMstPropertiesList", FDataTypes.List.ToString(), headerColsList[j].selectedMstPropertiesList);
                        // Sets the edit-value baseline after every member has been assigned.
                        AssignEditTValueForRowData(bsourceData1);
                        _dexph.AddItemsToSource(bfd, bsourceData1);
                    }
                }
            }
        }

        /// <summary>
        /// Copies TValue into TEditValue for each member whose value is not null; members holding
        /// null keep their existing edit value.
        /// </summary>
        private void AssignEditTValueForRowData(FTransDynamicData rowData)
        {
            for (int i = 0; i < rowData._MyDict.Count; i++)
            {
                var obj = rowData._MyDict.ElementAt(i);
                var tValue = obj.Value.TValue;
                // Null values are skipped, so a member never gets a null baseline from this
                // method.
                if (tValue != null)
                {
                    obj.Value.TEditValue = tValue;
                }
            }
        }

        /// <summary>
        /// Puts the columns of every body section into the single BF grid; each row's Address tells
        /// which section it belongs to. Version filtering, type-group resolution and the
        /// IsRowModified carry-over follow the same rules as HeadercolsListAssignToBody. A null
        /// BfdList adds nothing.
        /// </summary>
        private void AssignBodyConfigData(FI_TransDesigner.TransData.FTransFeaturesData transconfigData, FI_TransDesigner.TransData.BFD bfd)
        {
            //Body Tab
            if (transconfigData.BfdList != null)
            {
                for (int i = 0; i < transconfigData.BfdList.Count(); i++)
                {
                    for (int j = 0; j < transconfigData.BfdList[i].bodyColsList.Count(); j++)
                    {
                        // Same version rule as the header grid: columns newer than the session's
                        // _FVersion are left out.
                        if (transconfigData.BfdList[i].bodyColsList[j].Version <= LoginUserSession._FVersion)
                        {
                            var bodyConfigVal = new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bfd));
                            FTransDynamicData bsourceData = new FTransDynamicData(bodyConfigVal);
                            bsourceData.AssignKeyValue(FConfigCols.ColumnName.ToString(), transconfigData.BfdList[i].bodyColsList[j].ColumnName);
                            bsourceData.AssignKeyValue(FConfigCols.Caption.ToString(), transconfigData.BfdList[i].bodyColsList[j].Caption);
                            bsourceData.AssignKeyValue(FConfigCols.Position.ToString(), transconfigData.BfdList[i].bodyColsList[j].Position);
                            bsourceData.AssignKeyValue(FConfigCols.TableName.ToString(), transconfigData.BfdList[i].bodyColsList[j].TableName);
                            bsourceData.AssignKeyValue(FConfigCols.TableColumnName.ToString(), transconfigData.BfdList[i].bodyColsList[j].TableColumnName);
                            bsourceData.AddMemberToDict(FConfigCols.GroupValue.ToString(), FDataTypes.String.ToString(), transconfigData.BfdList[i].bodyColsList[j].GroupValue);
                            var caption = GetGroupValueNames(transconfigData.BfdList[i].bodyColsList[j].GroupValue);
                            bsourceData.AssignKeyValue(FConfigCols.GroupValueName.ToString(), caption);
                            bsourceData.AssignKeyValue(FConfigCols.MstTypeGroup.ToString(), new CommonMstData()
                            {
                                Id = transconfigData.BfdList[i].bodyColsList[j].MstTypeGroup.Id,
                                Name = transconfigData.BfdList[i].bodyColsList[j].MstTypeGroup.Name
                            });
                            bsourceData.AssignKeyValue(FConfigCols.IsRequired.ToString(), transconfigData.BfdList[i].bodyColsList[j].IsRequired);
                            bsourceData.AssignKeyValue(FConfigCols.IsHidden.ToString(), transconfigData.BfdList[i].bodyColsList[j].IsHidden);
                            bsourceData.AssignKeyValue(FConfigCols.IsReadOnly.ToString(), transconfigData.BfdList[i].bodyColsList[j].IsReadOnly);
                            bsourceData.AssignKeyValue(FConfigCols.Address.ToString(), transconfigData.BfdList[i].bodyColsList[j].Address);
                            bsourceData.AssignKeyValue(FConfigCols.Width.ToString(), transconfigData.BfdList[i].bodyColsList[j].Width);
                            bsourceData.AddMemberToDict(FConfigCols.IsRowModified.ToString(), FDataTypes.Bool.ToString(), transconfigData.BfdList[i].bodyColsList[j].IsRowModified);
                            bsourceData.AssignKeyValue(FConfigCols.Unload.ToString(), transconfigData.BfdList[i].bodyColsList[j].Unload);
                            bsourceData.AssignKeyValue(FConfigCols.ReqKeyboard.ToString(), transconfigData.BfdList[i].bodyColsList[j].ReqKeyboard);
                            bsourceData.AssignKeyValue(FConfigCols.ShowInHeader.ToString(), transconfigData.BfdList[i].bodyColsList[j].ShowInHeader);
                            bsourceData.AssignKeyValue(FConfigCols.TransColumnType.ToString(), transconfigData.BfdList[i].bodyColsList[j].TransColumnType);
                            // Type group and custom data type are the only combos the body grid
                            // resolves, and their item lists are merged for every row.
                            var mstTypegroupLst = MstTypeGroupsList.Where(x => x.Name.Equals(transconfigData.BfdList[i].bodyColsList[j].MstTypeGroup.ToString())).ToList();
                            if (mstTypegroupLst.Count > 0)
                            {
                                bsourceData.AssignKeyValue(FConfigCols.MstTypeGroup.ToString(), mstTypegroupLst[0]);
                            }
                            AddComboItemToComboBoxList(bfd, FConfigCols.MstTypeGroup.ToString(), MstTypeGroupsList);
                            var customDataTypeslist = customDataTypesList.Where(x => x.Name.Equals(transconfigData.BfdList[i].bodyColsList[j].CustomDataType.ToString())).ToList();
                            if (customDataTypeslist.Count > 0)
                            {
                                bsourceData.AssignKeyValue(FConfigCols.CustomDataType.ToString(), customDataTypeslist[0]);
                            }
                            AddComboItemToComboBoxList(bfd, FConfigCols.CustomDataType.ToString(), customDataTypesList);
                            // The stored master-property selection travels with the row so the Mst
                            // Prop dialog reopens with it.
                            bsourceData.AddMemberToDict("SelectedMstPropertiesList", FDataTypes.List.ToString(), transconfigData.BfdList[i].bodyColsList[j].selectedMstPropertiesList);
                            AssignEditTValueForRowData(bsourceData);
                            _dexph.AddItemsToSource(bfd, bsourceData);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns comma-separated ids into comma-separated names, with one GetMstNameById call per
        /// id. For example, "5,9" becomes the name of 5, a comma, then the name of 9, with no
        /// spaces. Null or empty input returns an empty string. Ids are passed on as split,
        /// untrimmed.
        /// </summary>
        private string GetGroupValueNames(string groupValueIds)
        {
            string caption = string.Empty;
            if (!string.IsNullOrEmpty(groupValueIds))
            {
                var groupIdsArray = groupValueIds.Split(',');
                if (groupIdsArray!=null && groupIdsArray.Count()>0)
                {
                    for (int i = 0; i < groupIdsArray.Count(); i++)
                    {
                        var name1 = new GetMstListHelper().GetMstNameById(groupIdsArray[i]);
                        // A comma follows every name except the last.
                        if (i + 1 < groupIdsArray.Count())
                        {
                            caption = caption + name1 + ",";
                        }
                        else
                        {
                            caption = caption + name1;
                        }
                    }
                }
            }
            return caption;
        }

        /// <summary>
        /// Nothing to do for this screen; returns 1.
        /// </summary>
        public int DatePickerSelectedDateChanged(object sender, TransColumnPropertiesData columnData)
        {
            return 1;
        }


        /// <summary>
        /// Key handling is not used here; returns 1.
        /// </summary>
        public int TextBoxPreviewKeyDown(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData, KeyEventArgs e)
        {
            return 1;
        }


        /// <summary>
        /// Lists every group of the given master type as CommonMstData and sets Selected on those
        /// whose id appears in the row's GroupValue. For example, GroupValue "5,9" marks the groups
        /// with MstId 5 and 9. The test compares id strings exactly.
        /// </summary>
        private List<CommonMstData> GetGroupValuesList(long mstTypeId, FTransDynamicData rowData)
        {
            // The returned table is read through its MstId and Name columns.
            var dt = new GetMstListHelper().GetAllMstGroupsList(mstTypeId);
            List<CommonMstData> list = new List<CommonMstData>();
            string[] strArray = null;
            string strVar = rowData.GetStringTValue(FConfigCols.GroupValue.ToString());
            if (!string.IsNullOrEmpty(strVar))
            {
                // strArray stays null when GroupValue is empty, so no group is marked.
                strArray = strVar.Split(',');
            }
            for (int j = 0; j < dt.Rows.Count; j++)
            {
                CommonMstData data = new CommonMstData();
                data.Id = Convert.ToInt64(dt.Rows[j]["MstId"]);
                data.Name = dt.Rows[j]["Name"].ToString();
                if (strArray != null)
                {
                    // Row whose group values are being edited. GetGroupValueWindow sets it and
                    // ComboBoxLoadedProcess reads it, and it keeps pointing at that row after the
                    // dialog closes.
                    if (strArray.Contains(data.Id.ToString()))
                    {
                        data.Selected = true;
                    }
                }
                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// Fills combo sources when a combo loads. H-addressed combos get the group-value list or
        /// the role list. B1 and BF grid combos get their lookup lists merged into the grid's combo
        /// store.
        /// </summary>
        public int ComboBoxLoadedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            // A null columnData does nothing, and the result is 1 on every path.
            if (columnData != null)
            {
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "GroupValue":
                            int mstTyperesGpid = 0;
                            // GetGroupValueWindow sets this row before its dialog opens. The group
                            // combo there therefore lists groups of the right-clicked row's type,
                            // with its current values pre-selected.
                            if (_groupValRowData != null)
                            {
                                mstTyperesGpid = Convert.ToInt32(_groupValRowData.GetCMDTValue(FConfigCols.MstTypeGroup.ToString()).Id);
                            }
                            var groupValList = GetGroupValuesList(mstTyperesGpid, _groupValRowData);
                            var comboBoxGrp = sender as ComboBox;
                            if (comboBoxGrp != null)
                            {
                                comboBoxGrp.ItemsSource = groupValList;
                            }
                            break;
                        case "UserRole":
                            // The constructor's role list is bound directly; the combo sees the
                            // same list instance.
                            var userRoleList = userrolesList;
                            var userRoleCmb = sender as ComboBox;
                            if (userRoleCmb != null)
                            {
                                userRoleCmb.ItemsSource = userRoleList;
                            }
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    if (columnData.Address.Equals(FTabs.B1.ToString()))
                    {
                        var bbfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                        switch (columnData.ColumnName)
                        {
                            case "FontSize":
                                // Each case merges its lookup list into the header grid's combo
                                // store under the column's own name.
                                AddComboItemToComboBoxList(bbfd, columnData.ColumnName, fontSizesList);
                                break;
                            case "FontStyle":
                                AddComboItemToComboBoxList(bbfd, columnData.ColumnName, fontStylesList);
                                break;
                            case "FontType":
                                AddComboItemToComboBoxList(bbfd, columnData.ColumnName, fontTypesList);
                                break;

                            case "Foreground":
                                AddComboItemToComboBoxList(bbfd, columnData.ColumnName, ColorsList);
                                break;
                            case "Background":
                                AddComboItemToComboBoxList(bbfd, columnData.ColumnName, ColorsList);
                                break;
                            case "MstTypeGroup":
                                AddComboItemToComboBoxList(bbfd, columnData.ColumnName, MstTypeGroupsList);
                                break;
                            case "CustomDataType":
                                AddComboItemToComboBoxList(bbfd, columnData.ColumnName, customDataTypesList);
                                break;
                            default:
                                break;
                        }
                    }
                    else if (columnData.Address.Equals(FTabs.BF.ToString()))
                    {
                        // The body grid resolves only type-group and custom data type combos.
                        var bfdprops = _fdh.GetBFD(FTabs.BF.ToString(), _configData);
                        switch (columnData.ColumnName)
                        {
                            case "MstTypeGroup":
                                AddComboItemToComboBoxList(bfdprops, columnData.ColumnName, MstTypeGroupsList);
                                break;
                            case "CustomDataType":
                                AddComboItemToComboBoxList(bfdprops, columnData.ColumnName, customDataTypesList);
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // The fixed return value does not depend on which branch ran.
            return 1;
        }

        /// <summary>
        /// Merges a lookup list into the combo item store of a TransDevExpGridControl, keyed by
        /// column name. A new key gets a new ObservableCollection holding the list's entries. An
        /// existing key gets only the entries whose Id is missing, added as new objects with the Id
        /// copied into both Id and MstId. Example: store Ids {1,2} and list Ids {1,2,3} add only 3.
        /// Other grid types, or grids without a view model or store, are left alone.
        /// </summary>
        public void AddComboItemToComboBoxList(BFD bfd, string colName, List<CommonMstData> combolist)
        {
            if (bfd.DevExpGC != null && bfd.DevExpGC is TransDevExpGridControl)
            {
                var comboitems = bfd.DevExpGC as TransDevExpGridControl;
                if (comboitems != null && comboitems._viewModel != null && comboitems._viewModel.ComboItemsList != null)
                {
                    if (comboitems._viewModel.ComboItemsList.ContainsKey(colName))
                    {
                        var obList = comboitems._viewModel.ComboItemsList[colName];
                        if (obList != null)
                        {
                            for (int i = 0; i < combolist.Count; i++)
                            {
                                // Each candidate is checked against the whole collection, so the
                                // cost grows with both list lengths.
                                var llist = obList.Where(x => x.Id.Equals(combolist[i].Id)).ToList();
                                if (llist != null && llist.Count == 0)
                                {
                                    // Entries added to an existing key are new objects; entries
                                    // seeded under a new key are the list's own objects.
                                    obList.Add(new CommonMstData() { Id = combolist[i].Id, MstId = combolist[i].Id, Name = combolist[i].Name });
                                }
                            }
                        }
                    }
                    else
                    {
                        // The first call for a column seeds the store with the whole list.
                        comboitems._viewModel.ComboItemsList.Add(colName, new ObservableCollection<CommonMstData>(combolist));
                    }
                }
            }
        }

        /// <summary>
        /// No row edit handling on this screen; returns null.
        /// </summary>
        public FTransDynamicData DataGridRowEditEnding(FI_TransDesigner.TransData.BFD bfd)
        {
            return null;
        }

        /// <summary>
        /// No row modification handling on this screen; returns null.
        /// </summary>
        public FTransDynamicData ModifyRowProcess(List<TransColumnPropertiesData> colsList, FTransDynamicData rowData, string currentCellValue)
        {
            return null;
        }

        /// <summary>
        /// Nothing to process; returns 1.
        /// </summary>
        public int ForLocalSelfEventsProcess(object sender, object colData)
        {
            return 1;
        }

        /// <summary>
        /// Explicit IFControls implementation that does nothing and returns 1.
        /// </summary>
        int IFControls.LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            return 1;
        }

        /// <summary>
        /// Sends header buttons (addresses starting with "H") to their handler by column name. A
        /// SummaryView button on a B-addressed row opens the key-values window for that row.
        /// Unknown names do nothing, and the result is 1 in every case.
        /// </summary>
        public int ButtonProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // "Get" and "MobileGet" share GetProcess and differ only in the mobile flag.
                if (columnData.Address.StartsWith("H"))
                {
                    switch (columnData.ColumnName)
                    {
                        case "Save":
                            SaveProcess();
                            break;
                        case "Get":
                            GetProcess(sender, false);
                            break;
                        case "MobileGet":
                            GetProcess(sender, true);
                            break;
                        case "RestoreDefault":
                            RestoreDefaultProcess(sender);
                            break;
                        case "SaveAs":
                            SaveAsProcess();
                            break;
                        case "EmailBox":
                            EmailBoxButtonProcess();
                            break;
                        case "MobileSave":
                            MobileSaveProcess();
                            break;
                        case "Formula":
                            btnFormula_Click();
                            break;
                       
                        case "Export":
                            ExportButtonProcess();
                            break;
                        case "Browse":
                            BrowseButtonProcess();
                            break;
                        default:
                            break;
                    }
                }
                // Checked separately from the H branch; one address cannot start with both
                // letters.
                if (columnData.Address.StartsWith("B") && columnData.ColumnName == "SummaryView")
                {
                    GetKeyWindow(rowData);
                }
            }
            return 1;
        }

        /// <summary>
        /// Opens the email dialog over the current header data. The dialog is kept in emailwin so
        /// the OK handler can read what was typed.
        /// </summary>
        private void EmailBoxButtonProcess()
        {
            // The OK handler runs inside ShowDialog, before the using block disposes the dialog.
            using (EmailConfigUC configUC = new EmailConfigUC(_configData._headerData))
            {
                emailwin = configUC;
                // Each click subscribes the handler on a new dialog instance.
                configUC.cwin._ButtonOkClickEvent += cwin__ButtonOkClickEvent;
                configUC.cwin.ShowDialog();
            }
        }

        /// <summary>
        /// Copies all five email fields into the header only when ToMail is non-empty; otherwise
        /// the header keeps its earlier values. The dialog closes either way.
        /// </summary>
        private void cwin__ButtonOkClickEvent(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(emailwin._configData._headerData.GetStringTValue(FConfigCols.ToMail.ToString())))
            {
                _configData._headerData.AddMemberToDict(FConfigCols.ToMail.ToString(), FDataTypes.String.ToString(), emailwin._configData._headerData.GetStringTValue(FConfigCols.ToMail.ToString()));
                _configData._headerData.AddMemberToDict(FConfigCols.CCMail.ToString(), FDataTypes.String.ToString(), emailwin._configData._headerData.GetStringTValue(FConfigCols.CCMail.ToString()));
                _configData._headerData.AddMemberToDict(FConfigCols.BCCMail.ToString(), FDataTypes.String.ToString(), emailwin._configData._headerData.GetStringTValue(FConfigCols.BCCMail.ToString()));
                _configData._headerData.AddMemberToDict(FConfigCols.EmailSubject.ToString(), FDataTypes.String.ToString(), emailwin._configData._headerData.GetStringTValue(FConfigCols.EmailSubject.ToString()));
                _configData._headerData.AddMemberToDict(FConfigCols.EmailBody.ToString(), FDataTypes.String.ToString(), emailwin._configData._headerData.GetStringTValue(FConfigCols.EmailBody.ToString()));
            }
            emailwin.cwin.Close();
        }

        /// <summary>
        /// Rebuilds the grids from the base configuration without any saved per-role values, after
        /// header validation passes. The menu id list includes the base item for non-user
        /// transactions. Header flags are reset: SendSMS, SendEmail, DPSMWPIS, ValidateRowAddPanel
        /// and ApplyAll off, label width 80, window size from the restored data.
        /// </summary>
        private void RestoreDefaultProcess(object sender)
        {
            if (HeaderValidation())
            {
                FTransFeaturesData bFData;
                // The host decides the base data from the sender; without a host an empty
                // configuration is used.
                if (_ifusilConfig != null)
                {
                    bFData = _ifusilConfig.GetTransConfigRestoreClick(sender);
                }
                else
                {
                    bFData = new FTransFeaturesData(0);
                }
                int menuItemId = Convert.ToInt32(_configData._headerData.GetCMDTValue(FConfigCols.MenuItemId.ToString()).Id);
                var FBMIData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(menuItemId.ToString());
                string menuItemstrVar = menuItemId.ToString();
                // A non-user transaction with a base item also pulls the base item's columns. For
                // example, menu item 120 with base 45 gives "120,45".
                if (FBMIData != null && !FBMIData.UserTransaction && FBMIData.BaseMenuItemId > 0)
                {
                    menuItemstrVar = menuItemstrVar + "," + FBMIData.BaseMenuItemId.ToString();
                }
                // User-defined columns are added for the id list. Unlike GetProcess, no saved
                // configuration for the role is applied afterwards.
                bFData = new FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemstrVar, bFData);
                // Grids are cleared only after header validation has passed.
                _fdh.BodyClearProcess(_configData);
                var headerbfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                AssignHeaderConfigData(bFData, headerbfd);
                var bodybfd = _fdh.GetBFD(FTabs.BF.ToString(), _configData);
                AssignBodyConfigData(bFData, bodybfd);
                var propbfd = _fdh.GetBFD(FTabs.BFP.ToString(), _configData);
                AssignPropertiesConfigData(bFData, propbfd);
                var propbodybfd = _fdh.GetBFD(FTabs.BFP2.ToString(), _configData);
                AssignBodyHeaderPropertiesConfigData(bFData, propbodybfd);
                // Formulas come from _configData.FormulaDataXEle, the editor's own data, not from
                // bFData.
                formuladataXele = _configData.FormulaDataXEle;
                // The flags are set to false, which the header reads back as off.
                _configData._headerData.AssignKeyValue(FConfigCols.SendSMS.ToString(), false);
                _configData._headerData.AssignKeyValue(FConfigCols.SendEmail.ToString(), false);
                _configData._headerData.AssignKeyValue(FConfigCols.DPSMWPIS.ToString(), false);
                _configData._headerData.AssignKeyValue(FConfigCols.ValidateRowAddPanel.ToString(), false);
                // Header label width returns to 80.
                _configData._headerData.AssignKeyValue(FConfigCols.HeaderLabelWidth.ToString(), 80);
                _configData._headerData.AssignKeyValue(FConfigCols.WindowHeight.ToString(), bFData.WindowHeight);
                _configData._headerData.AssignKeyValue(FConfigCols.WindowWidth.ToString(), bFData.WindowWidth);
                _configData._headerData.AssignKeyValue(FConfigCols.ApplyAll.ToString(), false);
                AssignFocusToFirstRow(headerbfd, bodybfd);
            }
        }

        /// <summary>
        /// Saves the current editor as a new transaction menu item. The source transaction must be
        /// chosen. The user supplies a name and voucher series, and the name must be unused among
        /// transaction menu items. A menu row is inserted through G_PM_InsertMIData, and the
        /// editor's JSON is stored under the returned id with the header's role and the current
        /// _category.
        /// </summary>
        private void SaveAsProcess()
        {
            int menuItemId = Convert.ToInt32(_configData._headerData.GetCMDTValue(FConfigCols.MenuItemId.ToString()).Id);
            if (menuItemId > 0)
            {
                // Takes the first transaction entry with this id from the session's menu list.
                var selectedMI = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemTypeId.Transactions) && x.MenuItemId.Equals(menuItemId)).ToList()[0];
                TransSaveAsConfigurationUC sacuc = new TransSaveAsConfigurationUC();
                sacuc.comboPosition.Text = selectedMI.MenuItemName;
                CustomWindow cw = new CustomWindow(sacuc, "OK", "Cancel", "Save As") { Width = 200, Height = 200 };
                cw.ShowDialog();
                // Checks start only after OK; Cancel leaves everything unchanged.
                if (cw.OKClicked)
                {
                    if (!string.IsNullOrEmpty(sacuc.txtName.Text))
                    {
                        if (!string.IsNullOrEmpty(sacuc.txtVoucherSeries.Text))
                        {
                            string menuName = sacuc.txtName.Text;
                            string voucherSeries = sacuc.txtVoucherSeries.Text;
                            // The new name must not equal any existing transaction menu name;
                            // Equals here is case-sensitive.
                            var menuList = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)MenuItemTypeId.Transactions) && x.MenuItemName.Equals(menuName)).ToList();
                            if (menuList.Count > 0)
                            {
                                _msgh.MessageBox(MessageType.Error, "Given Name Exists Please Select Another Name");
                                return;
                            }
                            else
                            {
                                // The source item's parent becomes both the position and the
                                // parent of the new item.
                                int positionId = selectedMI.MenuItemParentId;
                                // UMenuItemId is refreshed before the XML is built, because
                                // GetXElementForSave reads the field.
                                UserDefinedMenuItemGeneration();
                                var xmlRootNOde = GetXElementForSave(menuItemId, positionId, menuName, voucherSeries, 0);
                                if (xmlRootNOde != null)
                                {
                                    // The stored procedure's result text is taken as the new menu
                                    // item's id.
                                    string result = new DataConnHelper().GetResultFromDataBase(SPName.G_PM_InsertMIData.ToString(), xmlRootNOde, TransType.Select.ToString());
                                    if (!string.IsNullOrEmpty(result))
                                    {
                                        // Convert.ToInt32 throws FormatException when the result
                                        // is not an integer string.
                                        int newMenuItemId = Convert.ToInt32(result);
                                        string inputstr = GetXElementForScreenConfigurationDataNew(newMenuItemId);
                                        if ((inputstr != null) && (!string.IsNullOrEmpty(inputstr)))
                                        {
                                            // Unlike SaveProcess(int), rows of other roles are not
                                            // touched here and the editor window stays open.
                                            long userRoleId = _configData._headerData.GetCMDTValue(FConfigCols.UserRole.ToString()).Id;
                                            if (string.IsNullOrEmpty(SaveConfigInTransConfiguration(newMenuItemId, inputstr, userRoleId)))
                                                SaveMsgAndClearProcess();
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Error, "Please select Voucher Series.");
                            return;
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Error, "Please select Name.");
                        return;
                    }

                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please select Transaction.");
            }
        }

        /// <summary>
        /// Builds the menu row passed to the insert procedure. Both BaseMenuItemId and TransId
        /// carry the source id, and both PositionId and MenuItemParentId carry positionId. Example
        /// shape: &lt;Menu&gt;&lt;MenuData UserMenuItemId="…" BaseMenuItemId="120" TransId="120" …
        /// IsHidden="0"/&gt;&lt;/Menu&gt;.
        /// </summary>
        private XElement GetXElementForSave(int baseMenuItemId, int positionId, string menuName, string voucherSeries, int ishidden)
        {
            return new XElement("Menu",
                               new XElement("MenuData",
                                            new XAttribute("UserMenuItemId", UMenuItemId),
                                            new XAttribute("BaseMenuItemId", baseMenuItemId),
                                            new XAttribute("TransId", baseMenuItemId),
                                            new XAttribute("UserMenuItemName", menuName),
                                            new XAttribute("PositionId", positionId),
                                            new XAttribute("UserRoleId", _configData._headerData.GetCMDTValue(FConfigCols.UserRole.ToString()).Id),
                                            new XAttribute("MenuItemParentId", positionId),
                                            new XAttribute("DefaultVoucherSeries", voucherSeries),
                                            new XAttribute("IsHidden", ishidden)));
        }

        /// <summary>
        /// Passes UMenuItemId through GetMaxMenuItemId, then CheckMenuItemIdExistOrNot, and keeps
        /// the final value in the field GetXElementForSave reads.
        /// </summary>
        private void UserDefinedMenuItemGeneration()
        {
            UMenuItemId = new TransConfigHelper().GetMaxMenuItemId(UMenuItemId);
            UMenuItemId = new TransConfigHelper().CheckMenuItemIdExistOrNot(UMenuItemId);
        }

        /// <summary>
        /// Loads the saved configuration for the header's transaction and role into the grids. The
        /// base data comes from the host, or is empty without one. User-defined columns for the
        /// item (and its base item) are added first, then the saved values for the role and
        /// category are laid over them.
        /// </summary>
        private void GetProcess(object sender, bool mobileGet)
        {
            int menuItemId = Convert.ToInt32(_configData._headerData.GetCMDTValue(FConfigCols.MenuItemId.ToString()).Id);
            long userRoleId = _configData._headerData.GetCMDTValue(FConfigCols.UserRole.ToString()).Id;
            FusilMenuItemData FMIData = new FusilMenuItemData();
            var FBMIData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(menuItemId.ToString());
            string menuItemstrVar = menuItemId.ToString();
            if (FBMIData != null && !FBMIData.UserTransaction && FBMIData.BaseMenuItemId>0)
            {
                menuItemstrVar = menuItemstrVar + "," + FBMIData.BaseMenuItemId.ToString();
            }
            // Grids are cleared before HeaderValidation, so a failed validation still leaves them
            // empty.
            _fdh.BodyClearProcess(_configData);
            if (HeaderValidation())
            {
                FTransFeaturesData bFData;
                if (_ifusilConfig != null)
                {
                    bFData = _ifusilConfig.GetTransConfigBtnClick(sender);
                }
                else
                {
                    bFData = new FTransFeaturesData(0);
                }
                // Mobile Get sets the mobile category before the saved values are read, so the
                // mobile row is the one loaded.
                if (mobileGet)
                {
                    bFData.Category = Convert.ToInt32(ProjectCategory.Mobile);
                }
                // Column set first, then the saved configuration for this menu item, role and
                // category is applied to it.
                bFData = new FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemstrVar,bFData);
                bFData = new FApplyScreenConfigHelper().GetTransConfigurationValues(menuItemId, userRoleId, bFData, bFData.Category);
                // Header flags and window size are replaced only when a saved JSON string came
                // back; the grids are filled on every path. Boolean flags are stored as 0 or 1.
                if (!string.IsNullOrEmpty(bFData.configJSONFormat))
                {
                    _configData._headerData.AssignKeyValue(FConfigCols.SendSMS.ToString(), Convert.ToInt32(bFData.SendSMS));
                    _configData._headerData.AssignKeyValue(FConfigCols.SendEmail.ToString(), Convert.ToInt32(bFData.SendEmail));                     
                    _configData._headerData.AssignKeyValue(FConfigCols.HeaderLabelWidth.ToString(), Convert.ToInt32(bFData.HeaderLabelWidth));
                    _configData._headerData.AssignKeyValue(FConfigCols.WindowHeight.ToString(), bFData.WindowHeight);
                    _configData._headerData.AssignKeyValue(FConfigCols.WindowWidth.ToString(), bFData.WindowWidth);
                    _configData._headerData.AssignKeyValue(FConfigCols.ApplyAll.ToString(), Convert.ToInt32(bFData.ApplyAll));
                    _configData._headerData.AssignKeyValue(FConfigCols.DPSMWPIS.ToString(), Convert.ToInt32(bFData.DPSMWPIS));
                    _configData._headerData.AssignKeyValue(FConfigCols.ValidateRowAddPanel.ToString(), Convert.ToInt32(bFData.ValidateRowAddPanel));
                    var userConfiguration = JsonConvert.DeserializeObject<JArray>(bFData.configJSONFormat);
                    if (userConfiguration != null && userConfiguration.Children().Count()>0)
                    {
                        AssignBodyDataSource(bFData);
                    }
                    else
                    {
                        AssignBodyDataSource(bFData);
                    }
                }
                else
                {
                    AssignBodyDataSource(bFData);
                }
            }
        }

        /// <summary>
        /// Loads configuration text read from a file into the grids, following the same steps as
        /// GetProcess. BrowseDataProcess parses the file text, and there is no database read of
        /// saved values.
        /// </summary>
        private void BrowseProcess(string result)
        {
            int menuItemId = Convert.ToInt32(_configData._headerData.GetCMDTValue(FConfigCols.MenuItemId.ToString()).Id);
            long userRoleId = _configData._headerData.GetCMDTValue(FConfigCols.UserRole.ToString()).Id;
            FusilMenuItemData FMIData = new FusilMenuItemData();
            var FBMIData = new MenuListHelper().GetTransLandevelMenuItemDataByMenuItemId(menuItemId.ToString());
            string menuItemstrVar = menuItemId.ToString();
            if (FBMIData != null && !FBMIData.UserTransaction && FBMIData.BaseMenuItemId > 0)
            {
                menuItemstrVar = menuItemstrVar + "," + FBMIData.BaseMenuItemId.ToString();
            }
            _fdh.BodyClearProcess(_configData);
            if (HeaderValidation())
            {
                FTransFeaturesData bFData;
                if (_ifusilConfig != null)
                {
                    // The host is asked for base data with a null sender.
                    bFData = _ifusilConfig.GetTransConfigBtnClick(null);
                }
                else
                {
                    bFData = new FTransFeaturesData(0);
                }
                bFData = new FApplyScreenConfigHelper().GetUserDefinedColumnsWithOtherCols(menuItemstrVar, bFData);
                // The file text is applied in place of the saved per-role configuration.
                bFData = new FApplyScreenConfigHelper().BrowseDataProcess(bFData, result);
                // Header flags are copied only when the file text is non-empty.
                if (!string.IsNullOrEmpty(result))
                {
                    _configData._headerData.AssignKeyValue(FConfigCols.SendSMS.ToString(), Convert.ToInt32(bFData.SendSMS));
                    _configData._headerData.AssignKeyValue(FConfigCols.SendEmail.ToString(), Convert.ToInt32(bFData.SendEmail));
                    _configData._headerData.AssignKeyValue(FConfigCols.HeaderLabelWidth.ToString(), Convert.ToInt32(bFData.HeaderLabelWidth));
                    _configData._headerData.AssignKeyValue(FConfigCols.WindowHeight.ToString(), bFData.WindowHeight);
                    _configData._headerData.AssignKeyValue(FConfigCols.WindowWidth.ToString(), bFData.WindowWidth);
                    _configData._headerData.AssignKeyValue(FConfigCols.ApplyAll.ToString(), Convert.ToInt32(bFData.ApplyAll));
                    _configData._headerData.AssignKeyValue(FConfigCols.DPSMWPIS.ToString(), Convert.ToInt32(bFData.DPSMWPIS));
                    _configData._headerData.AssignKeyValue(FConfigCols.ValidateRowAddPanel.ToString(), Convert.ToInt32(bFData.ValidateRowAddPanel));
                    AssignBodyDataSource(bFData);
                }
                else
                {
                    AssignBodyDataSource(bFData);
                }
            }
        }

        /// <summary>
        /// Fills the grids from a loaded configuration and focuses row 0 of each grid it fills. It
        /// adds no Mst Prop columns and leaves formuladataXele unchanged, so after Get or Browse
        /// the next save writes the formulas already held.
        /// </summary>
        private void AssignBodyDataSource(FTransFeaturesData configData)
        {
            // The header grid is filled only when HeaderColsList has entries.
            if (configData.HeaderColsList != null && configData.HeaderColsList.Count > 0)
            {
                var headerbfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                HeadercolsListAssignToBody(configData.HeaderColsList, headerbfd);
                _dexph.AssignGridControlRowFocusByIndex(headerbfd, 0);
            }
            // The body, properties and body-header grids are filled only when BfdList has entries.
            if (configData.BfdList != null && configData.BfdList.Count > 0)
            {
                var bodybfd = _fdh.GetBFD(FTabs.BF.ToString(), _configData);
                AssignBodyConfigData(configData, bodybfd);
                _dexph.AssignGridControlRowFocusByIndex(bodybfd, 0);
                var propbfd = _fdh.GetBFD(FTabs.BFP.ToString(), _configData);                
                AssignPropertiesConfigData(configData, propbfd);
                _dexph.AssignGridControlRowFocusByIndex(propbfd, 0);
                var propBodyHeaderBfd = _fdh.GetBFD(FTabs.BFP2.ToString(), _configData);                
                AssignBodyHeaderPropertiesConfigData(configData, propBodyHeaderBfd);
                _dexph.AssignGridControlRowFocusByIndex(propBodyHeaderBfd, 0);
            }
        }

        /// <summary>
        /// Validates, then saves under the header's menu item and the current _category.
        /// </summary>
        private void SaveProcess()
        {
            if (Validation())
            {
                SaveProcess(Convert.ToInt32(_configData._headerData.GetCMDTValue(FConfigCols.MenuItemId.ToString()).Id));
            }
            // Set whether or not validation passed.
            saveClicked = true;
        }

        /// <summary>
        /// Needs a valid header and at least one row in the header or body grid; the rows need not
        /// be modified. Only the first failing check shows a message.
        /// </summary>
        private bool Validation()
        {
            if (HeaderValidation())
            {
                BFD bFD = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                BFD bFD1 = _fdh.GetBFD(FTabs.BF.ToString(), _configData);
                // Either grid having a row is enough.
                if (_dexph.GetRowsCountOfBody(bFD) > 0 ||_dexph.GetRowsCountOfBody(bFD1) > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Body Shold not be empty.");
                }
            }
            return false;
        }

        /// <summary>
        /// The transaction is checked before the role. Each missing choice shows its own message
        /// and returns false.
        /// </summary>
        private bool HeaderValidation()
        {
            if (_configData._headerData.GetCMDTValue(FConfigCols.MenuItemId.ToString()).Id > 0)
            {
                if (_configData._headerData.GetCMDTValue(FConfigCols.UserRole.ToString()).Id > 0)
                {
                    return true;
                }
                else
                {
                    _msgh.MessageBox(MessageType.Error, "Please Select User Role.");
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Error, "Please Select Transaction.");
            }
            return false;
        }

        /// <summary>
        /// Serializes the editor, replaces this role's stored row and, on success, runs the
        /// follow-up steps in order. Rows of other roles may be offered for deletion, the grids are
        /// cleared, the main panel is rebuilt for the menu item, and the editor closes.
        /// </summary>
        private void SaveProcess(int menuItemId)
        {
            string inputstr = GetXElementForScreenConfigurationDataNew(menuItemId);
            if ((inputstr != null) && (!string.IsNullOrEmpty(inputstr)))
            {
                long userRoleId = _configData._headerData.GetCMDTValue(FConfigCols.UserRole.ToString()).Id;
                // An empty result from the write counts as success; any returned text skips the
                // follow-up steps.
                if (string.IsNullOrEmpty(SaveConfigInTransConfiguration(menuItemId, inputstr, userRoleId)))
                {
                    // Other roles' rows are offered for deletion only after this role's row has
                    // been written.
                    DeletingConfigurationForOtherRoles(menuItemId, userRoleId);
                    SaveMsgAndClearProcess();
                    // refreshClicked is true only while AssignScreenToContentPanel rebuilds the
                    // screen for the saved menu item.
                    LoginUserSession.refreshClicked = true;
                    new MainWinPanelHelper().AssignScreenToContentPanel(menuItemId);
                    // The editor window closes only on this success path.
                    win.Close();
                    LoginUserSession.refreshClicked = false;
                }
            }
        }

        /// <summary>
        /// Offers to delete the saved rows of other roles for this menu item. It acts only when the
        /// header role's type is SuperAdmin and ApplyAll is ticked. The dialog lists every other
        /// role that has a row, all ticked. On OK the rows of the roles still ticked are deleted.
        /// </summary>
        private void DeletingConfigurationForOtherRoles(int menuItemId, long userRoleId)
        {
            int isapplyall = Convert.ToInt32(_configData._headerData.GetBooleanTValue(FConfigCols.ApplyAll.ToString()));
            var userRoletype = new GetMstListHelper().GetUserRoleType(userRoleId);
            // An Admin can tick ApplyAll (see ComboBoxSelectionChangedProcess), but nothing is
            // deleted here unless the role type is SuperAdmin.
            if (userRoletype.Equals(Convert.ToInt64(MstIdsEnum.UserRole_SuperAdmin)) && isapplyall == 1)
            {
                // The dialog's grid is cleared before being filled with the other roles.
                UserRolesModificationUC urmuc = new UserRolesModificationUC();
                var bodybfd = _fdh.GetBFD(FTabs.B.ToString(), urmuc._configData);
                _dexph.ClearBodyDataSource(bodybfd, urmuc._configData._editTransDetails._EditTransId);
                // Lists rows for this menu item under every other role id, in any category.
                string query = "Select  UserRoleId as UserRoleId from dbo.TransConfiguration where MenuItemId = " + menuItemId.ToString() + " and UserRoleId != " + userRoleId.ToString();
                var dtable = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dtable.Rows.Count > 0)
                {
                    try
                    {
                        for (int i = 0; i < dtable.Rows.Count; i++)
                        {
                            var objConfigData = new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bodybfd));
                            FTransDynamicData bsourceData = new FTransDynamicData(objConfigData);
                            for (int j = 0; j < dtable.Columns.Count; j++)
                            {
                                var columnName = dtable.Columns[j].ColumnName;
                                // Copies each query column (here only UserRoleId) into the row
                                // under the same key.
                                bsourceData.AssignKeyValue(columnName, dtable.Rows[i][columnName]);
                            }
                            // Every role starts ticked; the user unticks the roles whose rows
                            // should stay.
                            bsourceData.AssignKeyValue(URConfigCols.Select.ToString(), true);
                            _dexph.AddItemsToSource(bodybfd, bsourceData);
                        }
                        // Nothing is deleted unless the dialog closes with OK.
                        urmuc.cwin.ShowDialog();
                        if (urmuc.cwin.OKClicked)
                        {
                            var bodySourceList = _dexph.GetBodyDataSource(bodybfd).ToList();
                            if (bodySourceList!=null && bodySourceList.Count>0)
                            {
                                // Ids of the rows still ticked are read from the UserRoleId member
                                // and turned into strings.
                                var useroleIdsList = bodySourceList.Where(x => x.GetBooleanTValue(URConfigCols.Select.ToString())).Select(y => y.GetCMDTValue(URConfigCols.UserRoleId.ToString()).Id.ToString()).ToList();
                                if (useroleIdsList.Count>0)
                                {
                                    // PrepareQueryHelper().list builds the text placed inside
                                    // in(...).
                                    var userroleIds = new PrepareQueryHelper().list(useroleIdsList);
                                    // Deletes the chosen roles' rows for this menu item in every
                                    // category.
                                    string deleteConfigQry = "delete from dbo." + FTables.TransConfiguration.ToString() + " where MenuItemId = " + menuItemId.ToString() + " and UserRoleId in("+ userroleIds + ")";
                                    new GetDataBaseResultHelper().GetResultFromDB(deleteConfigQry);
                                }
                            }
                            
                        }

                    }
                    catch (Exception)
                    {

                    }
                }
                
            }
        }

        /// <summary>
        /// Replaces the row for this menu item, role and category in one batch. The delete runs
        /// first, then an insert of (menu item, role, JSON, category, ApplyAll as 0/1) in the
        /// table's column order. Returns the helper's result text, which callers treat as success
        /// when empty.
        /// </summary>
        private string SaveConfigInTransConfiguration(int menuItemId, string inputstr, long userRoleId)
        {
            int isapplyall = Convert.ToInt32(_configData._headerData.GetBooleanTValue(FConfigCols.ApplyAll.ToString()));
            // The JSON goes in as an N'…' literal with each single quote doubled; for example,
            // it's becomes it''s.
            string query = "delete from dbo." + FTables.TransConfiguration.ToString() + " Where MenuItemId = " + menuItemId.ToString() + " and UserRoleId = " + userRoleId.ToString() + " and Category = " + _category.ToString() + " Insert into dbo." + FTables.TransConfiguration + " values (" + menuItemId.ToString() + "," + userRoleId.ToString() + ", N'" + inputstr.Replace("'", "''") + "'," + _category.ToString() + ","+ isapplyall .ToString()+")";
            return new GetDataBaseResultHelper().GetResultFromDB(query);

        }

        /// <summary>
        /// Builds the JSON stored by SaveConfigInTransConfiguration, read back by
        /// SetEmailConfigData and written to a file by ExportButtonProcess. The top-level keys are
        /// TransactionConfiguration, HeaderColumnProperties.HeaderList,
        /// BodyColumnProperties.BodyList, PropertiesColumnProperties.PropertiesList,
        /// BodyHeaderColumnProperties.BodyHeaderList, EmailProperties.EmailPropertiesData and
        /// FormulaColumnProperties.Formula. It returns JSON text, not XML.
        /// </summary>
        private string GetXElementForScreenConfigurationDataNew(int menuItemId)
        {
            // emailCriteria stays empty unless SendEmail is on, in which case EmailPropertiesData
            // is written as {}.
            var dictCriteria = new Dictionary<string, object>();
            var emailCriteria = new Dictionary<string, object>();
            dictCriteria.Add("MenuItemId", menuItemId);
            dictCriteria.Add("UserRoleId", _configData._headerData.GetCMDTValue(FConfigCols.UserRole.ToString()).Id);
            // Boolean flags are written as 0 or 1, window size as doubles and label width as an
            // int.
            dictCriteria.Add("SendSMS", Convert.ToInt32(_configData._headerData.GetBooleanTValue(FConfigCols.SendSMS.ToString())));
            dictCriteria.Add("SendEmail", Convert.ToInt32(_configData._headerData.GetBooleanTValue(FConfigCols.SendEmail.ToString())));
            dictCriteria.Add("DPSMWPIS", Convert.ToInt32(_configData._headerData.GetBooleanTValue(FConfigCols.DPSMWPIS.ToString())));
            dictCriteria.Add("ValidateRowAddPanel", Convert.ToInt32(_configData._headerData.GetBooleanTValue(FConfigCols.ValidateRowAddPanel.ToString())));
            dictCriteria.Add("WindowHeight", _configData._headerData.GetDoubleTValue(FConfigCols.WindowHeight.ToString()));
            dictCriteria.Add("WindowWidth", _configData._headerData.GetDoubleTValue(FConfigCols.WindowWidth.ToString()));
            dictCriteria.Add("HeaderLabelWidth", _configData._headerData.GetIntTValue(FConfigCols.HeaderLabelWidth.ToString()));
            dictCriteria.Add("ApplyAll", Convert.ToInt32(_configData._headerData.GetBooleanTValue(FConfigCols.ApplyAll.ToString())));
            // SendEmail gates the email block; the addresses are kept in the header even when it
            // is off but are not written.
            if (_configData._headerData.GetBooleanTValue(FConfigCols.SendEmail.ToString()))
            {
                emailCriteria.Add("ToMail", _configData._headerData.GetStringTValue(FConfigCols.ToMail.ToString()));
                emailCriteria.Add("CCMail", _configData._headerData.GetStringTValue(FConfigCols.CCMail.ToString()));
                emailCriteria.Add("BCCMail", _configData._headerData.GetStringTValue(FConfigCols.BCCMail.ToString()));
                emailCriteria.Add("Subject", _configData._headerData.GetStringTValue(FConfigCols.EmailSubject.ToString()));
                emailCriteria.Add("Body", _configData._headerData.GetStringTValue(FConfigCols.EmailBody.ToString()));
            }
            // Rows of the header grid.
            var headerColumnList = _dexph.GetBodyDataSource(_fdh.GetBFD(FTabs.B1.ToString(), _configData)).ToList();
            List<Dictionary<string, object>> headerList = new List<Dictionary<string, object>>();
            if (headerColumnList != null)
            {
                // Only rows flagged IsRowModified are written, and RNo numbers them from 1 in grid
                // order, so unmodified rows take no number. For example, rows A (modified), B
                // (not) and C (modified) give A RNo 1 and C RNo 2.
                var configData = headerColumnList.Where(x => x.GetBooleanTValue(FConfigCols.IsRowModified.ToString())).ToList();
                if (configData != null && configData.Count > 0)
                {
                    for (int i = 0; i < configData.Count; i++)
                    {
                        string dvalue = string.Empty;
                        var defValueId = configData[i].GetStringTValue(FConfigCols.DefaultValueId.ToString());
                        var defValue = configData[i].GetStringTValue(FConfigCols.DefaultValue.ToString());
                        // A master-typed column writes its id text unless the id is "0", which
                        // leaves the value empty. Any other column writes its text value. For
                        // example, type group 7 with DefaultValueId "15" writes "15", and a plain
                        // column with DefaultValue "Cash" writes "Cash".
                        if (configData[i].GetCMDTValue(FConfigCols.MstTypeGroup.ToString()).Id > 0)
                        {
                            if (!defValueId.Equals("0"))
                            {
                                dvalue = defValueId;
                            }
                        }
                        else
                        {
                            dvalue = defValue;
                        }
                        // Each header row becomes a flat dictionary; the key names here are the
                        // ones stored in the JSON.
                        Dictionary<string, object> obj = new Dictionary<string, object>();
                        obj.Add("RNo", i + 1);
                        obj.Add("ColumnName", configData[i].GetStringTValue(FConfigCols.ColumnName.ToString()));
                        obj.Add("Caption", configData[i].GetStringTValue(FConfigCols.Caption.ToString()));
                        obj.Add("DefaultValue", dvalue);
                        obj.Add("GroupValue", configData[i].GetStringTValue(FConfigCols.GroupValue.ToString()));
                        obj.Add("Height", configData[i].GetDoubleTValue(FConfigCols.Height.ToString()));
                        obj.Add("Width", configData[i].GetDoubleTValue(FConfigCols.Width.ToString()));
                        obj.Add("IsHidden", configData[i].GetBooleanTValue(FConfigCols.IsHidden.ToString()));
                        obj.Add("IsPopupColumn", configData[i].GetBooleanTValue(FConfigCols.IsPopupColumn.ToString()));
                        obj.Add("IsReadOnly", configData[i].GetBooleanTValue(FConfigCols.IsReadOnly.ToString()));
                        obj.Add("IsRequired", configData[i].GetBooleanTValue(FConfigCols.IsRequired.ToString()));
                        obj.Add("Position", configData[i].GetIntTValue(FConfigCols.Position.ToString()));
                        // Combo values are written as names looked up by Id in the lookup lists;
                        // an Id with no entry writes an empty string.
                        var foreColor = configData[i].GetCMDTValue(FConfigCols.Foreground.ToString());
                        string foreColorName = GetNameOfbodyCombo(foreColor.Id, ColorsList);
                        obj.Add("Foreground", foreColorName);
                        var backGroundcolor = configData[i].GetCMDTValue(FConfigCols.Background.ToString());
                        string backgroundName = GetNameOfbodyCombo(backGroundcolor.Id, ColorsList);
                        obj.Add("Background", backgroundName);
                        var fontSize = configData[i].GetCMDTValue(FConfigCols.FontSize.ToString());
                        string fontSizeName = GetNameOfbodyCombo(fontSize.Id, fontSizesList);
                        obj.Add("FontSize", fontSizeName);
                        var fontFamily = configData[i].GetCMDTValue(FConfigCols.FontFamily.ToString());
                        string fontFamilyName = GetNameOfbodyCombo(fontFamily.Id, fontTypesList);
                        obj.Add("FontFamily", fontFamilyName);
                        var fontWeight = configData[i].GetCMDTValue(FConfigCols.FontWeight.ToString());
                        string fontStyleName = GetNameOfbodyCombo(fontWeight.Id, fontStylesList);
                        obj.Add("FontWeight", fontStyleName);
                        obj.Add("Unload", configData[i].GetBooleanTValue(FConfigCols.Unload.ToString()));
                        obj.Add("Address", configData[i].GetStringTValue(FConfigCols.Address.ToString()));
                        obj.Add("IsLable", configData[i].GetBooleanTValue(FConfigCols.IsLable.ToString()));
                        obj.Add("ReqKeyboard", configData[i].GetBooleanTValue(FConfigCols.ReqKeyboard.ToString()));
                        // The type group is written as its Id, not its name.
                        obj.Add("MstTypeGroup", configData[i].GetCMDTValue(FConfigCols.MstTypeGroup.ToString()).Id);
                        obj.Add("TransColumnType", configData[i].GetStringTValue(FConfigCols.TransColumnType.ToString()));
                        // Header rows look the custom data type's name up through the lookup list;
                        // body rows write the row's own Name.
                        var customDataType = configData[i].GetCMDTValue(FConfigCols.CustomDataType.ToString());
                        string customDataTypeName = GetNameOfbodyCombo(customDataType.Id, customDataTypesList);
                        obj.Add("CustomDataType", customDataTypeName);
                        // Only entries with Selected 1 are written, reduced to ColumnName, Caption
                        // and a DataType mapped through GetMstPropDataType. The key appears,
                        // possibly with an empty list, whenever the row holds such a list.
                        if (configData[i].GetTValue("SelectedMstPropertiesList") != null)
                        {
                            var selectedMstPropertiesList = configData[i].GetTValue("SelectedMstPropertiesList") as List<DRMastersMetaDataClassTrans>;
                            if (selectedMstPropertiesList != null)
                            {
                                List<MstPropData> mstpropList = new List<MstPropData>();
                                foreach (var msp in selectedMstPropertiesList)
                                {
                                    if (msp.Selected == 1)
                                    {
                                        // The stored DataType is the mapped form, not the dialog's
                                        // raw value.
                                        var dataType = _dexph.GetMstPropDataType(msp.DataType);
                                        MstPropData mstpropertyData = new MstPropData()
                                        {
                                            ColumnName = msp.ColumnName,
                                            Caption = msp.Caption,
                                            DataType = dataType
                                        };
                                        mstpropList.Add(mstpropertyData);
                                    }
                                }
                                obj.Add("SelectedMstPropertiesList", mstpropList);
                            }
                        }
                        headerList.Add(obj);
                    }
                }
            }
            List<Dictionary<string, object>> bodyList = new List<Dictionary<string, object>>();
            var bodybfd = _fdh.GetBFD(FTabs.BF.ToString(), _configData);
            var bodyColumnList = _dexph.GetBodyDataSource(bodybfd).ToList();
            if (bodyColumnList != null)
            {
                // Body rows follow the same IsRowModified filter and RNo numbering, with fewer
                // keys: no default value, height or font settings.
                var configData = bodyColumnList.Where(x => x.GetBooleanTValue(FConfigCols.IsRowModified.ToString())).ToList();
                if (configData != null && configData.Count > 0)
                {
                    for (int i = 0; i < configData.Count; i++)
                    {
                        Dictionary<string, object> obj = new Dictionary<string, object>();
                        obj.Add("RNo", i + 1);
                        obj.Add("ColumnName", configData[i].GetStringTValue(FConfigCols.ColumnName.ToString()));
                        obj.Add("Caption", configData[i].GetStringTValue(FConfigCols.Caption.ToString()));
                        obj.Add("GroupValue", configData[i].GetStringTValue(FConfigCols.GroupValue.ToString()));
                        obj.Add("Width", configData[i].GetDoubleTValue(FConfigCols.Width.ToString()));
                        obj.Add("IsHidden", configData[i].GetBooleanTValue(FConfigCols.IsHidden.ToString()));
                        obj.Add("IsReadOnly", configData[i].GetBooleanTValue(FConfigCols.IsReadOnly.ToString()));
                        obj.Add("IsRequired", configData[i].GetBooleanTValue(FConfigCols.IsRequired.ToString()));
                        obj.Add("Position", configData[i].GetIntTValue(FConfigCols.Position.ToString()));
                        obj.Add("Address", configData[i].GetStringTValue(FConfigCols.Address.ToString()));
                        obj.Add("MstTypeGroup", configData[i].GetCMDTValue(FConfigCols.MstTypeGroup.ToString()).Id);
                        obj.Add("Unload", configData[i].GetBooleanTValue(FConfigCols.Unload.ToString()));
                        obj.Add("ReqKeyboard", configData[i].GetBooleanTValue(FConfigCols.ReqKeyboard.ToString()));
                        obj.Add("ShowInHeader", configData[i].GetBooleanTValue(FConfigCols.ShowInHeader.ToString()));
                        // Body rows take the name straight from the row's CMD value.
                        obj.Add("CustomDataType", configData[i].GetCMDTValue(FConfigCols.CustomDataType.ToString()).Name);
                        if (configData[i].GetTValue("SelectedMstPropertiesList") != null)
                        {
                            var selectedMstPropertiesList = configData[i].GetTValue("SelectedMstPropertiesList") as List<DRMastersMetaDataClassTrans>;
                            if (selectedMstPropertiesList != null)
                            {
                                List<MstPropData> mstpropList = new List<MstPropData>();
                                foreach (var msp in selectedMstPropertiesList)
                                {
                                    if (msp.Selected == 1)
                                    {
                                        var dataType = _dexph.GetMstPropDataType(msp.DataType);
                                        MstPropData mstpropertyData = new MstPropData()
                                        {
                                            ColumnName = msp.ColumnName,
                                            Caption = msp.Caption,
                                            DataType = dataType
                                        };
                                        mstpropList.Add(mstpropertyData);
                                    }
                                }
                                obj.Add("SelectedMstPropertiesList", mstpropList);
                            }
                        }
                        bodyList.Add(obj);
                    }
                }
            }
            // Section layout rows from the properties grid.
            List<Dictionary<string, object>> propertiesList = new List<Dictionary<string, object>>();
            var propbfd = _fdh.GetBFD(FTabs.BFP.ToString(), _configData);
            var propertyColumnList = _dexph.GetBodyDataSource(propbfd).ToList();
            if (propertyColumnList != null)
            {
                // Same IsRowModified filter; rows loaded from layout defaults and never edited are
                // left out.
                var configData = propertyColumnList.Where(x => x.GetBooleanTValue(FConfigCols.IsRowModified.ToString())).ToList();
                if (configData != null && configData.Count > 0)
                {
                    for (int i = 0; i < configData.Count; i++)
                    {
                        Dictionary<string, object> obj = new Dictionary<string, object>();
                        obj.Add("RNo", i + 1);
                        obj.Add("TabName", configData[i].GetStringTValue(FConfigCols.TabName.ToString()));
                        obj.Add("GBName", configData[i].GetStringTValue(FConfigCols.GBName.ToString()));
                        obj.Add("RowSpan", configData[i].GetIntTValue(FConfigCols.RowSpan.ToString()));
                        obj.Add("ColSpan", configData[i].GetIntTValue(FConfigCols.ColSpan.ToString()));
                        obj.Add("RequiredPopup", configData[i].GetBooleanTValue(FConfigCols.RequiredPopup.ToString()));
                        obj.Add("RowDefinition", configData[i].GetIntTValue(FConfigCols.RowDefinition.ToString()));
                        obj.Add("ColDefinition", configData[i].GetIntTValue(FConfigCols.ColDefinition.ToString()));
                        propertiesList.Add(obj);
                    }
                }
            }
            // Every body-header row is written, modified or not, with RNo counting all of them.
            List<Dictionary<string, object>> bodyHeaderList = new List<Dictionary<string, object>>();
            var propBodyHeaderBfd = _fdh.GetBFD(FTabs.BFP2.ToString(), _configData);
            var bodyHeaderColumnList = _dexph.GetBodyDataSource(propBodyHeaderBfd).ToList();
            if (bodyHeaderColumnList != null)
            {
                for (int i = 0; i < bodyHeaderColumnList.Count; i++)
                {
                    Dictionary<string, object> obj = new Dictionary<string, object>();
                    obj.Add("RNo", i + 1);
                    // TabName is written from the row's Address.
                    obj.Add(FConfigCols.TabName.ToString(), bodyHeaderColumnList[i].GetStringTValue(FConfigCols.Address.ToString()));
                    obj.Add(FConfigCols.DonotShowFilterRow.ToString(), bodyHeaderColumnList[i].GetBooleanTValue(FConfigCols.DonotShowFilterRow.ToString()));
                    obj.Add(FConfigCols.DonotRequiredRowDelete.ToString(), bodyHeaderColumnList[i].GetBooleanTValue(FConfigCols.DonotRequiredRowDelete.ToString()));
                    obj.Add(FConfigCols.DonotRequiredRowModify.ToString(), bodyHeaderColumnList[i].GetBooleanTValue(FConfigCols.DonotRequiredRowModify.ToString()));
                    obj.Add(FConfigCols.RequiredDefaultRow.ToString(), bodyHeaderColumnList[i].GetBooleanTValue(FConfigCols.RequiredDefaultRow.ToString()));
                    // SummaryView starts as an empty list, so the key is present even when no key
                    // values exist. Key values are written with their section's Address.
                    obj.Add(FConfigCols.SummaryView.ToString(), new List<Dictionary<string, object>>());
                    // Key values are read only when the member holds an
                    // ObservableCollection<KeyValuesColumnsData>, the type both
                    // AssignBodyHeaderPropertiesConfigData and SummaryViewOkClickProcess store.
                    var keyValuesData = bodyHeaderColumnList[i].GetTValue(FConfigCols.KeyValues.ToString());
                    List<Dictionary<string, object>> uiProcessKeyValuesList = new List<Dictionary<string, object>>();
                    if (keyValuesData != null && keyValuesData is ObservableCollection<KeyValuesColumnsData>)
                    {
                        var selectedKeyValuesList = keyValuesData as ObservableCollection<KeyValuesColumnsData>;
                        if (selectedKeyValuesList != null && selectedKeyValuesList.Count > 0)
                        {
                            for (int j = 0; j < selectedKeyValuesList.Count; j++)
                            {
                                Dictionary<string, object> objM = new Dictionary<string, object>();
                                objM.Add("ButtonName", selectedKeyValuesList[j].ButtonName);
                                objM.Add("Keys", selectedKeyValuesList[j].Keys);
                                objM.Add("Values", selectedKeyValuesList[j].Values);
                                objM.Add("Address", bodyHeaderColumnList[i].GetStringTValue(FConfigCols.Address.ToString()));
                                uiProcessKeyValuesList.Add(objM);
                            }
                        }
                    }
                    ((List<Dictionary<string, object>>)obj[FConfigCols.SummaryView.ToString()]).AddRange(uiProcessKeyValuesList);
                    // Rows with no key values still carry an empty SummaryView list.
                    bodyHeaderList.Add(obj);
                }
            }
            // Each child of formuladataXele is cast to a JSON object. ColumnName, Caption, Formula
            // and DataType are copied as strings, null when absent.
            var formulaList = new List<Dictionary<string, object>>();
            if (formuladataXele != null)
            {
                foreach (JObject formulaData in formuladataXele.Children())
                {
                    Dictionary<string, object> objM = new Dictionary<string, object>();
                    objM.Add("ColumnName", (string)formulaData["ColumnName"]);
                    objM.Add("Caption", (string)formulaData["Caption"]);
                    objM.Add("Formula", (string)formulaData["Formula"]);
                    objM.Add("DataType", (string)formulaData["DataType"]);
                    // A missing or empty Address is written as "B1".
                    if (formulaData["Address"] != null)
                    {
                        string addressstr = (string)formulaData["Address"];
                        if (!string.IsNullOrEmpty(addressstr))
                        {
                            objM.Add("Address", addressstr);
                        }
                        else
                        {
                            objM.Add("Address", "B1");
                        }
                    }
                    else
                    {
                        objM.Add("Address", "B1");
                    }
                    formulaList.Add(objM);
                }
            }
            // Each section is wrapped in its own anonymous object so it serializes under its own
            // top-level key.
            var headerXele = new
            {
                HeaderColumnProperties = new { HeaderList = headerList }
            };
            var configurationHeader = new
            {
                TransactionConfiguration = dictCriteria
            };
            var bodyXele = new
            {
                BodyColumnProperties = new { BodyList = bodyList }
            };
            var propertiesXele = new
            {
                PropertiesColumnProperties = new { PropertiesList = propertiesList }
            };
            var bodyHeaderXele = new
            {
                BodyHeaderColumnProperties = new { BodyHeaderList = bodyHeaderList }
            };
            var emailXele = new
            {
                EmailProperties = new { EmailPropertiesData = emailCriteria }
            };
            var formuladataxele = new
            {
                FormulaColumnProperties = new { Formula = formulaList }
            };
            // Every section is serialized, parsed and merged into the TransactionConfiguration
            // object. The keys do not overlap, so each merge just adds a section, and Union only
            // matters for arrays sharing a key.
            JObject jObj = JObject.Parse(JsonConvert.SerializeObject(configurationHeader));
            JObject headerObj = JObject.Parse(JsonConvert.SerializeObject(headerXele));
            JObject bodyObj = JObject.Parse(JsonConvert.SerializeObject(bodyXele));
            JObject propertiesObj = JObject.Parse(JsonConvert.SerializeObject(propertiesXele));
            JObject bodyHeaderObj = JObject.Parse(JsonConvert.SerializeObject(bodyHeaderXele));
            JObject emailObj = JObject.Parse(JsonConvert.SerializeObject(emailXele));
            JObject formulaObj = JObject.Parse(JsonConvert.SerializeObject(formuladataxele));
            jObj.Merge(headerObj, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Union });
            jObj.Merge(bodyObj, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Union });
            jObj.Merge(propertiesObj, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Union });
            jObj.Merge(bodyHeaderObj, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Union });
            jObj.Merge(emailObj, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Union });
            jObj.Merge(formulaObj, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Union });
            // JToken.ToString() produces indented JSON.
            return jObj.ToString();
        }

        /// <summary>
        /// Returns the Name of the first entry whose Id equals id, or an empty string when the list
        /// is null or empty or has no such entry. For example, an Id of 3 returns the name of the
        /// entry with Id 3.
        /// </summary>
        private string GetNameOfbodyCombo(long id, List<CommonMstData> list)
        {
            if (list != null && list.Count > 0)
            {
                var name = list.Where(x => x.Id.Equals(id)).Select(x => x.Name).FirstOrDefault();
                if (name == null)
                {
                    name = string.Empty;
                }
                return name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Follow-up shared by Save and Save As after a successful write. It updates sync tasks,
        /// shows the saved message, clears the grids and sets saveClicked.
        /// </summary>
        private void SaveMsgAndClearProcess()
        {
            // UpdateSyncAdminTasks is called with -3 before anything else.
            new MstListHelper().UpdateSyncAdminTasks(-3);
            _msgh.MessageBox(MessageType.Error, "Configuration saved successfully.");
            _fdh.BodyClearProcess(_configData);
            saveClicked = true;
        }

        /// <summary>
        /// Keeps IsRowModified in step with a check box edit. When the box differs from the value
        /// loaded into the row, the row is marked modified; otherwise IsRowModified goes back to
        /// its own loaded value. For example, a row loaded with IsHidden false and IsRowModified
        /// false becomes modified when IsHidden is ticked, and unmodified again when it is
        /// unticked. Returns 1.
        /// </summary>
        public int CheckBoxProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // TEditValue holds the value loaded into the row (see AssignEditTValueForRowData);
                // text that does not parse as a bool counts as false.
                FTransValuesData valData = rowData.GetValue(columnData.ColumnName);
                bool tbolValue = false;
                if (valData != null && valData.TEditValue != null)
                {
                    bool.TryParse(valData.TEditValue.ToString(), out tbolValue);
                }
                // Current value of the same column, compared with the loaded one below.
                bool colbolValue = rowData.GetBooleanTValue(columnData.ColumnName);
                if (tbolValue != colbolValue)
                {
                    rowData.AssignKeyValue(FConfigCols.IsRowModified.ToString(), true);
                }
                else
                {
                    // Back at the loaded value, IsRowModified returns to its own loaded value.
                    rowData.AssignKeyValue(FConfigCols.IsRowModified.ToString(), rowData.GetEditTValue(FConfigCols.IsRowModified.ToString()));
                }
                // Only the SendEmail column also changes the email button.
                if (columnData.ColumnName == FConfigCols.SendEmail.ToString())
                {
                    EmailBoxButtonVisibilityProcess();
                }
            }
            return 1;
        }

        /// <summary>
        /// Shows the EmailBox button when SendEmail is on and collapses it when off.
        /// </summary>
        private void EmailBoxButtonVisibilityProcess()
        {
            bool IsSendEmail = _configData._headerData.GetBooleanTValue(FConfigCols.SendEmail.ToString());
            // The control is found by column name among the header columns; when it is missing or
            // not a Button nothing changes.
            FrameworkElement elem = _dh.GetControlByColumnName(_configData.HeaderColsList.ToArray(), FCols.EmailBox.ToString()) as FrameworkElement;
            if (IsSendEmail)
            {
                if(elem!=null && elem is Button)
                {
                    (elem as Button).Visibility = System.Windows.Visibility.Visible;
                }
            }
            else
            {
                if (elem != null)
                {
                    var button = elem as Button;
                    if (button != null)
                    {
                        button.Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new "Assign Group Value" item on each call, wired to assGVMenuItem_Click.
        /// </summary>
        private MenuItem GetGroupValMenuItem()
        {
            MenuItem viewItemAd = new MenuItem();
            viewItemAd.Name = "AssignGroupValue";
            viewItemAd.Header = "Assign Group Value";
            viewItemAd.Click += new RoutedEventHandler(assGVMenuItem_Click);
            return viewItemAd;
        }

        /// <summary>
        /// Opens the group-value dialog for the row held in the context menu's Tag.
        /// </summary>
        private void assGVMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (defValcontextMenu.Tag != null)
            {
                var tag = defValcontextMenu.Tag as FTransDynamicData;
                int mstTypeId = 0;
                if (tag != null)
                {
                    mstTypeId = Convert.ToInt32(tag.GetCMDTValue(FConfigCols.MstTypeGroup.ToString()).Id);
                }
                // Rows without a type group (Id 0), or a Tag that is not a row, are ignored.
                if (mstTypeId > 0)
                {
                    GetGroupValueWindow(mstTypeId, tag);
                }
            }
        }

        FTransDynamicData _groupValRowData;
        /// <summary>
        /// Opens the group-value dialog for one row. The row is stored before the dialog is built,
        /// because ComboBoxLoadedProcess reads it when the dialog's group combo loads. OK runs
        /// btnOk_Click, which writes the chosen groups back to that row.
        /// </summary>
        private void GetGroupValueWindow(int mstTypeId, FTransDynamicData rowData)
        {
            // Must be set before the dialog is built and its combos load.
            _groupValRowData = rowData;
            if (mstTypeId > 0)
            {
                string colName = rowData.GetStringTValue(FConfigCols.ColumnName.ToString());
                gvconfigData = new FTransFeaturesData(0);
                // gvconfigData is rebuilt from GetGroupValueCols for each opening and held in the
                // field for btnOk_Click.
                gvconfigData = new FTransConfingurationNewDesign(this).GetGroupValueCols(gvconfigData);
                var winx = new CustomWindow(_dh.GetHeaderDesignProcess(gvconfigData), "Ok", "Close", "Assign " + colName + " Group Value");
                // The window sizes to its content, up to the work area height less 200.
                winx.MaxHeight = System.Windows.SystemParameters.WorkArea.Height - 200;
                winx.SizeToContent = SizeToContent.WidthAndHeight;
                // Attached to this window instance only.
                winx.btnOk.Click += btnOk_Click;
                winx.ShowDialog();
            }
        }

        /// <summary>
        /// Writes the dialog's chosen groups back to the row. The names and ids are joined with
        /// commas into GroupValueName and GroupValue, and the row is marked modified. For example,
        /// {5, North} and {9, South} give "North,South" and "5,9". An empty list writes empty
        /// strings.
        /// </summary>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (_groupValRowData != null)
            {
                var grpvalueData = gvconfigData._headerData.GetValue(FConfigCols.GroupValueName.ToString());
                // The GroupValueName member must hold a List<CommonMstData>; otherwise nothing is
                // written.
                if (grpvalueData != null && grpvalueData.TValue != null && grpvalueData.TValue is List<CommonMstData>)
                {
                    string groupName = string.Empty;
                    string groupValueId = string.Empty;
                    List<CommonMstData> CMDList = grpvalueData.TValue as List<CommonMstData>;
                    // A comma follows every item except the last.
                    for (int j = 0; j < CMDList.Count; j++)
                    {
                        if (j + 1 < CMDList.Count)
                        {
                            groupName = groupName + CMDList[j].Name + ",";
                            groupValueId = groupValueId + CMDList[j].Id.ToString() + ",";
                        }
                        else
                        {
                            groupName = groupName + CMDList[j].Name;
                            groupValueId = groupValueId + CMDList[j].Id.ToString();
                        }
                    }
                    // GroupValue holds the id list that GetGroupValuesList and
                    // GetDefaultValueWindow read.
                    _groupValRowData.AssignKeyValue(FConfigCols.GroupValueName.ToString(), groupName);
                    _groupValRowData.AddMemberToDict(FConfigCols.GroupValue.ToString(), FDataTypes.String.ToString(), groupValueId);
                    _groupValRowData.AssignKeyValue(FConfigCols.IsRowModified.ToString(), true);
                }
            }
        }

        /// <summary>
        /// Layout data of the group-value dialog, replaced each time the dialog opens.
        /// </summary>
        FTransFeaturesData gvconfigData;

        /// <summary>
        /// Creates a new "Assign Default Value" item on each call, wired to assDVMenuItem_Click.
        /// </summary>
        private MenuItem GetDefValMenuItem()
        {
            MenuItem viewItemAd = new MenuItem();
            viewItemAd.Name = "AssignDefaultValue";
            viewItemAd.Header = "Assign Default Value";
            viewItemAd.Click += new RoutedEventHandler(assDVMenuItem_Click);
            return viewItemAd;
        }

        /// <summary>
        /// Opens the default-value dialog for the right-clicked row when it has a type group. For
        /// the dependent columns (LocationId, ToLocationId, BinId, StorageBin, ToBinId), the parent
        /// column's current default (id and name) is first copied onto the clicked row under the
        /// parent's column name. GetDefaultValueWindow reads it from there.
        /// </summary>
        private void assDVMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (defValcontextMenu.Tag != null)
            {
                var tag = defValcontextMenu.Tag as FTransDynamicData;
                int mstTypeId = 0;
                if (tag != null)
                {
                    mstTypeId = Convert.ToInt32(tag.GetCMDTValue(FConfigCols.MstTypeGroup.ToString()).Id);
                }
                if (mstTypeId > 0)
                {
                    string colName = tag.GetStringTValue(FConfigCols.ColumnName.ToString());

                    // Parent values are looked up only among rows of the header (B1) grid,
                    // whichever grid was clicked.
                    var bodybfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
                    CommonMstData selectedCMD = new CommonMstData();
                    // LocationId takes its parent from BranchId.
                    if (colName.Equals(FCols.LocationId.ToString()))
                    {
                        var bodyCol = _dexph.GetBodyDataSource(bodybfd).ToList();
                        if (bodyCol != null)
                        {
                            var bodyColList = bodyCol.Where(x => x.GetStringTValue(FConfigCols.ColumnName.ToString()).Equals(FCols.BranchId.ToString())).ToList();
                            if (bodyColList != null && bodyColList.Count > 0)
                            {
                                long id = 0;
                                string colValue = bodyColList[0].GetStringTValue(FConfigCols.DefaultValue.ToString());
                                // DefaultValueId is parsed as a long, and unparsable text gives 0.
                                // An empty DefaultValue name is then fetched by that id.
                                long.TryParse(bodyColList[0].GetStringTValue(FConfigCols.DefaultValueId.ToString()), out id);
                                if (string.IsNullOrEmpty(colValue))
                                {
                                    colValue = new GetMstListHelper().GetMstNameById(id.ToString());
                                }
                                selectedCMD.Id = id;
                                selectedCMD.Name = colValue;
                                tag.AddMemberToDict(bodyColList[0].GetStringTValue(FConfigCols.ColumnName.ToString()), FDataTypes.CMD.ToString(), selectedCMD);
                            }
                        }
                    }
                    // ToLocationId takes its parent from ToBranchId.
                    if (colName.Equals("ToLocationId"))
                    {
                        var bodyCol = _dexph.GetBodyDataSource(bodybfd).ToList();
                        if (bodyCol != null)
                        {
                            var bodyColList = bodyCol.Where(x => x.GetStringTValue(FConfigCols.ColumnName.ToString()).Equals("ToBranchId")).ToList();
                            if (bodyColList != null && bodyColList.Count > 0)
                            {
                                long id = 0;
                                string colValue = bodyColList[0].GetStringTValue(FConfigCols.DefaultValue.ToString());
                                long.TryParse(bodyColList[0].GetStringTValue(FConfigCols.DefaultValueId.ToString()), out id);
                                if (string.IsNullOrEmpty(colValue))
                                {
                                    colValue = new GetMstListHelper().GetMstNameById(id.ToString());
                                }
                                selectedCMD.Id = id;
                                selectedCMD.Name = colValue;
                                tag.AddMemberToDict(bodyColList[0].GetStringTValue(FConfigCols.ColumnName.ToString()), FDataTypes.CMD.ToString(), selectedCMD);
                            }
                        }
                    }
                    // BinId and StorageBin both take their parent from LocationId.
                    // GetDefaultValueWindow has no StorageBin case, so StorageBin then goes
                    // through its ordinary master-type branch.
                    if (colName.Equals(FCols.BinId.ToString()) || colName.Equals("StorageBin"))
                    {
                        var bodyCol = _dexph.GetBodyDataSource(bodybfd).ToList();
                        if (bodyCol != null)
                        {
                            var bodyColList = bodyCol.Where(x => x.GetStringTValue(FConfigCols.ColumnName.ToString()).Equals(FCols.LocationId.ToString())).ToList();
                            if (bodyColList != null && bodyColList.Count > 0)
                            {
                                long id = 0;
                                string colValue = bodyColList[0].GetStringTValue(FConfigCols.DefaultValue.ToString());
                                long.TryParse(bodyColList[0].GetStringTValue(FConfigCols.DefaultValueId.ToString()), out id);
                                selectedCMD.Id = id;
                                if (string.IsNullOrEmpty(colValue))
                                {
                                    colValue = new GetMstListHelper().GetMstNameById(id.ToString());
                                }
                                selectedCMD.Name = colValue;
                                tag.AddMemberToDict(bodyColList[0].GetStringTValue(FConfigCols.ColumnName.ToString()), FDataTypes.CMD.ToString(), selectedCMD);
                            }
                        }
                    }
                    // ToBinId takes its parent from ToLocationId.
                    if (colName.Equals("ToBinId"))
                    {
                        var bodyCol = _dexph.GetBodyDataSource(bodybfd).ToList();
                        if (bodyCol != null)
                        {
                            var bodyColList = bodyCol.Where(x => x.GetStringTValue(FConfigCols.ColumnName.ToString()).Equals("ToLocationId")).ToList();
                            if (bodyColList != null && bodyColList.Count > 0)
                            {
                                long id = 0;
                                string colValue = bodyColList[0].GetStringTValue(FConfigCols.DefaultValue.ToString());
                                long.TryParse(bodyColList[0].GetStringTValue(FConfigCols.DefaultValueId.ToString()), out id);
                                selectedCMD.Id = id;
                                if (string.IsNullOrEmpty(colValue))
                                {
                                    colValue = new GetMstListHelper().GetMstNameById(id.ToString());
                                }
                                selectedCMD.Name = colValue;
                                tag.AddMemberToDict(bodyColList[0].GetStringTValue(FConfigCols.ColumnName.ToString()), FDataTypes.CMD.ToString(), selectedCMD);
                            }
                        }
                    }
                    // The column name is read again from the row, not reused from colName.
                    GetDefaultValueWindow(mstTypeId, tag,tag.GetStringTValue(FConfigCols.ColumnName.ToString()));
                }
            }
        }
        /// <summary>
        /// Column name of the row being edited, kept for DVOKClickProcess.
        /// </summary>
        string _rowColName;
        /// <summary>
        /// Row being edited, kept for DVOKClickProcess.
        /// </summary>
        FTransDynamicData _defValRowData;
        /// <summary>
        /// Builds and opens the default-value dialog for one row. It prefills the dialog's header
        /// with the current default, and with the parent value for the dependent columns. OK runs
        /// btnDefValuOk_Click, which copies the dialog value back through DVOKClickProcess.
        /// </summary>
        private void GetDefaultValueWindow(int mstTypeId, FTransDynamicData rowData, string colName)
        {
            _rowColName = colName;
            _defValRowData = rowData;
            dvconfigData = new FTransFeaturesData(0);
            // The dialog's columns come from GetDefaultValueCols for this master type and column
            // name, given the row's current GroupValue.
            dvconfigData = new FTransConfingurationNewDesign(this).GetDefaultValueCols(dvconfigData, mstTypeId, colName, _defValRowData.GetStringTValue(FConfigCols.GroupValue.ToString()));
            var cgrid = _dh.GetHeaderDesignProcess(dvconfigData);
            string dCol= string.Empty;
            // dCol names the parent column for the four dependent columns and DefaultValue for
            // every other column.
            switch (_rowColName)
            {
                case "LocationId":
                    dCol = FCols.BranchId.ToString();
                    break;
                case "BinId":
                    dCol = FCols.LocationId.ToString();
                    break;
                case "ToLocationId":
                    dCol = "ToBranchId";
                    break;
                case "ToBinId":
                    dCol = "ToLocationId";
                    break;
                default:
                    dCol = FConfigCols.DefaultValue.ToString();
                    break;
            }
            if (_rowColName.Equals(FCols.LocationId.ToString()) || _rowColName.Equals(FCols.BinId.ToString()) || _rowColName.Equals("ToLocationId") || _rowColName.Equals("ToBinId"))
            {
                // The parent value copied by assDVMenuItem_Click goes into the dialog under the
                // parent column's name.
                dvconfigData._headerData.AddMemberToDict(dCol, FDataTypes.CMD.ToString(), _defValRowData.GetCMDTValue(dCol));
                CommonMstData vObj=new CommonMstData();
                long valObjId = 0;
                string valObjName = _defValRowData.GetStringTValue(FConfigCols.DefaultValue.ToString());
                long.TryParse(_defValRowData.GetStringTValue(FConfigCols.DefaultValueId.ToString()), out valObjId);
                vObj.Id = valObjId;
                if (string.IsNullOrEmpty(valObjName))
                {
                    valObjName = new GetMstListHelper().GetMstNameById(valObjId.ToString());
                }
                vObj.Name = valObjName;
                // The current default is prefilled under the row's own column name only when its
                // id is above 0.
                if (valObjId>0)
                {
                    dvconfigData._headerData.AssignKeyValue(_rowColName, vObj);
                }
            }
            else if (_defValRowData.GetCMDTValue(FConfigCols.MstTypeGroup.ToString()).Id > 0)
            {
                CommonMstData vObj = new CommonMstData();
                long valObjId = 0;
                string valObjName = _defValRowData.GetStringTValue(FConfigCols.DefaultValue.ToString());
                long.TryParse(_defValRowData.GetStringTValue(FConfigCols.DefaultValueId.ToString()), out valObjId);
                vObj.Id = valObjId;
                if (string.IsNullOrEmpty(valObjName))
                {
                    valObjName = new GetMstListHelper().GetMstNameById(valObjId.ToString());
                }
                vObj.Name = valObjName;
                if (valObjId>0)
                {
                    dvconfigData._headerData.AssignKeyValue(FConfigCols.DefaultValue.ToString(), vObj);
                }                
            }
            else
            {
                // Columns without a type group edit DefaultValue as plain text.
                string valObjName = _defValRowData.GetStringTValue(FConfigCols.DefaultValue.ToString());
                dvconfigData._headerData.AssignKeyValue(FConfigCols.DefaultValue.ToString(), valObjName);
            }
            // The window sizes to content up to the work area height less 200; its OK button runs
            // btnDefValuOk_Click.
            dvcwin = new CustomWindow(cgrid, "Ok", "Close", "Assign '" + colName + "' Default Value");
            dvcwin.MaxHeight = System.Windows.SystemParameters.WorkArea.Height - 200;
            dvcwin.SizeToContent = SizeToContent.WidthAndHeight;
            dvcwin.btnOk.Click += btnDefValuOk_Click;
            dvcwin.ShowDialog();
        }

        /// <summary>
        /// Layout data of the default-value dialog, rebuilt each time it opens.
        /// </summary>
        FTransFeaturesData dvconfigData;
        CustomWindow dvcwin;
        /// <summary>
        /// Delegates to DVOKClickProcess.
        /// </summary>
        private void btnDefValuOk_Click(object sender, RoutedEventArgs e)
        {
            DVOKClickProcess();
        }

        /// <summary>
        /// Copies the value chosen in the default-value dialog into the row being edited. The
        /// dependent columns read the dialog key named after the row's own column; all others read
        /// DefaultValue. For example, a LocationId row reads {12, "Main"} from the "LocationId" key
        /// and stores DefaultValue "Main" and DefaultValueId 12.
        /// </summary>
        private void DVOKClickProcess()
        {
            if (_defValRowData != null)
            {
                string dcolName = string.Empty;
                switch (_rowColName)
                {
                    case "LocationId":
                        dcolName = FCols.LocationId.ToString();
                        break;
                    case "BinId":
                        dcolName = FCols.BinId.ToString();
                        break;
                    case "ToLocationId":
                        dcolName = "ToLocationId";
                        break;
                    case "ToBinId":
                        dcolName = "ToBinId";
                        break;
                    default:
                        dcolName = FConfigCols.DefaultValue.ToString();
                        break;
                }
                // Master-typed rows take both name and id from the dialog's CMD value; other rows
                // take the text. IsRowModified is set in both cases so the change is saved.
                if (_defValRowData.GetCMDTValue(FConfigCols.MstTypeGroup.ToString()).Id > 0)
                {

                    var dValue = dvconfigData._headerData.GetCMDTValue(dcolName);
                    _defValRowData.AssignKeyValue(FConfigCols.DefaultValue.ToString(), dValue.Name);
                    _defValRowData.AssignKeyValue(FConfigCols.DefaultValueId.ToString(), dValue.Id);
                    _defValRowData.AssignKeyValue(FConfigCols.IsRowModified.ToString(), true);

                }
                else
                {
                    var dValue = dvconfigData._headerData.GetStringTValue(dcolName);
                    _defValRowData.AssignKeyValue(FConfigCols.DefaultValue.ToString(), dValue);
                    _defValRowData.AssignKeyValue(FConfigCols.IsRowModified.ToString(), true);
                }
            }
        }

        /// <summary>
        /// No bill values on this screen; the method does nothing.
        /// </summary>
        public void BillValueCalculation(BFD bfd, string typeOfInterface)
        {

        }

        /// <summary>
        /// Accepts every row with an empty message.
        /// </summary>
        public bool CheckRowEditEndingData(BFD bfd, FTransDynamicData rowData, out string errorMsg)
        {
            errorMsg = string.Empty;
            return true;
        }

        /// <summary>
        /// Runs on a combo selection change and reacts only to the header's user role. A SuperAdmin
        /// or Admin role enables the ApplyAll check box and shows the RestoreDefault button. Any
        /// other role, or no role (Id 0), disables the box, collapses the button and forces
        /// ApplyAll to false.
        /// </summary>
        public int ComboBoxSelectionChangedProcess(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            long userRoleId = _configData._headerData.GetCMDTValue(FConfigCols.UserRole.ToString()).Id;
            if (userRoleId > 0)
            {
                var urType = new GetMstListHelper().GetUserRoleType(userRoleId);
                // The role type is looked up for each selection change.
                if (urType.Equals(Convert.ToInt64(MstIdsEnum.UserRole_SuperAdmin)) || urType.Equals(Convert.ToInt64(MstIdsEnum.UserRole_Admin)))
                {
                    var isapplyallcData = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FConfigCols.ApplyAll.ToString())).FirstOrDefault();
                    if (isapplyallcData != null && isapplyallcData.Element != null && isapplyallcData.Element is CheckBox)
                    {
                        (isapplyallcData.Element as CheckBox).IsEnabled = true;
                    }
                    var applyAllBtn = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FConfigCols.RestoreDefault.ToString())).ToList();
                    if (applyAllBtn != null && applyAllBtn.Count > 0)
                    {
                        if (applyAllBtn[0].Element != null && applyAllBtn[0].Element is Button)
                        {
                            (applyAllBtn[0].Element as Button).Visibility = System.Windows.Visibility.Visible;
                        }
                    }
                }
                else
                {
                    var isapplyallData = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FConfigCols.ApplyAll.ToString())).FirstOrDefault();
                    if (isapplyallData != null && isapplyallData.Element != null && isapplyallData.Element is CheckBox)
                    {
                        (isapplyallData.Element as CheckBox).IsEnabled = false;
                    }
                    var applyAllBtn = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FConfigCols.RestoreDefault.ToString())).ToList();
                    if (applyAllBtn != null && applyAllBtn.Count > 0)
                    {
                        if (applyAllBtn[0].Element != null && applyAllBtn[0].Element is Button)
                        {
                            (applyAllBtn[0].Element as Button).Visibility = System.Windows.Visibility.Collapsed;
                        }
                    }
                    // Clearing ApplyAll also keeps DeletingConfigurationForOtherRoles from running
                    // for this role.
                    _configData._headerData.AssignKeyValue(FConfigCols.ApplyAll.ToString(), false);
                }
            }
            else
            {
                var isapplyallData = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FConfigCols.ApplyAll.ToString())).FirstOrDefault();
                if (isapplyallData != null && isapplyallData.Element != null && isapplyallData.Element is CheckBox)
                {
                    (isapplyallData.Element as CheckBox).IsEnabled = false;
                }
                var applyAllBtn = _configData.HeaderColsList.Where(x => x.ColumnName.Equals(FConfigCols.RestoreDefault.ToString())).ToList();
                if (applyAllBtn != null && applyAllBtn.Count > 0)
                {
                    if (applyAllBtn[0].Element != null && applyAllBtn[0].Element is Button)
                    {
                        (applyAllBtn[0].Element as Button).Visibility = System.Windows.Visibility.Collapsed;
                    }
                }
                _configData._headerData.AssignKeyValue(FConfigCols.ApplyAll.ToString(), false);
            }

            // Returns 0, unlike the handlers above that return 1.
            return 0;
        }

        /// <summary>
        /// Creates an "Assign Key" item wired to assKeyMenuItem_Click.
        /// </summary>
        private MenuItem GetKeyMenuItem()
        {
            MenuItem viewItemAd = new MenuItem();
            viewItemAd.Name = "AssignKey";
            viewItemAd.Header = "Assign Key";
            viewItemAd.Click += new RoutedEventHandler(assKeyMenuItem_Click);
            return viewItemAd;
        }

        /// <summary>
        /// Opens the key-values window for the row held in the context menu's Tag.
        /// </summary>
        private void assKeyMenuItem_Click(object sender, RoutedEventArgs e)
        {
            if (defValcontextMenu.Tag != null)
            {
                var tag = defValcontextMenu.Tag as FTransDynamicData;
                GetKeyWindow(tag);
            }
        }

        /// <summary>
        /// Opens the key-values dialog for one row and stores the result on that row when the
        /// dialog's OK fires. Nothing opens when the body grid has no columns for the row's
        /// section.
        /// </summary>
        private void GetKeyWindow(FTransDynamicData rowData)
        {
            List<CommonMstData> dropDownList = new List<CommonMstData>();

            var bfd = _dexph.GetBFD(FTabs.BF.ToString(), _configData);
            var keyValuesData = rowData.GetTValue(FConfigCols.KeyValues.ToString());
            // Rows of the body grid whose Address equals the clicked row's Address, meaning the
            // columns of that section, are given to the dialog.
            var selectedrow = _dexph.GetBodyDataSource(bfd).Where(x => x.GetStringTValue(FConfigCols.Address.ToString()).Equals(rowData.GetStringTValue(FConfigCols.Address.ToString()))).ToList();
            if (selectedrow!=null && selectedrow.Count > 0)
            {
                // The existing key values are passed in so the dialog opens with them.
                KeysValuesWinUC win = new KeysValuesWinUC(selectedrow, keyValuesData);
                CustomWindow cwin = new CustomWindow(win, "OK", "Cancel", "Assign Key Values") { Width = 600, Height = 400 };
                // The handler runs during ShowDialog and hands the dialog's edited list to
                // SummaryViewOkClickProcess.
                cwin._ButtonOkClickEvent += (object s, RoutedEventArgs e) =>
                {
                    SummaryViewOkClickProcess(rowData, win._bodySource);
                };
                cwin.ShowDialog();

            }
        }

        /// <summary>
        /// Replaces the row's KeyValues only when the dialog returned entries, so an emptied list
        /// leaves the earlier values in place. No IsRowModified is needed because the body-header
        /// grid is serialized in full.
        /// </summary>
        private void SummaryViewOkClickProcess(FTransDynamicData rowData, ObservableCollection<KeyValuesColumnsData> bodySource)
        {
            if (bodySource != null && bodySource.Count > 0)
            {
                rowData.AssignKeyValue(FConfigCols.KeyValues.ToString(), bodySource);
            }
        }

        /// <summary>
        /// Saves through the same path as Save, but first switches _category to mobile.
        /// </summary>
        private void MobileSaveProcess()
        {
            if (Validation())
            {
                // _category stays mobile after this call, so a later Save from the same editor
                // also writes the mobile category.
                _category = Convert.ToInt32(ProjectCategory.Mobile);
                SaveProcess(Convert.ToInt32(_configData._headerData.GetCMDTValue(FConfigCols.MenuItemId.ToString()).Id));
            }
            saveClicked = true;
        }

        /// <summary>
        /// Same steps as SaveProcess(int), but writes through MobileSaveConfigInTransConfiguration.
        /// </summary>
        private void MobileProcess(int menuItemId)
        {
            string inputstr = GetXElementForScreenConfigurationDataNew(menuItemId);
            if ((inputstr != null) && (!string.IsNullOrEmpty(inputstr)))
            {
                long userRoleId = _configData._headerData.GetCMDTValue(FConfigCols.UserRole.ToString()).Id;
                if (string.IsNullOrEmpty(MobileSaveConfigInTransConfiguration(menuItemId, inputstr, userRoleId)))
                {
                    DeletingConfigurationForOtherRoles(menuItemId, userRoleId);
                    SaveMsgAndClearProcess();
                    LoginUserSession.refreshClicked = true;
                    new MainWinPanelHelper().AssignScreenToContentPanel(menuItemId);
                    win.Close();
                    LoginUserSession.refreshClicked = false;
                }
            }
        }


        /// <summary>
        /// Deletes the row for menu item, role and _category, then inserts a new one whose category
        /// is the mobile value whatever _category holds. Quotes in the JSON are doubled as in
        /// SaveConfigInTransConfiguration.
        /// </summary>
        private string MobileSaveConfigInTransConfiguration(int menuItemId, string inputstr, long userRoleId)
        {
            int isapplyall = Convert.ToInt32(_configData._headerData.GetBooleanTValue(FConfigCols.ApplyAll.ToString()));
            string query = "delete from dbo." + FTables.TransConfiguration.ToString() +
                " Where MenuItemId = " + menuItemId.ToString() + " and UserRoleId = " + userRoleId.ToString() + " and Category = " + _category.ToString() +
                " Insert into dbo." + FTables.TransConfiguration + " values (" + menuItemId.ToString() + "," + userRoleId.ToString() + ",'" + inputstr.Replace("'", "''") + "'," + (int)ProjectCategory.Mobile + "," + isapplyall.ToString() + ")";
            return new GetDataBaseResultHelper().GetResultFromDB(query);
        }

        /// <summary>
        /// Opens the formula dialog seeded with the formulas held in formuladataXele, provided
        /// _configData has a body list. OK runs FormulaOkButtonClickProcess.
        /// </summary>
        private void btnFormula_Click()
        {
            TransFormulaColumnUC formulaUC;
            if (_configData.BfdList != null)
            {                
                // The dialog receives the current token directly.
                formulaUC = new TransFormulaColumnUC(formuladataXele);                
                formulaUC.win._ButtonOkClickEvent += (object s, RoutedEventArgs uce) => { FormulaOkButtonClickProcess(uce, formulaUC); };
                formulaUC.win.ShowDialog();
            }
        }

        /// <summary>
        /// Applies the formula dialog's rows. A new formula JSON array is rebuilt from them, and a
        /// formula row is added or updated in the grid for each address. Formula rows that the
        /// dialog no longer lists are removed from both grids. formuladataXele is then replaced and
        /// the dialog closes.
        /// </summary>
        private void FormulaOkButtonClickProcess(RoutedEventArgs e, TransFormulaColumnUC formulaUC)
        {
            formulaUC.win.OKClicked = true;
            JArray defaultValueXele = new JArray();
            foreach (var data in formulaUC._bodyDataSource)
            {
                // Each entry keeps ColumnName, Formula, Address and DataType in that order.
                defaultValueXele.Add(new JObject(new JProperty("ColumnName", data.ColumnName), new JProperty("Formula", data.Formula), new JProperty("Address", data.Address), new JProperty("DataType", data.DataType)));
                // "H" addresses go to the header grid (B1) and "B" addresses to the body grid
                // (BF). For example, {Net, H1} lands in the header grid and {Total, B1} in the
                // body grid. Other prefixes are kept in the JSON only.
                if (data.Address.StartsWith("H"))
                {
                    AssignFormulaToBodySource(FTabs.B1.ToString(), data);
                }
                else if(data.Address.StartsWith("B"))
                {
                    AssignFormulaToBodySource(FTabs.BF.ToString(), data);
                }
            }
            var bodybfd = _dexph.GetBFD(FTabs.BF.ToString(), _configData);
            var bodyDataSource = _dexph.GetBodyDataSource(bodybfd);
            // ToList takes a snapshot, so removing rows from bodyDataSource inside the loop does
            // not disturb the iteration.
            List<FTransDynamicData> bformulalist = bodyDataSource.Where(x => x.GetBooleanTValue("isFormulaCol")).ToList();
            for (int x = 0; x < bformulalist.Count; x++)
            {
                // A formula row stays only if the dialog still has an entry with the same
                // ColumnName and Address.
                if (formulaUC._bodyDataSource.Where(x1 => x1.ColumnName.Equals(bformulalist[x].GetStringTValue("ColumnName")) && x1.Address.Equals(bformulalist[x].GetStringTValue("Address"))).FirstOrDefault() == null)
                {
                    bodyDataSource.Remove(bformulalist[x]);
                }
            }
            var headerbfd = _dexph.GetBFD(FTabs.B1.ToString(), _configData);
            var headerDataSource = _dexph.GetBodyDataSource(headerbfd);
            List<FTransDynamicData> formulalist = headerDataSource.Where(x => x.GetBooleanTValue("isFormulaCol")).ToList();
            for (int i = 0; i < formulalist.Count; i++)
            {
                if (formulaUC._bodyDataSource.Where(x => x.ColumnName.Equals(formulalist[i].GetStringTValue("ColumnName")) && x.Address.Equals(formulalist[i].GetStringTValue("Address"))).FirstOrDefault() == null)
                {
                    headerDataSource.Remove(formulalist[i]);
                }
            }
            // Replaced after the grids are updated, so the next save writes exactly the dialog's
            // list.
            formuladataXele = defaultValueXele;
            formulaUC.win.Close();
        }

        /// <summary>
        /// Adds or updates one formula row in the grid for the given tab. A new row is read-only
        /// and flagged isFormulaCol and IsRowModified so it is saved and can be removed later. An
        /// existing row with the same ColumnName and Address, formula or not, is updated in place
        /// and does not gain the isFormulaCol flag.
        /// </summary>
        private void AssignFormulaToBodySource(string address, FormulaColumnData formuladata)
        {
            var bodybfd = _dexph.GetBFD(address, _configData);
            var bodyDataSource = _dexph.GetBodyDataSource(bodybfd);
            FTransDynamicData bsourceData = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(bodybfd)));
            bsourceData.AssignKeyValue(FConfigCols.ColumnName.ToString(), formuladata.ColumnName);
            bsourceData.AssignKeyValue("Formula", formuladata.Formula);
            bsourceData.AssignKeyValue("DataType", formuladata.DataType);
            bsourceData.AssignKeyValue(FConfigCols.Address.ToString(), formuladata.Address);
            bsourceData.AssignKeyValue(FConfigCols.IsReadOnly.ToString(), true);
            // isFormulaCol is how FormulaOkButtonClickProcess later finds formula rows to remove.
            bsourceData.AddMemberToDict("isFormulaCol", FDataTypes.Bool.ToString(), true);
            bsourceData.AddMemberToDict(FConfigCols.IsRowModified.ToString(), FDataTypes.Bool.ToString(), true);
            // Existing rows are matched on both ColumnName and Address.
            var doesFormulaExistsOrNot = bodyDataSource.Where(x => x.GetStringTValue(FConfigCols.ColumnName.ToString()).Equals(formuladata.ColumnName) && x.GetStringTValue(FConfigCols.Address.ToString()).Equals(formuladata.Address)).FirstOrDefault();
            if (doesFormulaExistsOrNot == null)
            {
                bodyDataSource.Add(bsourceData);
            }
            else
            {
                // Only the formula fields change here; the existing row's other flags stay as they
                // were.
                doesFormulaExistsOrNot.AssignKeyValue(FConfigCols.ColumnName.ToString(), formuladata.ColumnName);
                doesFormulaExistsOrNot.AssignKeyValue("Formula", formuladata.Formula);
                doesFormulaExistsOrNot.AssignKeyValue("DataType", formuladata.DataType);
                doesFormulaExistsOrNot.AssignKeyValue("Address", formuladata.Address);
            }
        }
        /// <summary>
        /// Focus changes need no handling here.
        /// </summary>
        public void TableViewFocusedRowChangedEvent(FTransDynamicData focusedrow)
        {
            
        }

        /// <summary>
        /// Writes the same JSON that Save stores to a user-chosen .json file.
        /// </summary>
        private void ExportButtonProcess()
        {
            var saveConfigJson = new Microsoft.Win32.SaveFileDialog();
            saveConfigJson.DefaultExt = "json";
            // The suggested file name is the selected transaction's name.
            saveConfigJson.FileName = _configData._headerData.GetCMDTValue(FConfigCols.MenuItemId.ToString()).Name;
            saveConfigJson.Filter = "JSON files (*.json)|*.json";

            if (saveConfigJson.ShowDialog() == true)
            {
                // The chosen extension is compared with ".json" ignoring case; anything else shows
                // a warning and writes nothing.
                var saveExtension = Path.GetExtension(saveConfigJson.FileName);
                if (!string.IsNullOrEmpty(saveConfigJson.FileName) && saveExtension.Equals(".json", StringComparison.OrdinalIgnoreCase))
                {
                    int menuItemId = Convert.ToInt32(_configData._headerData.GetCMDTValue(FConfigCols.MenuItemId.ToString()).Id);
                    string inputstr = GetXElementForScreenConfigurationDataNew(menuItemId);
                    if ((inputstr != null) && (!string.IsNullOrEmpty(inputstr)))
                    {
                        // The whole document is written as text, replacing any existing file.
                        File.WriteAllText(saveConfigJson.FileName, inputstr);
                        _msgh.MessageBox(MessageType.Error, "Transaction Configuration Exported Successfully.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Warning, "Invalid file extension. Please select a .json file.");
                }
            }
        }

        /// <summary>
        /// Lets the user pick a .json file and loads its text into the grids through BrowseProcess.
        /// </summary>
        private void BrowseButtonProcess()
        {
            var saveConfigJson = new Microsoft.Win32.OpenFileDialog();
            saveConfigJson.DefaultExt = "json";
            saveConfigJson.Filter = "json files (*.json)|*.json";
            saveConfigJson.ShowDialog();
            
            // Cancelling leaves FileName empty, so nothing is read or loaded.
            if (!string.IsNullOrEmpty(saveConfigJson.FileName) && saveConfigJson.DefaultExt == "json")
            {
                string result = File.ReadAllText(saveConfigJson.FileName);
                BrowseProcess(result);
            }
        }
    }
}
