/*
 * Shows a modal dialog where the user picks which columns of a transaction take part in importing,
 * and saves that choice for one menu item. The constructor builds a fixed three-grid layout
 * (Header, Body, Voucher Criteria), fills each grid from the transaction's columns, and opens the
 * window. Each grid's tick marks come from the previously saved ImportFeaturesData. Pressing Ok
 * reads the ticked rows back and serializes them into one JSON object with header, body and
 * voucharCriteria parts. It then replaces the menu item's row in dbo.LandevelImporting with that
 * JSON.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_TransDesigner.CustomControls;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Import
{
    /// <summary>
    /// Pairs a key with the list of data rows grouped under it.
    /// </summary>
    public class GroupedRows
    {
        public string Key { get; set; }
        public List<DataRow> Rows { get; set; }
    }
    public class LandevelTransImportColumnsUC : IDisposable
    {
        LandevelTransDesigner _dh;
        /// <summary>
        /// _configData holds the dialog's own three-grid layout, while _transConfigData describes
        /// the transaction whose columns are listed in those grids.
        /// </summary>
        FTransFeaturesData _configData;
        FTransFeaturesData _transConfigData; //from Landevel transData
        JSONHelper _jsh = new JSONHelper();
        /// <summary>
        /// Set once in the constructor. It keys both the loading of saved settings and the delete
        /// and insert when saving.
        /// </summary>
        readonly int _menuitemid = 0;
        LandevelImportHelper _Ih = new LandevelImportHelper();
        LandevelDesignerHelper _fdh;
        CustomWindow win = null;
        FIDevExpHelper _dexph;
        /// <summary>
        /// Order matters here. _configData must exist before ImportColumnsProcess builds the grids
        /// from it, and _menuitemid must be set before that call because loading and saving both
        /// read it. Since the window is shown modally, the constructor returns only after the
        /// dialog closes.
        /// </summary>
        public LandevelTransImportColumnsUC(int menuItemId, FTransFeaturesData transConfigData)
        {
            _dh = new LandevelTransDesigner(this);
            _transConfigData = transConfigData;
            _configData = GetSystemDefinedColumns();
            _menuitemid = menuItemId;
            ImportColumnsProcess();
        }
        private void ImportColumnsProcess()
        {
            // The grid is built from _configData first, so the three BFDs exist before
            // AssignBodyItemSource adds rows to them.
            CustomGrid mstdg = _dh.GetHeaderDesignProcess(_configData);
            AssignBodyItemSource();
            win = new CustomWindow(mstdg, "Ok", "Close", "Import Configuration",false);
            // The window takes the work-area height minus 200 and a fixed width of 650.
            win.Height = SystemParameters.WorkArea.Height - 200;
            win.Width = 650;
            // Only the Ok button is wired to save. The handler must be attached before ShowDialog,
            // which blocks until the window closes.
            win.btnOk.Click += btnOk_Click;
            win.ShowDialog();
        }
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Saving runs before Close, so the grids are still populated when their rows are read
            // back.
            SaveQueryProcess();
            win.Close();
        }
        #region Assigning ItemSource
        private void AssignBodyItemSource()
        {
            // Saved settings for this menu item supply the tick marks. The transaction's header
            // columns are listed both on the Header tab and on the Voucher Criteria tab.
            ImportFeaturesData ifd = _Ih.GetImportFeaturesData(_menuitemid, _transConfigData);
            TransColumnPropertiesData[] headerSourceList = _transConfigData.HeaderColsList.ToArray();
            AssingnHeaderItemSources(ifd.headerList, headerSourceList);
            AssingnBodyItemSources(ifd.bodyList);
            AssingnVoucharItemSources(ifd.voucharCriteriaList, headerSourceList);
        }

        /// <summary>
        /// Lists every column of the transaction's B1 tab in the dialog's Body grid (B2). Each row
        /// starts from the grid's default values, then ColumnName, Caption and Select are
        /// overwritten.
        /// </summary>
        private void AssingnBodyItemSources(List<ImportPropertiesData> bodylist)
        {
            BFD headerfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            BFD headerfdSource = _fdh.GetBFD(FTabs.B1.ToString(), _transConfigData);
            List<TransColumnPropertiesData> headerList = headerfdSource.bodyColsList.ToList();
            for (int j = 0; j < headerList.Count(); j++)
            {
                FTransDynamicData dynamicdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(headerfd)));
                dynamicdata.AssignKeyValue("ColumnName", headerList[j].ColumnName);
                dynamicdata.AssignKeyValue("Caption", headerList[j].Caption);
                bool booleanValue = false;
                // A row is ticked when the saved body list holds any entry with the same
                // ColumnName, compared case-sensitively. Duplicate saved entries still give one
                // ticked row, since only presence is checked.
                ImportPropertiesData[] target = bodylist.Where(x => x.ColumnName.Equals(headerList[j].ColumnName)).ToArray();
                if (target != null && target.Count() > 0)
                {
                    booleanValue = true;
                }
                dynamicdata.AssignKeyValue("Select", booleanValue);
                _dexph.AddItemsToSource(headerfd, dynamicdata);
            }
        }

        /// <summary>
        /// Fills the Voucher Criteria grid (B3) with the transaction's header columns. Select is
        /// true only for columns found in the saved voucher criteria list.
        /// </summary>
        private void AssingnVoucharItemSources(List<ImportPropertiesData> voucharlist, TransColumnPropertiesData[] headerSourceList)
        {
            BFD headerfd = _fdh.GetBFD(FTabs.B3.ToString(), _configData);
            for (int j = 0; j < headerSourceList.Count(); j++)
            {
                FTransDynamicData dynamicdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(headerfd)));
                dynamicdata.AssignKeyValue("ColumnName", headerSourceList[j].ColumnName);
                dynamicdata.AssignKeyValue("Caption", headerSourceList[j].Caption);
                bool booleanValue = false;
                ImportPropertiesData[] target = voucharlist.Where(x => x.ColumnName.Equals(headerSourceList[j].ColumnName)).ToArray();
                if (target != null && target.Count() > 0)
                {
                    booleanValue = true;
                }
                dynamicdata.AssignKeyValue("Select", booleanValue);
                _dexph.AddItemsToSource(headerfd, dynamicdata);
            }
        }

        /// <summary>
        /// Fills the Header grid (B1). IsHeader and IsBody are copied from the first saved entry
        /// with the same ColumnName, and columns with no saved entry get both false. For example, a
        /// saved entry with ColumnName "PartyId", IsHeader true and IsBody false ticks only
        /// IsHeader on the PartyId row.
        /// </summary>
        private void AssingnHeaderItemSources(ImportPropertiesData[] headerlist, TransColumnPropertiesData[] headerSourceList)
        {
            BFD headerfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            for (int j = 0; j < headerSourceList.Count(); j++)
            {
                FTransDynamicData dynamicdata = new FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(headerfd)));
                dynamicdata.AssignKeyValue("ColumnName", headerSourceList[j].ColumnName);
                dynamicdata.AssignKeyValue("Caption", headerSourceList[j].Caption);
                ImportPropertiesData[] target = headerlist.Where(x => x.ColumnName.Equals(headerSourceList[j].ColumnName)).ToArray();
                if (target != null && target.Count() > 0)
                {
                    dynamicdata.AssignKeyValue("IsHeader", target[0].IsHeader);
                    dynamicdata.AssignKeyValue("IsBody", target[0].IsBody);
                }
                else
                {
                    dynamicdata.AssignKeyValue("IsHeader", false);
                    dynamicdata.AssignKeyValue("IsBody", false);
                }
                _dexph.AddItemsToSource(headerfd, dynamicdata);
            }
        }
        #endregion Assigning ItemSource
        /// <summary>
        /// Builds the dialog's layout: one design row 100 high and three BFDs. Their addresses B1,
        /// B2 and B3 are the keys GetBFD later uses to find each grid when filling and reading
        /// rows. ColumnName and Caption are read-only, so the user can change only the check boxes.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns()
        {
            #region FilterpanelUC ConfigControl
            FTransFeaturesData fsd = new FTransFeaturesData(0);
            fsd.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 100 });
            #endregion FilterpanelUC ConfigControl
            #region _categoryBfd
            BFD headerBfd = new BFD(1);
            headerBfd.TabName = "Header";
            headerBfd.SetDonotShowFilterRow(1);
            headerBfd.address = FTabs.B1.ToString();
            // Position is computed from Count + 1 before the Add runs, so the columns are numbered
            // 1, 2, 3, 4 in the order they are added.
            headerBfd.bodyColsList.Add(new TransColumnPropertiesData()
            {
                ColumnName = "ColumnName",
                DataType = "String",
                IsReadOnly = true,
                Width = 150,
                Position = headerBfd.bodyColsList.Count + 1,
                Address = headerBfd.address
            });

            headerBfd.bodyColsList.Add(new TransColumnPropertiesData()
            {
                ColumnName = "Caption",
                DataType = "String",
                IsReadOnly = true,
                Width = 100,
                Position = headerBfd.bodyColsList.Count + 1,
                Address = headerBfd.address
            });
            headerBfd.bodyColsList.Add(new TransColumnPropertiesData() { Address = headerBfd.address, ColumnName = "IsHeader", DataType = "CheckBox", Width = 80, Position = headerBfd.bodyColsList.Count + 1 });
            headerBfd.bodyColsList.Add(new TransColumnPropertiesData() { Address = headerBfd.address, ColumnName = "IsBody", DataType = "CheckBox", Width = 80, Position = headerBfd.bodyColsList.Count + 1 });
            #endregion _categoryBfd
            #region _itemBfd
            BFD bodyBfd = new BFD(1);
            bodyBfd.TabName = "Body";
            bodyBfd.address = FTabs.B2.ToString();
            bodyBfd.SetDonotShowFilterRow(1);
            bodyBfd.bodyColsList.Add(new TransColumnPropertiesData()
            {
                ColumnName = "ColumnName",
                DataType = "String",
                Width = 150,
                IsReadOnly = true,
                Position = bodyBfd.bodyColsList.Count + 1,
                Address = bodyBfd.address
            });
            bodyBfd.bodyColsList.Add(new TransColumnPropertiesData()
            {
                ColumnName = "Caption",
                DataType = "String",
                IsReadOnly = true,
                Width = 100,
                Position = bodyBfd.bodyColsList.Count + 1,
                Address = bodyBfd.address
            });
            bodyBfd.bodyColsList.Add(new TransColumnPropertiesData() { Address = bodyBfd.address, ColumnName = "Select", DataType = "CheckBox", Width = 80, Position = bodyBfd.bodyColsList.Count + 1 });
            #endregion _itemBfd
            #region _BcBfd
            BFD voucharBfd = new BFD(1);
            voucharBfd.TabName = "Voucher Criteria";
            voucharBfd.address = FTabs.B3.ToString();
            voucharBfd.SetDonotShowFilterRow(1);
            voucharBfd.bodyColsList.Add(new TransColumnPropertiesData()
            {
                ColumnName = "ColumnName",
                DataType = "String",
                Width = 150,
                IsReadOnly = true,
                Position = voucharBfd.bodyColsList.Count + 1,
                Address = voucharBfd.address
            });
            voucharBfd.bodyColsList.Add(new TransColumnPropertiesData()
            {
                ColumnName = "Caption",
                DataType = "String",
                IsReadOnly = true,
                Width = 100,
                Position = voucharBfd.bodyColsList.Count + 1,
                Address = voucharBfd.address
            });
            voucharBfd.bodyColsList.Add(new TransColumnPropertiesData() { Address = voucharBfd.address, ColumnName = "Select", DataType = "CheckBox", Width = 80, Position = voucharBfd.bodyColsList.Count + 1 });
            #endregion _BcBfd
            // All three BFDs must be in BfdList, because the fill and save code looks each one up
            // by address.
            fsd.BfdList.Add(headerBfd);
            fsd.BfdList.Add(bodyBfd);
            fsd.BfdList.Add(voucharBfd);
            return fsd;
        }
        /// <summary>
        /// Reads back the three grids. A header row is kept when either IsHeader or IsBody is
        /// ticked, while body and voucher rows are kept only when Select is ticked. Unticked rows
        /// are left out entirely, so a grid with nothing ticked contributes an empty list.
        /// </summary>
        private string ImportColumnPreparation()
        {
            Dictionary<string, object> IFDict = new Dictionary<string, object>();
            List<Dictionary<string, object>> headerDictList = new List<Dictionary<string, object>>();
            BFD headerfd = _fdh.GetBFD(FTabs.B1.ToString(), _configData);
            List<FTransDynamicData> headerDatasource = _dexph.GetBodyDataSource(headerfd).ToList();
            if (headerDatasource != null)
            {
                for (int i = 0; i < headerDatasource.Count; i++)
                {
                    if (headerDatasource[i].GetBooleanTValue("IsHeader") || headerDatasource[i].GetBooleanTValue("IsBody"))
                    {
                        Dictionary<string, object> _headerdict = new Dictionary<string, object>()
                        {
                            {"ColumnName",headerDatasource[i].GetStringTValue("ColumnName") },
                            {"IsHeader",headerDatasource[i].GetBooleanTValue("IsHeader") },
                            { "IsBody",headerDatasource[i].GetBooleanTValue("IsBody") }
                        };
                        // Each row's dictionary is passed through _jsh.GetDictList before it is
                        // collected.
                        _headerdict = _jsh.GetDictList(_headerdict);
                        headerDictList.Add(_headerdict);
                    }
                }
            }

            List<Dictionary<string, object>> IFList = new List<Dictionary<string, object>>();
            BFD bodyfd = _fdh.GetBFD(FTabs.B2.ToString(), _configData);
            List<FTransDynamicData> bodyDatasource = _dexph.GetBodyDataSource(bodyfd).ToList();
            if (bodyDatasource != null)
            {
                for (int i = 0; i < bodyDatasource.Count; i++)
                {
                    if (bodyDatasource[i].GetBooleanTValue("Select"))
                    {
                        Dictionary<string, object> IFDict1 = new Dictionary<string, object>()
                        {
                            {"ColumnName",bodyDatasource[i].GetStringTValue("ColumnName") },
                            {"Select",bodyDatasource[i].GetBooleanTValue("Select") }
                        };
                        IFDict1 = _jsh.GetDictList(IFDict1);
                        IFList.Add(IFDict1);
                    }
                }
            }

            List<Dictionary<string, object>> vcList = new List<Dictionary<string, object>>();
            BFD voucharfd = _fdh.GetBFD(FTabs.B3.ToString(), _configData);
            List<FTransDynamicData> voucharDatasource = _dexph.GetBodyDataSource(voucharfd).ToList();
            if (voucharDatasource != null)
            {
                for (int i = 0; i < voucharDatasource.Count; i++)
                {
                    if (voucharDatasource[i].GetBooleanTValue("Select"))
                    {
                        Dictionary<string, object> vcDict1 = new Dictionary<string, object>()
                        {
                            {"ColumnName",voucharDatasource[i].GetStringTValue("ColumnName") },
                            {"Select",voucharDatasource[i].GetBooleanTValue("Select") }
                        };
                        vcDict1 = _jsh.GetDictList(vcDict1);
                        vcList.Add(vcDict1);
                    }
                }
            }
            // IFDict is never filled, so this part serializes with an empty header object. The
            // four anonymous objects are serialized separately and parsed back into JObjects so
            // that Merge can join them into one object.
            var IMporttabDetails = new
            {
                header = IFDict,
            };
            var ItemEntryTab = new
            {
                header = headerDictList,
            };
            var voucharCriteria = new
            {
                body = IFList,
            };
            var Vouchtab = new
            {
                voucharCriteria = vcList,
            };
            string imports = JsonConvert.SerializeObject(IMporttabDetails);
            string item = JsonConvert.SerializeObject(ItemEntryTab);
            string importitem = JsonConvert.SerializeObject(voucharCriteria);
            string vouchaimport = JsonConvert.SerializeObject(Vouchtab);

            JObject mergeResults = JObject.Parse(imports);
            JObject items = JObject.Parse(item);
            JObject importItems = JObject.Parse(importitem);
            JObject vouchitems = JObject.Parse(vouchaimport);
            // Merging in this order puts the header list, then body, then voucharCriteria into the
            // single result, each under its own key.
            mergeResults.Merge(items, new JsonMergeSettings
            {
                // union array values together to avoid duplicates
                MergeArrayHandling = MergeArrayHandling.Union
            });
            mergeResults.Merge(importItems, new JsonMergeSettings
            {
                // union array values together to avoid duplicates
                MergeArrayHandling = MergeArrayHandling.Union
            });
            mergeResults.Merge(vouchitems, new JsonMergeSettings
            {
                // union array values together to avoid duplicates
                MergeArrayHandling = MergeArrayHandling.Union
            });
            // JObject.ToString writes the merged object as indented JSON text, which is stored
            // as-is.
            return mergeResults.ToString();
        }
        /// <summary>
        /// The old row is deleted first so that each MenuItemId keeps a single saved configuration.
        /// Quotes in the JSON are doubled so it fits inside the SQL literal. The success message
        /// appears only when the helper returns an empty result; otherwise nothing is shown.
        /// </summary>
        private void SaveQueryProcess()
        {
            DeleteQuery();
            string importPreparation = ImportColumnPreparation();
            string query = "Insert into dbo.LandevelImporting values (" + _menuitemid + ",'" + importPreparation?.Replace("'", "''") + "')";
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (string.IsNullOrEmpty(result))
            {
                MSGHelper msg = new MSGHelper();
                msg.MessageBox(MessageType.Information, " Import Configuration Saved successfully.");
            }
        }
        /// <summary>
        /// Returns true when the helper gives an empty result and false otherwise. SaveQueryProcess
        /// inserts whatever this returns.
        /// </summary>
        private bool DeleteQuery()
        {
            string query = "Delete from dbo." + FTables.LandevelImporting.ToString() + " where MenuItemId =" + _menuitemid;
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (string.IsNullOrEmpty(result))
            {
                return true;
            }
            return false;
        }

        public void Dispose()
        {

        }
    }
}
