/*
 * Turns a spreadsheet import into saved transactions, in steps the caller runs in order.
 * TransactionImportColumnsPreparation builds an import layout from the chosen columns and the
 * original layout. TransBrowseAndImportProcess loads the picked Excel file into the body grid's
 * DataTable. GetBodyMstDataToSource then turns each table row into a typed row of the grid's data
 * source. The save paths take each distinct combination of the voucher criteria columns, narrow
 * the body data source to that combination's rows, lift header-in-body columns into the header
 * data, compute summaries and save one voucher per combination. The body grid's DataTable and data
 * source are the state every step shares.
 */
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FI_TransDesigner.Import
{
    /// <summary>
    /// Holds the import steps as methods; the two helper fields below are the only state it carries
    /// between calls.
    /// </summary>
    public struct LandevelImportProcess
    {
        /// <summary>
        /// Finds grids by address or tab name (GetBFD) and adds typed values to row dictionaries
        /// (AddMemberToDict) for the methods below.
        /// </summary>
        LandevelDesignerHelper _fdh;

        /// <summary>
        /// Shows the information messages for a missing file, invalid voucher data and a successful
        /// save.
        /// </summary>
        MSGHelper _msgh;

        /// <summary>
        /// Creates the import-columns control for the menu item and configuration, and disposes it
        /// when the empty using block ends; nothing is returned or changed.
        /// </summary>
        public void ImportColumnsProcess(LandevelMenuItemData fmData, FTransFeaturesData configData)
        {
            using (LandevelTransImportColumnsUC importColumnsWindow = new LandevelTransImportColumnsUC(fmData.MenuItemId, configData))
            {
            }
        }

        /// <summary>
        /// Builds a new two-part layout for the import screen. The header group and the body grid
        /// are filled with the original layout's column entries, repositioned, resized, retyped or
        /// hidden according to the import's column choices. imenuClick receives the actions of the
        /// body grid's three delete menu items.
        /// </summary>
        public FTransFeaturesData TransactionImportColumnsPreparation(ImportFeaturesData ifd, FTransFeaturesData originalConfig, IFContextMenu imenuClick)
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            // Two design rows with heights 35 and 65 line up with RowDefinitions 0 on the header
            // group and 1 on the body grid set below.
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 0,
                RowHeight = 35,
            });
            configData.DesignList.Add(new TransConfigDesignData()
            {
                Row = 1,
                RowHeight = 65,
            });

            // Copies the default VS value and the GST flags, so the import layout keeps the
            // original transaction's GST type.
            configData.DefaultVS = originalConfig.DefaultVS;
            configData._GSTTransDetails._IsGSTTrans = originalConfig._GSTTransDetails._IsGSTTrans;
            configData._GSTTransDetails._TransType = originalConfig._GSTTransDetails._TransType;

            #region Header Assigning 
            HFD hfd = new HFD(0);
            hfd.GBName = FTabs.Header.ToString();
            hfd.RowDefinitions = 0;
            hfd.address = "H1";
            // A header column's Position is its index in headerList plus one, so entries that are
            // not IsHeader leave gaps: for headerList A (header), B (body), C (header), A gets 1
            // and C gets 3. Names with no match in the original header list are skipped.
            for (int cc = 0; cc < ifd.headerList.Count(); cc++)
            {
                if (ifd.headerList[cc].IsHeader)
                {
                    var headerCol = originalConfig.HeaderColsList.Where(x => x.ColumnName.Equals(ifd.headerList[cc].ColumnName)).ToArray();
                    if (headerCol != null && headerCol.Count() > 0)
                    {
                        headerCol[0].Position = cc + 1;
                        headerCol[0].Address = hfd.address;
                        // Radio and Check columns get fixed widths of 235 and 230; every other
                        // type keeps the width it already had.
                        switch (headerCol[0].DataType)
                        {
                            case nameof(FDataTypes.Radio):
                                headerCol[0].Width = 235;
                                break;
                            case nameof(FDataTypes.Check):
                                headerCol[0].Width = 230;
                                break;
                        }

                        configData.HeaderColsList.Add(headerCol[0]);
                    }
                }
            }
            // Appends every original header column not placed above, marked hidden, so it stays in
            // the layout without showing. One exception: a column the import lists with IsBody set
            // is left out here, because the body loop below places it in the grid instead.
            for (int cc = 0; cc < originalConfig.HeaderColsList.Count; cc++)
            {
                var configHeader = configData.HeaderColsList.Where(x => x.ColumnName.Equals(originalConfig.HeaderColsList[cc].ColumnName)).ToList();
                if (configHeader != null && configHeader.Count() == 0)
                {
                    var importHeader = ifd.headerList.Where(x => x.ColumnName.Equals(originalConfig.HeaderColsList[cc].ColumnName)).ToList();
                    if (importHeader != null && importHeader.Count() > 0)
                    {
                        if (!importHeader[0].IsBody)
                        {
                            originalConfig.HeaderColsList[cc].IsHidden = true;
                            configData.HeaderColsList.Add(originalConfig.HeaderColsList[cc]);
                        }
                    }
                    else
                    {
                        originalConfig.HeaderColsList[cc].IsHidden = true;
                        configData.HeaderColsList.Add(originalConfig.HeaderColsList[cc]);
                    }
                }
            }
            configData.HfdList.Add(hfd);
            #endregion
            #region Body Assigning 
            BFD bfd = new BFD(0);
            bfd.RowDefinitions = 1;
            bfd.address = "B1";
            // All three menu items carry the body address B1 and pass their IFColumnClick action
            // name to imenuClick; the delete item keeps its default header text.
            CustomMenuItem customDelete = new CustomMenuItem(imenuClick, IFColumnClick.Delete.ToString()) { address = bfd.address };
            CustomMenuItem deleteInvalidRows = new CustomMenuItem(imenuClick, IFColumnClick.DeleteInvalidRows.ToString()) { address = bfd.address, Header = "Delete Invalid Rows" };
            CustomMenuItem deleteAndExportInvalidRows = new CustomMenuItem(imenuClick, IFColumnClick.DeleteAndExportInvalidRows.ToString()) { address = bfd.address, Header = "Delete And Export Invalid Rows" };
            bfd._menuItemsList = new CustomMenuItem[3] { customDelete, deleteInvalidRows, deleteAndExportInvalidRows };

            // The original layout's body grid at the same address is the source for the body-only
            // columns and for the hidden leftovers.
            BFD ileseBfd = _fdh.GetBFD(bfd.address, originalConfig);

            // colPos runs across both loops below. Header-in-body columns come first and body
            // columns continue the count. For example, two header-in-body columns and three body
            // columns take positions 1 to 5.
            int colPos = 0;
            for (int cc = 0; cc < ifd.headerList.Count(); cc++)
            {
                if (ifd.headerList[cc].IsBody)
                {
                    var headerCol = originalConfig.HeaderColsList.Where(x => x.ColumnName.Equals(ifd.headerList[cc].ColumnName)).ToArray();
                    if (headerCol != null && headerCol.Count() > 0)
                    {
                        headerCol[0].Position = ++colPos;
                        // Header-in-body columns get a fixed width of 150; body columns in the
                        // next loop keep their own widths.
                        headerCol[0].Width = 150;
                        headerCol[0].Address = bfd.address;
                        // Combo, CustomCombo and LookUpCombo are tested after
                        // FDataTypeNames.Meant, while Account and Master are tested on the raw
                        // type name. Columns that match become read-only ImportString columns; the
                        // body loop below repeats the same test.
                        if (FDataTypeNames.Meant(headerCol[0].DataType).Equals(nameof(FDataTypes.Combo))
                            || FDataTypeNames.Meant(headerCol[0].DataType).Equals(nameof(FDataTypes.CustomCombo))
                            || FDataTypeNames.Meant(headerCol[0].DataType).Equals(nameof(FDataTypes.LookUpCombo))
                            || headerCol[0].DataType.Equals(FDataTypes.Account.ToString())
                            || headerCol[0].DataType.Equals(FDataTypes.Master.ToString()))
                        {
                            headerCol[0].DataType = FDataTypes.ImportString.ToString();
                            headerCol[0].IsReadOnly = true;
                        }
                        bfd.bodyColsList.Add(headerCol[0]);
                    }
                }
            }
            // Body columns are matched against the original body grid rather than the header list,
            // in the order of ifd.bodyList.
            for (int cc = 0; cc < ifd.bodyList.Count(); cc++)
            {
                var bodyCol = ileseBfd.bodyColsList.Where(x => x.ColumnName.Equals(ifd.bodyList[cc].ColumnName)).ToArray();
                if (bodyCol != null && bodyCol.Count() > 0)
                {
                    bodyCol[0].Position = ++colPos;
                    bodyCol[0].Address = bfd.address;
                    if (FDataTypeNames.Meant(bodyCol[0].DataType).Equals(nameof(FDataTypes.Combo))
                        || FDataTypeNames.Meant(bodyCol[0].DataType).Equals(nameof(FDataTypes.CustomCombo))
                        || FDataTypeNames.Meant(bodyCol[0].DataType).Equals(FDataTypes.LookUpCombo.ToString())
                        || bodyCol[0].DataType.Equals(FDataTypes.Account.ToString())
                        || bodyCol[0].DataType.Equals(FDataTypes.Master.ToString()))
                    {
                        bodyCol[0].DataType = FDataTypes.ImportString.ToString();
                        bodyCol[0].IsReadOnly = true;
                    }
                    bfd.bodyColsList.Add(bodyCol[0]);
                }
            }
            // Original body columns that the import did not place are appended hidden, after all
            // visible ones, so their keys still exist in the grid layout.
            for (int cc = 0; cc < ileseBfd.bodyColsList.Count; cc++)
            {
                var configHeader = bfd.bodyColsList.Where(x => x.ColumnName.Equals(ileseBfd.bodyColsList[cc].ColumnName)).ToList();
                if (configHeader != null && configHeader.Count() == 0)
                {
                    ileseBfd.bodyColsList[cc].IsHidden = true;
                    bfd.bodyColsList.Add(ileseBfd.bodyColsList[cc]);
                }
            }
            configData.BfdList.Add(bfd);
            #endregion

            return configData;
        }

        /// <summary>
        /// Loads the file the user picks into the body grid and returns its path as ImportFilePath
        /// gave it; a null or empty result means nothing was read and a message was shown.
        /// </summary>
        public string TransBrowseAndImportProcess(LandevelMenuItemData FMData, FTransFeaturesData configData, ImportFeaturesData ifd)
        {
            #region User Tran
            // Posting tables are named by menu item id, plus the base menu item id when it is
            // above zero: ids 120 and 45 give "120,45". The configuration returned replaces the
            // local parameter only; the caller's own variable is not reassigned.
            if (FMData.UserTransaction)
            {
                string tableNames = FMData.MenuItemId.ToString();
                if (FMData.BaseMenuItemId > 0)
                {
                    tableNames = tableNames
                        + "," + FMData.BaseMenuItemId.ToString();
                }
                configData = new FApplyScreenConfigHelper().AssignTablePostings(tableNames, configData);
            }
            #endregion

            LandevelImportHelper _fih = new LandevelImportHelper();
            string ImportfilePath = _fih.ImportFilePath();
            if (!string.IsNullOrEmpty(ImportfilePath))
            {
                // The B1 grid of configData receives the table read from the file for the same
                // address.
                BFD transbfd = _fdh.GetBFD("B1", configData);

                transbfd.dgBody.dt = _fih.ReadExcelFile("B1", ImportfilePath);

                #region Columns Hide or Show in Grid 
                // Each IsHeader column is handled only when it is in the layout's header list and
                // the table has that column and at least two rows.
                ImportPropertiesData[] cols = ifd.headerList.Where(x => x.IsHeader).ToArray();
                if (cols != null && cols.Count() > 0)
                {
                    for (int k = 0; k < cols.Count(); k++)
                    {
                        TransColumnPropertiesData[] configCols = configData.HeaderColsList.Where(x => x.ColumnName.Equals(cols[k].ColumnName)).ToArray();
                        if (configCols.Count() > 0 && transbfd.dgBody.dt.Rows.Count > 1 && transbfd.dgBody.dt.Columns.Contains(cols[k].ColumnName))
                        {
                            // Row index 1, the table's second row, supplies the header value that
                            // is passed to GetValueByType together with the layout column.
                            string headerData = transbfd.dgBody.dt.Rows[1][cols[k].ColumnName].ToString();
                            new ImportBrowseAndSaveProcess().GetValueByType(headerData, configCols[0]);
                        }
                    }
                }
                #endregion

                // Binding happens after the header pass. The grid then shows the DefaultView of
                // the same DataTable that the save steps later read criteria values from.
                transbfd.dgBody.ItemsSource = transbfd.dgBody.dt.DefaultView;
            }
            else
            {
                _msgh.MessageBox(MessageType.Information, "Please Select Import File.");
            }

            return ImportfilePath;
        }

        /// <summary>
        /// Rebuilds each grid's data source from its imported table, and returns the rows it
        /// added, over all the grids.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> GetBodyMstDataToSource(BFD[] transBfdList, ImportFeaturesData ifd)
        {
            System.Collections.ObjectModel.ObservableCollection<FTransDynamicData> addedRows = new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>();
            for (int i = 0; i < transBfdList.Count(); i++)
            {
                BFD bfd = transBfdList[i];

                // Each DataRow becomes a dictionary from column name to a value holder around the
                // raw cell. Empty cells arrive as DBNull.Value rather than null, so they pass the
                // null checks below.
                var values = bfd.dgBody.dt.AsEnumerable()
                    .Select(row => bfd.dgBody.dt.Columns.Cast<DataColumn>()
                    .ToDictionary(column => column.ColumnName, column => new FTransValuesData() { TValue = row[column] }));

                if (values != null)
                {
                    // Clearing first means a repeat call replaces this grid's rows instead of
                    // appending; addedRows still gathers the new rows across every grid in
                    // transBfdList.
                    bfd.dgBody._bodyDataSource.Clear();

                    List<Dictionary<string, FTransValuesData>> dictList = values.Select(x => x)?.ToList();

                    if (dictList != null && dictList.Count() > 0)
                    {
                        for (int kk = 0; kk < dictList.Count(); kk++)
                        {
                            #region 1 - DictionaryDifferentiation
                            // Keys of the grid's _bodyDict that the row lacks are added with their
                            // existing values. Since these keys are by construction absent from
                            // the row, the merged ToDictionary cannot meet a duplicate key.
                            var different = bfd.dgBody._bodyDict.Where(kvp => !dictList[kk].ContainsKey(kvp.Key))
                                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                            if (different != null)
                            {
                                var differentValues = different;
                                if (differentValues != null && differentValues.Count > 0)
                                {
                                    dictList[kk] = dictList[kk].Concat(differentValues)
                                        .ToDictionary(x => x.Key, x => x.Value);
                                }
                            }
                            #endregion

                            // memberValues gets only columns that exist in this grid's
                            // bodyColsList and hold a non-null value, converted to that column's
                            // type; default values for the remaining keys come afterwards.
                            Dictionary<string, FTransValuesData> memberValues = new Dictionary<string, FTransValuesData>();
                            // Header-in-body columns are converted first, then the columns from
                            // ifd.bodyList in the next block.
                            ImportPropertiesData[] bodycols = ifd.headerList.Where(x => x.IsBody).ToArray();
                            if (bodycols.Count() > 0)
                            {
                                FTransValuesData fValues;
                                for (int jj = 0; jj < bodycols.Count(); jj++)
                                {
                                    var bColumn = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bodycols[jj].ColumnName)).ToArray();
                                    if (bColumn.Count() > 0)
                                    {
                                        if (dictList.ElementAt(kk).ContainsKey(bodycols[jj].ColumnName))
                                        {
                                            dictList.ElementAt(kk).TryGetValue(bodycols[jj].ColumnName, out fValues);
                                            if (fValues != null && fValues.TValue != null)
                                            {
                                                // The column's DataType and MstTypeGroup are written
                                                // onto the same holder that GetValueByType receives,
                                                // before the value is converted.
                                                fValues.DataType = bColumn[0].DataType;
                                                fValues.MstTypeGroup = Convert.ToInt32(bColumn[0].MstTypeGroup.Id);
                                                fValues.TValue = new FI_TransDesigner.TransData.GetValuesOfDict().GetValueByType(fValues, fValues.TValue);
                                                _fdh.AddMemberToDict(bodycols[jj].ColumnName, fValues.DataType, fValues.TValue, memberValues);
                                            }
                                        }
                                    }
                                }
                            }

                            var bodyInBodycols = ifd.bodyList.ToArray();
                            if (bodyInBodycols.Count() > 0)
                            {
                                FTransValuesData fValues;
                                for (int jj = 0; jj < bodyInBodycols.Count(); jj++)
                                {
                                    var bColumn = bfd.bodyColsList.Where(x => x.ColumnName.Equals(bodyInBodycols[jj].ColumnName)).ToArray();
                                    if (bColumn.Count() > 0)
                                    {
                                        if (dictList.ElementAt(kk).ContainsKey(bodyInBodycols[jj].ColumnName))
                                        {
                                            dictList.ElementAt(kk).TryGetValue(bodyInBodycols[jj].ColumnName, out fValues);
                                            if (fValues != null && fValues.TValue != null)
                                            {
                                                fValues.DataType = bColumn[0].DataType;
                                                fValues.MstTypeGroup = Convert.ToInt32(bColumn[0].MstTypeGroup.Id);
                                                #region IF DataType is ImportString 
                                                // For ImportString columns, a CommonMstData value is
                                                // converted through its Name, so the row keeps the
                                                // text instead of the master object.
                                                if (fValues.DataType.Equals(FDataTypes.ImportString.ToString()))
                                                {
                                                    if (fValues.TValue is CommonMstData)
                                                    {
                                                        fValues.TValue = new FI_TransDesigner.TransData.GetValuesOfDict().GetValueByType(fValues, ((CommonMstData)fValues.TValue).Name);
                                                    }
                                                    else
                                                    {
                                                        fValues.TValue = new FI_TransDesigner.TransData.GetValuesOfDict().GetValueByType(fValues, fValues.TValue);
                                                    }
                                                }
                                                else
                                                {
                                                    fValues.TValue = new FI_TransDesigner.TransData.GetValuesOfDict().GetValueByType(fValues, fValues.TValue);
                                                } 
                                                #endregion

                                                #region ExpiryDate And AddMemberToDict  
                                                // An ExpiryDate that converted to a DateTime is kept
                                                // only when it is later than the current time;
                                                // otherwise the fixed date built in the else branch
                                                // is stored. ExpiryDate values of any other type go
                                                // through unchanged.
                                                if (bodyInBodycols[jj].ColumnName.Equals("ExpiryDate") && fValues != null && fValues.TValue != null && fValues.TValue is DateTime)
                                                {
                                                    if (Convert.ToDateTime(fValues.TValue) > DateTime.Now)
                                                    {
                                                        _fdh.AddMemberToDict(bodyInBodycols[jj].ColumnName, fValues.DataType, fValues.TValue, memberValues);
                                                    }
                                                    else
                                                    {
                                                        _fdh.AddMemberToDict(bodyInBodycols[jj].ColumnName, fValues.DataType, new DateTime(1800, 1, 1), memberValues);
                                                    }
                                                }
                                                else
                                                {
                                                    _fdh.AddMemberToDict(bodyInBodycols[jj].ColumnName, fValues.DataType, fValues.TValue, memberValues);
                                                } 
                                                #endregion
                                            }
                                        }
                                    }
                                }
                            }

                            // memberValues was created above and is never null, so every source
                            // row yields one data source row, even when no column matched.
                            if (memberValues != null)
                            {
                                #region 2 - DictionaryDifferentiation
                                // Keys from the grid's default body dictionary that the row still
                                // lacks are added with their default values; RNo is the one key
                                // this step never adds.
                                var bodyDict = new FV2DesignerHelper().GetDefaultDictionary(new FIDevExpHelper().GetBodyDict(bfd));
                                for (int j = 0; j < bodyDict.Count; j++)
                                {
                                    var item = bodyDict.ElementAt(j);
                                    if (!memberValues.ContainsKey(item.Key))
                                    {
                                        if (item.Key != "RNo")
                                        {
                                            memberValues.Add(item.Key, item.Value);
                                        }
                                    }
                                }
                                #endregion

                                bfd.dgBody._bodyDataSource.Add(new FTransDynamicData(memberValues));
                                // addedRows receives the row just appended, so the caller gets
                                // exactly the rows created by this call.
                                addedRows.Add(bfd.dgBody._bodyDataSource.Last());
                            }
                        }
                    }
                }
            }
            return addedRows;
        }

        /// <summary>
        /// Runs ImportValidationProcessBeforeSave over every voucher, then saves one voucher per
        /// distinct combination of the voucher criteria columns. Nothing is saved when validation
        /// fails or the body grid has no rows.
        /// </summary>
        public void ImportSaveProcess(LandevelBaseTrans baseTrans, FTransFeaturesData configData, ImportFeaturesData ifd)
        {
            // The body grid is found by the FTabs.Body name here, not by the B1 address used when
            // the layout was built.
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), configData);

            // When validation passes it restores the full row list, so the count check and the
            // grouping below see every imported row.
            if (ImportValidationProcessBeforeSave(baseTrans, configData, ifd) && bfd.dgBody._bodyDataSource.Count() > 0)
            {
                #region 1 - Body Rows Grouping and Assigning  
                string[] voucherCriteria = ifd.voucharCriteriaList.Select(x => x.ColumnName).ToArray();
                // Captured once, so each voucher filters from the full list even after the data
                // source holds an earlier voucher's rows.
                List<FTransDynamicData> temBodyDataList = bfd.dgBody._bodyDataSource.Select(x => x)?.ToList();

                // Distinct rows of the criteria columns are grouped by their values joined with
                // "|". Criteria VoucherNo and Party with values V1 and A give the key "V1|A",
                // which is split back into one value per criterion below.
                System.Data.DataTable uniqueDt = GetUniqueDt(bfd.dgBody.dt, voucherCriteria);
                List<GroupedRows> groupedRows = GroupByCriteria(uniqueDt, voucherCriteria.ToList());

                string result = string.Empty;
                foreach (GroupedRows group in groupedRows)
                {
                    if (group.Rows != null && group.Rows.Count() > 0)
                    {
                        string[] rowValue = group.Key.Split('|');

                        List<FTransDynamicData> memberData = null;
                        // The first criterion filters the full list and each later one filters the
                        // previous result. A row survives only when the GetValueForImport text of
                        // every criterion equals the key value.
                        for (int y = 0; y < voucherCriteria.Count(); y++)
                        {
                            string value = rowValue[y];
                            if (memberData != null)
                            {
                                if (memberData.Count() > 0)
                                {
                                    // For Date criteria, the key text is parsed and rewritten with
                                    // DateTime.ToString, so the comparison uses that format rather
                                    // than the spreadsheet text. Text that fails to parse becomes
                                    // DateTime.MinValue, because TryParse overwrites dt on
                                    // failure.
                                    if (FDataTypeNames.Meant(memberData[0]._MyDict[voucherCriteria[y]].DataType) == FDataTypes.Date.ToString())
                                    {
                                        #region Date Convert with
                                        DateTime dt = DateTime.Now;
                                        DateTime.TryParse(value, out dt);
                                        value = dt.ToString();
                                        #endregion
                                    }
                                }
                                memberData = memberData.Where(x => x.GetValueForImport(voucherCriteria[y]).ToString().Equals(value))?.ToList();
                            }
                            else
                            {
                                if (temBodyDataList.Count > 0)
                                {
                                    if (FDataTypeNames.Meant(temBodyDataList[0]._MyDict[voucherCriteria[y]].DataType) == FDataTypes.Date.ToString())
                                    {
                                        #region Date Convert with
                                        DateTime dt = DateTime.Now;
                                        DateTime.TryParse(value, out dt);
                                        value = dt.ToString();
                                        #endregion
                                    }
                                }
                                memberData = temBodyDataList.Where(x => x.GetValueForImport(voucherCriteria[y]).ToString().Equals(value))?.ToList();
                            }
                        }

                        #region Assigning Body DataList 
                        if (memberData != null && memberData.Count() > 0)
                        {
                            // The data source holds only this voucher's rows while summaries are
                            // computed and the voucher is saved.
                            bfd.dgBody._bodyDataSource = new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(memberData);

                            // A header-in-body column moves from bodyColsList to HeaderColsList
                            // when it is first found. HeaderColsList gains it only if that list
                            // already has entries. Once moved, here or during validation, later
                            // lookups find nothing and the type passed is empty, but each voucher
                            // still sets the header value from its first row.
                            ImportPropertiesData[] headerInBodyList = ifd.headerList.Where(x => x.IsBody).ToArray();
                            if (headerInBodyList.Count() > 0)
                            {
                                for (int hi = 0; hi < headerInBodyList.Count(); hi++)
                                {
                                    string hdType = string.Empty;
                                    var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(headerInBodyList[hi].ColumnName)).ToArray();
                                    if (column.Count() > 0)
                                    {
                                        hdType = column[0].DataType;
                                        if (configData.HeaderColsList.Count() > 0)
                                        {
                                            configData.HeaderColsList.Add(column[0]);
                                        }
                                        if (bfd.bodyColsList.Count() > 0)
                                        {
                                            bfd.bodyColsList.Remove(column[0]);
                                        }
                                    }
                                    configData._headerData.AddMemberToDict(headerInBodyList[hi].ColumnName, hdType, memberData[0].GetTValue(headerInBodyList[hi].ColumnName));
                                }
                            }

                            baseTrans.ImportCalculateSummaryValues(memberData.Select(x => x).ToList());

                            // result keeps only the latest voucher's outcome, and an empty string
                            // counts as success.
                            result = baseTrans.SavingTransaction((int)VoucherMethod.Create);
                        }
                        #endregion
                    }
                }
                #endregion

                #region Refreshing Transaction and Saving 
                // The success message, voucher series refresh and transaction refresh run only
                // when the last saved voucher returned an empty string.
                if (string.IsNullOrEmpty(result))
                {
                    _msgh.MessageBox(MessageType.Information, "Transactions Saved successfully.");
                    if (baseTrans != null && baseTrans.FMData != null)
                    {
                        new TransHelpers().GetLastVoucherSeriesNo(baseTrans.FMData);
                    }
                    baseTrans.RefreshTransaction();
                }
                #endregion
            }
        }

        /// <summary>
        /// Checks every voucher before anything is saved by building each one in turn and calling
        /// baseTrans.ValidTransaction. Returns false at the first combination with no matching rows
        /// or an invalid voucher, after a message naming its criteria values. Returns true only
        /// when at least one voucher was built and all passed.
        /// </summary>
        public bool ImportValidationProcessBeforeSave(LandevelBaseTrans baseTrans, FTransFeaturesData configData, ImportFeaturesData ifd)
        {
            bool IsTrue = false;
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), configData);

            if (bfd.dgBody._bodyDataSource.Count > 0)
            {
                // Two lists of the full rows: one to filter from, and one to put back into the
                // data source when checking ends or a voucher is invalid.
                List<FTransDynamicData> temBodyDataList = bfd.dgBody._bodyDataSource.Select(x=>x)?.ToList();
                List<FTransDynamicData> finBodyDataList = bfd.dgBody._bodyDataSource.Select(x => x)?.ToList();

                string[] voucherCriteria = ifd.voucharCriteriaList.Select(x => x.ColumnName).ToArray();
                System.Data.DataTable uniqueDt = GetUniqueDt(
                    bfd.dgBody.dt, //Data Table
                    voucherCriteria);

                foreach (GroupedRows group in GroupByCriteria(uniqueDt, voucherCriteria.ToList()))
                {
                    // msg gathers a ColumnName and Value line for each criterion of this group, so
                    // the message identifies the voucher that failed.
                    string msg = "Mistake at ";
                    if (group.Rows != null && group.Rows.Count() > 0)
                    {
                        string[] rowValue = group.Key.Split('|');

                        FTransDynamicData[] memberData = null;
                        for (int j = 0; j < voucherCriteria.Count(); j++)
                        {
                            string value = rowValue[j];

                            msg += Environment.NewLine + "ColumnName :" + voucherCriteria[j] +", Value: " + value;
                            if (memberData != null)
                            {
                                if (memberData.Count() > 0)
                                {
                                    if (FDataTypeNames.Meant(memberData[0]._MyDict[voucherCriteria[j]].DataType) == FDataTypes.Date.ToString())
                                    {
                                        #region Date Convert with Sample
                                        DateTime dt = DateTime.Now;
                                        DateTime.TryParse(value, out dt);
                                        value = dt.ToString();
                                        #endregion
                                    }
                                }

                                memberData = memberData.Where(x => x.GetValueForImport(voucherCriteria[j]).ToString().Equals(value))?.ToArray();
                            }
                            else
                            {
                                if (finBodyDataList != null && finBodyDataList.Count() > 0)
                                {
                                    if (FDataTypeNames.Meant(finBodyDataList[0]._MyDict[voucherCriteria[j]].DataType) == FDataTypes.Date.ToString())
                                    {
                                        #region Date Convert with 
                                        DateTime dt = DateTime.Now;
                                        DateTime.TryParse(value, out dt);
                                        value = dt.ToString();
                                        #endregion
                                    }
                                }

                                memberData = temBodyDataList.Where(x => x.GetValueForImport(voucherCriteria[j]).ToString().Equals(value))?.ToArray();
                            }
                        }

                        #region Assigning Body DataList 
                        if (memberData != null && memberData.Count() > 0)
                        {
                            // IsTrue records that at least one voucher was built; it becomes the
                            // method's result.
                            IsTrue = true;
                            bfd.dgBody._bodyDataSource = new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(memberData);

                            ImportPropertiesData[] headerInBodyList = ifd.headerList.Where(x => x.IsBody).ToArray();
                            if (headerInBodyList.Count() > 0)
                            {
                                for (int hi = 0; hi < headerInBodyList.Count(); hi++)
                                {
                                    string hType = string.Empty;
                                    // When this runs before the save loop, header-in-body columns
                                    // leave bodyColsList here, so the save loop finds them already
                                    // in HeaderColsList.
                                    var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(headerInBodyList[hi].ColumnName)).ToArray();
                                    if (column.Count() > 0)
                                    {
                                        hType = column[0].DataType;
                                        if (configData.HeaderColsList.Count() > 0)
                                        {
                                            configData.HeaderColsList.Add(column[0]);
                                        }
                                        if (bfd.bodyColsList.Count() > 0)
                                        {
                                            bfd.bodyColsList.Remove(column[0]);
                                        }
                                    }
                                    configData._headerData.AddMemberToDict(headerInBodyList[hi].ColumnName, hType, memberData[0].GetTValue(headerInBodyList[hi].ColumnName));

                                }
                            }

                            baseTrans.ImportCalculateSummaryValues(memberData.Select(x => x).ToList());

                            // An invalid voucher puts the full row list back before returning
                            // false, so the grid shows every imported row again.
                            bool isValidTransaction = baseTrans.ValidTransaction();
                            if (!isValidTransaction)
                            {
                                bfd.dgBody._bodyDataSource = new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(finBodyDataList);
                                _msgh.MessageBox(MessageType.Information, msg + Environment.NewLine + "Given data is invalid Please check data.");
                                return false;
                            }
                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Information, msg + Environment.NewLine + "Given data is invalid Please check data.");
                            return false;
                        }
                        #endregion
                    }
                }
                // Each check left one voucher's rows in the data source, so the full list is
                // restored once all vouchers pass.
                if (IsTrue)
                {
                    bfd.dgBody._bodyDataSource = new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(finBodyDataList);
                }
            }
            return IsTrue;
        }

        /// <summary>
        /// Groups rows by their criteria values joined with "|"; an empty criteria list puts every
        /// row in one group with an empty key, and a criteria name that is not a column of dt
        /// throws when indexed.
        /// </summary>
        public List<GroupedRows> GroupByCriteria(System.Data.DataTable dt, List<string> criteria)
        {
            return dt.AsEnumerable().GroupBy(row => string.Join("|", criteria.Select(c => row[c].ToString()))).Select(g => new GroupedRows { Key = g.Key, Rows = g.ToList() }).ToList();
        }

        /// <summary>
        /// Shows the success message and refreshes the voucher series number, and the transaction
        /// when refreshTransaction is true, only if result is null or empty.
        /// </summary>
        void ClearValuesAfterImportSave(string result, LandevelBaseTrans baseTrans, bool refreshTransaction)
        {
            if (string.IsNullOrEmpty(result))
            {
                _msgh.MessageBox(MessageType.Information, "Transactions Saved successfully.");
                if (baseTrans != null && baseTrans.FMData != null)
                {
                    new TransHelpers().GetLastVoucherSeriesNo(baseTrans.FMData);
                }
                if (refreshTransaction)
                {
                    baseTrans.RefreshTransaction();
                }
            }
        }

        /// <summary>
        /// Saves through TransImportSaveProcess, with header validation only and no
        /// ImportValidationProcessBeforeSave pass. Returns 1 when the save result is an empty
        /// string and 0 otherwise; a null result, from failed header validation or an empty grid,
        /// also gives 0.
        /// </summary>
        public int ImportSaveProcess(LandevelBaseTrans baseTrans, FTransFeaturesData configData, ImportFeaturesData ifd, bool refreshTransaction)
        {
            string result = TransImportSaveProcess(baseTrans, configData, ifd);
            // The null check together with IsNullOrEmpty passes exactly the empty string.
            if (result != null && string.IsNullOrEmpty(result))
            {
                ClearValuesAfterImportSave(result, baseTrans, refreshTransaction);
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Saves one voucher per distinct criteria combination after header validation and returns
        /// the last SavingTransaction result. Returns null when header validation fails or the grid
        /// has no rows, and an empty string when no combination matched any row.
        /// </summary>
        public string TransImportSaveProcess(LandevelBaseTrans baseTrans, FTransFeaturesData configData, ImportFeaturesData ifd)
        {
            BFD bfd = _fdh.GetBFD(FTabs.Body.ToString(), configData);

            if (new LandevelTransValidationHelper().HeaderValidation(configData, configData._headerData) && bfd.dgBody._bodyDataSource.Count() > 0)
            {
                #region 1 - Body Rows Grouping and Assigning  
                string[] voucherCriteria = ifd.voucharCriteriaList.Select(x => x.ColumnName).ToArray();
                System.Data.DataTable uniqueDt = GetUniqueDt(bfd.dgBody.dt, voucherCriteria);

                List<FTransDynamicData> temBodyDataList = bfd.dgBody._bodyDataSource.Select(x => x)?.ToList();

                string voucherColsData = string.Empty;
                if (temBodyDataList != null && temBodyDataList.Count() > 0)
                {
                    // Walks the distinct table's rows directly instead of grouped keys, taking
                    // each criterion value from the cell's ToString.
                    for (int temp = 0; temp < uniqueDt.Rows.Count; temp++)
                    {
                        FTransDynamicData[] memberData = null;
                        for (int j = 0; j < voucherCriteria.Count(); j++)
                        {
                            string value = uniqueDt.Rows[temp][voucherCriteria[j]].ToString();
                            if (memberData != null)
                            {
                                if (memberData.Count() > 0)
                                {
                                    if (FDataTypeNames.Meant(memberData[0]._MyDict[voucherCriteria[j]].DataType) == FDataTypes.Date.ToString())
                                    {
                                        #region Date Convert with 
                                        DateTime dt = DateTime.Now;
                                        DateTime.TryParse(value, out dt);
                                        value = dt.ToString();
                                        #endregion
                                    }
                                }

                                // Same narrowing as in ImportSaveProcess, with Date key text
                                // normalized through DateTime.ToString before comparing.
                                memberData = memberData.Where(x => x.GetValueForImport(voucherCriteria[j]).ToString().Equals(value))?.ToArray();
                            }
                            else
                            {
                                if (temBodyDataList.Count > 0)
                                {
                                    if (FDataTypeNames.Meant(temBodyDataList[0]._MyDict[voucherCriteria[j]].DataType) == FDataTypes.Date.ToString())
                                    {
                                        #region Date Convert with 
                                        DateTime dt = DateTime.Now;
                                        DateTime.TryParse(value, out dt);
                                        value = dt.ToString();
                                        #endregion
                                    }
                                }

                                memberData = temBodyDataList.Where(x => x.GetValueForImport(voucherCriteria[j]).ToString().Equals(value))?.ToArray();
                            }
                        }

                        #region Assigning Body DataList 
                        if (memberData != null && memberData.Count() > 0)
                        {
                            bfd.dgBody._bodyDataSource = new System.Collections.ObjectModel.ObservableCollection<FTransDynamicData>(memberData);

                            ImportPropertiesData[] headerInBodyList = ifd.headerList.Where(x=>x.IsBody).ToArray();
                            if (headerInBodyList.Count() > 0)
                            {
                                for (int hi = 0; hi < headerInBodyList.Count(); hi++)
                                {
                                    string hType = string.Empty;
                                    // Header-in-body columns move from bodyColsList to
                                    // HeaderColsList on first sight, as in the other save path;
                                    // later vouchers pass an empty type but still take the header
                                    // value from their first row.
                                    var column = bfd.bodyColsList.Where(x => x.ColumnName.Equals(headerInBodyList[hi].ColumnName)).ToArray();
                                    if (column.Count() > 0)
                                    {
                                        hType = column[0].DataType;
                                        if (configData.HeaderColsList.Count() > 0)
                                        {
                                            configData.HeaderColsList.Add(column[0]);
                                        }
                                        if (bfd.bodyColsList.Count() > 0)
                                        {
                                            bfd.bodyColsList.Remove(column[0]);
                                        }
                                    }
                                    configData._headerData.AddMemberToDict(headerInBodyList[hi].ColumnName, hType, memberData[0].GetTValue(headerInBodyList[hi].ColumnName));

                                }
                            }

                            baseTrans.ImportCalculateSummaryValues(memberData.Select(x => x).ToList());

                            // Each save overwrites voucherColsData, so the caller sees only the
                            // latest voucher's result.
                            voucherColsData = baseTrans.SavingTransaction((int)VoucherMethod.Create);
                        }
                        #endregion
                    }
                }
                return voucherColsData;
                #endregion
            }
            return null;
        }

        /// <summary>
        /// Returns a new table with only the given columns and duplicate value combinations
        /// removed, through DataView.ToTable with distinct set; the default view's sort and row
        /// filter apply, and each name must be a column of dt.
        /// </summary>
        public System.Data.DataTable GetUniqueDt(System.Data.DataTable dt, string[] columns)
        {
            System.Data.DataTable resultDt = new System.Data.DataTable();
            resultDt = dt.DefaultView.ToTable(true, columns);
            return resultDt;
        }
    }
}
