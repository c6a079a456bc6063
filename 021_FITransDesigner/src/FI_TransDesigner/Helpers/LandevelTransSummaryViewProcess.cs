/*
 * Builds a read-only summary grid from the body rows of one section of a transaction configuration
 * and can show it in a popup window. The constructor stores its inputs and calls ShowPopupWindow,
 * which first builds the grid's column design with GetButtonActionDesign and then fills it with
 * AssgnDataToBodyBasedOnKeysValues. The rows are grouped by the semicolon-separated Keys columns,
 * giving one summary row per distinct key combination. Each Values column is either summed or
 * turned into a text list. The finished design is stored in the base header under the main column
 * name whether or not the dialog is shown.
 */
using CalroVio.Enums;
using CalveRel;
using Constants = CalveRel.Constants;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    public class LandevelTransSummaryViewProcess : IDisposable
    {
        /// <summary>
        /// The source transaction configuration; the rows to summarise are read from its section
        /// named by _summaryData.Address.
        /// </summary>
        TransData.FTransFeaturesData _baseconfigData = default;
        /// <summary>
        /// The summary definition: the source section Address, the semicolon-separated Keys and
        /// Values column names, and the window's button caption.
        /// </summary>
        Configuration.KeyValuesColumnsData _summaryData = null;
        FIDevExpHelper _dexph = default;
        /// <summary>
        /// The summary grid configuration built by GetButtonActionDesign and filled with the
        /// grouped rows.
        /// </summary>
        TransData.FTransFeaturesData btnconfigData = default;
        FI_MessageLib.Default.CustomWindow win = null;

        /// <summary>
        /// Used both as the header key that receives the summary design and as the tab name of
        /// every section it creates.
        /// </summary>
        string _mainColName = null;
        /// <summary>
        /// When false the summary is still built and stored in the header, but no dialog opens.
        /// </summary>
        private bool _showWin = false;

        public void Dispose()
        {

        }

        public LandevelTransSummaryViewProcess(TransData.FTransFeaturesData baseTrans, Configuration.KeyValuesColumnsData summaryData, string colName, bool showWin)
        {
            _baseconfigData = baseTrans;
            _summaryData = summaryData;
            _mainColName = colName;
            _showWin = showWin;
            // All work happens during construction, so the fields above must be set before this
            // call.
            ShowPopupWindow();
        }

        void ShowPopupWindow()
        {
            var buttuconuc = new LandevelButtonActionDesignUC();
            // This must run before AssgnDataToBodyBasedOnKeysValues, which reads the section
            // layout from btnconfigData.
            btnconfigData = GetButtonActionDesign(buttuconuc);
            buttuconuc.GetPopupDesignProcess(btnconfigData);
            AssgnDataToBodyBasedOnKeysValues();


            win = new FI_MessageLib.Default.CustomWindow(buttuconuc, "", "Close", _summaryData.ButtonName, false);
            win.MaxWidth = 1000;
            win.Height = 400;

            // The OK handler marks the window as confirmed before closing it.
            win._ButtonOkClickEvent += btnOk_Click;
            // This runs before the optional dialog, so the header holds the summary design even
            // when _showWin is false.
            _baseconfigData._headerData.AssignKeyValue(_mainColName, btnconfigData);
            if (_showWin)
            {
                // ShowDialog blocks until the window closes.
                win.ShowDialog();
            }

        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            win.OKClicked = true;
            win.Close();
        }

        void AssgnDataToBodyBasedOnKeysValues()
        {
            TransData.GetValuesOfDict _gvd = new TransData.GetValuesOfDict();
            TellaDex.Helpers.PrepareQueryHelper _qh = new TellaDex.Helpers.PrepareQueryHelper();
            // data is the summary section that receives the new rows, and data2 is the source
            // section whose rows and columns are read.
            var data = _dexph.GetBFD(FTabs.frmForm.ToString(), btnconfigData);

            var data2 = _dexph.GetBFD(_summaryData.Address, _baseconfigData);

            ObservableCollection<TransData.FTransDynamicData> bodyData = _dexph.GetBodyDataSource(data2);

            if (bodyData != null && bodyData.Count > 0)
            {
                // Split on ';' always returns at least one entry, so an empty Keys string gives
                // one empty name that matches no column and is skipped below.
                string[] keysArray = _summaryData.Keys.Split(';');
                string[] valuesArray = _summaryData.Values.Split(';');
                List<TransData.FTransDynamicData> ftransList = new List<TransData.FTransDynamicData>();
                // The group key joins each key column's value with commas, and one representative
                // row, the first in bodyData order, is kept per group. For example, with Keys
                // "A;B" the rows (A=1,B=x), (A=1,B=x) and (A=2,B=y) give the keys "1,x" and "2,y",
                // so two summary rows result.
                List<TransData.FTransDynamicData> distinctValues = bodyData.GroupBy(pl => string.Join(",", keysArray.Select(key => _gvd.GetValueForImport(key, pl._MyDict)))).Select(g => g.First()).ToList();

                if (distinctValues != null)
                {
                    ftransList = distinctValues.ToList();
                    if (ftransList.Count > 0)
                    {
                        for (int i = 0; i < ftransList.Count; i++)
                        {
                            // Each summary row starts from the default dictionary of the summary
                            // section's columns, so columns not set below keep their defaults.
                            TransData.FTransDynamicData newData = new TransData.FTransDynamicData(new FV2DesignerHelper().GetDefaultDictionary(_dexph.GetBodyDict(data)));

                            List<TransData.FTransDynamicData> data4 = new List<TransData.FTransDynamicData>();
                            for (int j = 0; j < keysArray.Count(); j++)
                            {
                                // The first key filters the whole body and each later key narrows
                                // the previous result. data4 ends as every source row matching the
                                // representative's full key tuple. In the example above, the "1,x"
                                // group keeps both of its rows.
                                if (data4.Count == 0)
                                    data4 = bodyData.Where(x => _gvd.GetValueForImport(keysArray[j], x._MyDict).Equals(_gvd.GetValueForImport(keysArray[j], ftransList[i]._MyDict))).ToList();
                                else
                                    data4 = data4.Where(x => _gvd.GetValueForImport(keysArray[j], x._MyDict).Equals(_gvd.GetValueForImport(keysArray[j], ftransList[i]._MyDict))).ToList();
                                // Keys with no matching source column are skipped, so they get no
                                // value here.
                                var data3 = data2.bodyColsList.Where(x => x.ColumnName.Equals(keysArray[j])).FirstOrDefault();
                                if (data3 != null)
                                {
                                    if (data3.DataType == FDataTypes.MemberViewer.ToString() || data3.DataType == FDataTypes.SupplierViewer.ToString() || data3.DataType == FDataTypes.AreaViewer.ToString() || data3.DataType == FDataTypes.LedgersViewer.ToString())
                                    {
                                        // All rows in data4 share this key value, so it is read
                                        // from the first one.
                                        decimal value = data4[0].GetDecimalTValue(keysArray[j]);
                                        newData.AssignKeyValue(keysArray[j], value);
                                    }
                                    else if (data3.DataType == FDataTypes.CurrencyTypeViewer.ToString() || data3.DataType == FDataTypes.GodownViewer.ToString() || data3.DataType == FDataTypes.PaymentTermViewer.ToString() || data3.DataType == FDataTypes.ComboBoxTransports.ToString() || data3.DataType == FDataTypes.ComboBoxHierarchyValues.ToString())
                                    {
                                        // Lookup-type keys are stored as the entry's Name, which
                                        // is why GetButtonActionDesign declares these columns as
                                        // String.
                                        var value = data4[0].GetCMDTValue(keysArray[j]).Name;
                                        newData.AssignKeyValue(keysArray[j], value);
                                    }
                                    else if (FDataTypeNames.Meant(data3.DataType) == FDataTypes.String.ToString())
                                    {
                                        string value = data4[0].GetStringTValue(keysArray[j]);
                                        newData.AssignKeyValue(keysArray[j], value);
                                    }
                                    else if (data3.DataType == FDataTypes.DateTime.ToString())
                                    {
                                        var value = data4[0].GetDateTimeTValue(keysArray[j]);
                                        newData.AssignKeyValue(keysArray[j], value);
                                    }
                                }


                            }

                            // Runs after the key loop, so it aggregates over the fully narrowed
                            // data4.
                            for (int j = 0; j < valuesArray.Count(); j++)
                            {
                                var data3 = data2.bodyColsList.Where(x => x.ColumnName.Equals(valuesArray[j])).FirstOrDefault();
                                if (data3 != null)
                                {
                                    if (data3.DataType == FDataTypes.MemberViewer.ToString() || data3.DataType == FDataTypes.MemberViewer.ToString() || data3.DataType == FDataTypes.AreaViewer.ToString() || data3.DataType == FDataTypes.LedgersViewer.ToString())
                                    {
                                        // Numeric viewer columns are summed over the group. For
                                        // the "1,x" group with values 5 and 3, the summary row
                                        // gets 8.
                                        decimal value = data4.Sum(x => x.GetDecimalTValue(valuesArray[j]));
                                        newData.AssignKeyValue(valuesArray[j], value);
                                    }
                                    else if (data3.DataType == FDataTypes.CurrencyTypeViewer.ToString() || data3.DataType == FDataTypes.GodownViewer.ToString() || data3.DataType == FDataTypes.PaymentTermViewer.ToString() || data3.DataType == FDataTypes.ComboBoxTransports.ToString() || data3.DataType == FDataTypes.ComboBoxHierarchyValues.ToString())
                                    {
                                        // The per-row names are collected into a list, and the
                                        // string PrepareQueryHelper.list returns for it is stored.
                                        string value = _qh.list(data4.Select(x => x.GetCMDTValue(valuesArray[j]).Name).ToList());
                                        newData.AssignKeyValue(valuesArray[j], value);
                                    }
                                    else if (FDataTypeNames.Meant(data3.DataType) == FDataTypes.String.ToString())
                                    {
                                        // String columns are also stored as the list string built
                                        // from every row's value, not as a single value.
                                        string value = _qh.list(data4.Select(x => x.GetStringTValue(valuesArray[j])).ToList());
                                        newData.AssignKeyValue(valuesArray[j], value);
                                    }
                                    else if (data3.DataType == FDataTypes.DateTime.ToString())
                                    {
                                        // Date values are gathered per row and stored as text from
                                        // the same list helper.
                                        string value = _qh.list(data4.Select(x => x.GetDateTimeTValue(valuesArray[j])).ToList());
                                        newData.AssignKeyValue(valuesArray[j], value);
                                    }
                                }

                            }
                            // Adds the finished row to the summary section, once for each distinct
                            // key combination.
                            _dexph.AddItemsToSource(data, newData);
                        }
                    }
                }

            }
        }

        private List<Constants.TransColumnPropertiesData> SomeOperationFunction(List<Constants.TransColumnPropertiesData> target)
        {
            List<Constants.TransColumnPropertiesData> tempTarget = new List<Constants.TransColumnPropertiesData>(target);
            tempTarget[0].DataType = FDataTypes.String.ToString();
            return tempTarget;
        }



        /// <summary>
        /// To Get Config Data
        /// </summary>
        /// <param name="icontextMenu"></param>
        /// <returns></returns>
        public TransData.FTransFeaturesData GetButtonActionDesign(Rules.IFContextMenu icontextMenu)
        {
            // Builds the summary grid's layout from the source section's column definitions; the
            // rows are added separately by AssgnDataToBodyBasedOnKeysValues.
            var _confData = new TransData.FTransFeaturesData(0);

            // Column properties are copied from this source section's column list.
            List<Constants.TransColumnPropertiesData> bodyColsList = _dexph.GetBFD(_summaryData.Address, _baseconfigData).bodyColsList;

            //For Keys
            string[] keysArray = _summaryData.Keys.Split(';');
            string[] valuesArray = _summaryData.Values.Split(';');
            List<Constants.TransColumnPropertiesData> columnprops = new List<Constants.TransColumnPropertiesData>();
            // Key columns come first in the layout, in the order given in Keys; names without a
            // source column are silently dropped.
            foreach (var item in keysArray)
            {
                var tbody = bodyColsList.Where(x => x.ColumnName.Equals(item)).ToList();
                if (tbody != null && tbody.Count > 0)
                {
                    var temp = new Constants.TransColumnPropertiesData();
                    temp.ColumnName = tbody[0].ColumnName;
                    temp.DataType = tbody[0].DataType;
                    temp.Caption = tbody[0].Caption;
                    temp.Width = tbody[0].Width;
                    // Every summary column is read-only because its contents are derived from the
                    // source rows.
                    temp.IsReadOnly = true;
                    temp.Address = tbody[0].Address;
                    temp.Position = tbody[0].Position;
                    // These types are declared as String because the summary rows store text for
                    // them: the entry Name for lookup keys and a list string for aggregated
                    // values.
                    if (tbody[0].DataType == FDataTypes.ComboBoxTransports.ToString()
                        || tbody[0].DataType == FDataTypes.ComboBoxHierarchyValues.ToString() ||
                        tbody[0].DataType == FDataTypes.CurrencyTypeViewer.ToString() || tbody[0].DataType == FDataTypes.GodownViewer.ToString()
                        || tbody[0].DataType == FDataTypes.PaymentTermViewer.ToString() || tbody[0].DataType == FDataTypes.DateTime.ToString()
                        )
                    {
                        temp.DataType = FDataTypes.String.ToString();
                    }
                    columnprops.Add(temp );
                }
            }

            // Value columns follow the key columns and use the same copy-and-retype rules.
            foreach (var item in valuesArray)
            {
                var tbody = bodyColsList.Where(x => x.ColumnName.Equals(item)).ToList();
                if (tbody != null && tbody.Count > 0)
                {
                    var temp = new Constants.TransColumnPropertiesData();
                    temp.ColumnName = tbody[0].ColumnName;
                    temp.DataType = tbody[0].DataType;
                    temp.Caption = tbody[0].Caption;
                    temp.Width = tbody[0].Width;
                    temp.Address = tbody[0].Address;
                    temp.Position = tbody[0].Position;
                    temp.IsReadOnly = true;
                    if (tbody[0].DataType == FDataTypes.ComboBoxTransports.ToString()
                        || tbody[0].DataType == FDataTypes.ComboBoxHierarchyValues.ToString() ||
                        tbody[0].DataType == FDataTypes.CurrencyTypeViewer.ToString() ||
                        tbody[0].DataType == FDataTypes.GodownViewer.ToString() || tbody[0].DataType == FDataTypes.PaymentTermViewer.ToString() || 
                        tbody[0].DataType == FDataTypes.DateTime.ToString()
                        )
                    {
                        temp.DataType = FDataTypes.String.ToString();
                    }
                    columnprops.Add(temp);
                }
            }

            // One section is created for each distinct source Address among the chosen columns,
            // and all of them share _mainColName as their tab name.
            foreach (var bodyTabName in columnprops.Select(x=>x.Address).Distinct().ToList())
            {
                TransData.BFD bodyTabData = new TransData.BFD(1);
                // Enables a footer on each summary section.
                bodyTabData.RequiredFooter = 1;
                bodyTabData.address = bodyTabName;
                bodyTabData.TabName = _mainColName;
                bodyTabData.SetDonotShowFilterRow(1);
                // Each section receives only the columns whose Address matches it, keeping the
                // order keys first, then values.
                bodyTabData.bodyColsList = columnprops.Where(x => x.Address.Equals(bodyTabName)).ToList();
                _confData.BfdList.Add(bodyTabData);
            }
            return _confData;
        }
    }
}
