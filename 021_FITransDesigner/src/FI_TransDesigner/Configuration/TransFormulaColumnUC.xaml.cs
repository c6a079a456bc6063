/*
 * Edits a list of formula column definitions, each with a column name, formula, data type and
 * address. A header form bound to _headerData collects one definition, and the add button copies
 * it into _bodyDataSource, which feeds a grid built in code from four report columns plus a delete
 * button column. Existing definitions are read from the JSON token when the control loads, not in
 * the constructor. The control is wrapped in a CustomWindow with OK and Cancel texts, exposed
 * through the public win field.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using GarbeVik.Configuration;
using GarbeVik.Helpers;
using GarbeVik.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ReportCols = GarbeVik.Configuration.FormulaColumnUC.ReportCols;

namespace FI_TransDesigner.Configuration
{
    public partial class TransFormulaColumnUC : UserControl
    {
        #region Global & Constructor
        /// <summary>
        /// Rows shown in the formula grid; public, so the entered definitions can be read from it.
        /// </summary>
        public ObservableCollection<FormulaColumnData> _bodyDataSource;
        /// <summary>
        /// Backs the header input form; its values are copied into a new row on add, so later edits
        /// to the form never change rows already added.
        /// </summary>
        private FormulaColumnData _headerData;
        private MSGHelper _msgh;
        /// <summary>
        /// Expected to hold JSON objects with ColumnName, DataType, Address and Formula properties;
        /// null leaves the grid empty.
        /// </summary>
        private JToken _formuladataXele;
        ReportDevExpGridControl formulagridcontrol;
        public CustomWindow win;

        public TransFormulaColumnUC(JToken formuladataXele)
        {
            InitializeComponent();
            _formuladataXele = formuladataXele;
            _headerData = new FormulaColumnData();
            wpHeader.DataContext = _headerData;
            _bodyDataSource = new ObservableCollection<FormulaColumnData>();
            comboDataType.ItemsSource = GetDataTypesList();
            comboAddress.ItemsSource = GetAddressList();
            // Needs _bodyDataSource created first, since the grid is bound to it while being
            // built.
            FormulaColumnGridControl();

            // Wraps this control in a CustomWindow given OK, Cancel and Formula texts, then sizes
            // it 880 by 560.
            win = new CustomWindow(this, "OK", "Cancel", "Formula", false);
            win.Width = 880;
            win.Height = 560;
            this.Loaded += FormulaColumnUC_Loaded;
            // The three test formula labels follow the session's application font size.
            lblTestFormula1.FontSize = LoginUserSessionForDataLib._appFontSize;
            lblTestFormula2.FontSize = LoginUserSessionForDataLib._appFontSize;
            lblTestFormula3.FontSize = LoginUserSessionForDataLib._appFontSize;    
        }
        #endregion Global & Constructor

        #region Get-Combox-List
        private List<string> GetDataTypesList()
        {
            List<string> _dataTypeList = new List<string>();
            _dataTypeList.Add("Int");
            _dataTypeList.Add("Amount");
            _dataTypeList.Add("Qty");
            _dataTypeList.Add("Rate");
            _dataTypeList.Add("String");
            return _dataTypeList;
        }
        /// <summary>
        /// Twelve fixed addresses, H1 to H6 then B1 to B6; B1 is also the default used when loaded
        /// data has no address.
        /// </summary>
        private List<string> GetAddressList()
        {
            List<string> _addressList = new List<string>();
            _addressList.Add("H1");
            _addressList.Add("H2");
            _addressList.Add("H3");
            _addressList.Add("H4");
            _addressList.Add("H5");
            _addressList.Add("H6");
            _addressList.Add("B1");
            _addressList.Add("B2");
            _addressList.Add("B3");
            _addressList.Add("B4");
            _addressList.Add("B5");
            _addressList.Add("B6");
            return _addressList;
        }
        #endregion Get-Combox-List

        #region Assign-Value-To-GridControl
        /// <summary>
        /// Fills the grid from the JSON token once the control has loaded.
        /// </summary>
        private void FormulaColumnUC_Loaded(object sender, RoutedEventArgs e)
        {
            AssignValuesToBodyDataSource(_formuladataXele);
        }

        private void AssignValuesToBodyDataSource(JToken formulaDataXEle)
        {
            if (formulaDataXEle != null)
            {
                // Each child is cast to JObject, so the token must hold objects only; a missing
                // ColumnName, DataType or Formula property reads as null.
                foreach (JObject att in formulaDataXEle.Children())
                {
                    FormulaColumnData _d = new FormulaColumnData();
                    _d.ColumnName = (string)att["ColumnName"];
                    _d.DataType = (string)att["DataType"];
                    // Address falls back to B1 when the property is missing, null or an empty
                    // string, so every loaded row has an address.
                    if (att["Address"] != null)
                    {
                        _d.Address = (string)att["Address"];
                        if (string.IsNullOrEmpty(_d.Address))
                            _d.Address = "B1";
                    }
                    else
                    {
                        _d.Address = "B1";
                    }
                    _d.Formula = (string)att["Formula"];
                    _bodyDataSource.Add(_d);
                }
                formulagridcontrol.ItemsSource = _bodyDataSource;
            }
        }
        #endregion Assign-Value-To-GridControl

        #region GridControl
        private void FormulaColumnGridControl()
        {
            // The four data columns come first, then a 30-wide Del column whose VisibleIndex 0
            // shows it leftmost.
            List<LandevelReportColumnsData> _lst = GetReportColumnsList();
            formulagridcontrol = new ReportDesignerHelper().GetReportDevExpGridControlByColumns(_lst);

            GridColumn _gc = new GridColumn();
            _gc.Header = "Del";
            _gc.VisibleIndex = 0;
            DevExpress.Xpf.Editors.Settings.ButtonEditSettings _txt = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings();
            // The default button of each Del cell deletes the row it sits in.
            _txt.DefaultButtonClick += Txtedit_ColColorDefaultButtonClick;
            _txt.ShowText = true;

            _gc.EditSettings = _txt;
            _gc.Width = 30;
            formulagridcontrol.Columns.Add(_gc);

            formulagridcontrol.HorizontalAlignment = HorizontalAlignment.Stretch;
            formulagridcontrol.VerticalAlignment = VerticalAlignment.Stretch;
            formulagridcontrol._viewModel.Tag = formulagridcontrol;
            formulagridcontrol.ItemsSource = _bodyDataSource;
            // Adds the built grid to the columncolorgrid panel, stretched to fill it.
            columncolorgrid.Children.Add(formulagridcontrol);
        }

        private void Txtedit_ColColorDefaultButtonClick(object sender, RoutedEventArgs e)
        {
            // Finds the clicked row through the cell's EditGridCellData and removes it; a click
            // whose sender, data context or row doesn't match these types does nothing.
            DevExpress.Xpf.Editors.ButtonEdit txtedit = sender as DevExpress.Xpf.Editors.ButtonEdit;
            if (txtedit != null && txtedit.DataContext != null && txtedit.DataContext is EditGridCellData)
            {
                EditGridCellData _cell = txtedit.DataContext as EditGridCellData;
                if (_cell != null && _cell.RowData != null && _cell.RowData.Row != null)
                {
                    FormulaColumnData _d = _cell.RowData.Row as FormulaColumnData;
                    if (_d != null)
                    {

                        _bodyDataSource.Remove(_d);
                        formulagridcontrol.ItemsSource = _bodyDataSource;
                    }

                }

            }
        }

        #endregion GridControl

        #region GridColums

        /// <summary>
        /// Position takes the list's count before each add, so the columns get 0, 1, 2 and 3 in the
        /// order ColumnName, Formula, DataType, Address.
        /// </summary>
        private List<LandevelReportColumnsData> GetReportColumnsList()
        {
            List<LandevelReportColumnsData> _lst = new List<LandevelReportColumnsData>();
            _lst.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.ColumnName.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Column Name",
                Position = _lst.Count,
                Width = 100
            });
            _lst.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.Formula.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Formula",
                ReadOnly = false,
                Position = _lst.Count,
                Width = 150
            });
            _lst.Add(new LandevelReportColumnsData
            {
                ColumnName = ReportCols.DataType.ToString(),
                DataType = FDataTypes.String.ToString(),
                Caption = "Data Type",
                Position = _lst.Count,
                Width = 100
            });
            _lst.Add(new LandevelReportColumnsData
            {
                ColumnName = "Address",
                DataType = FDataTypes.String.ToString(),
                Caption = "Address",
                ReadOnly = false,
                Position = _lst.Count,
                Width = 100
            });
            return _lst;
        }

        #endregion GridColums

        #region Button
        private void btnAdd_Click(object sender, RoutedEventArgs e)
        {
            // Requires column name, then data type, then address; the first missing one shows a
            // hint, and the first two also move focus to their input. Formula is copied as is and
            // may be empty.
            if (!string.IsNullOrEmpty(_headerData.ColumnName))
            {
                if (!string.IsNullOrEmpty(_headerData.DataType))
                {
                    if (!string.IsNullOrEmpty(_headerData.Address))
                    {
                        // Copies the header values into a new row so that ClearProcess can reset
                        // the form without touching the added row.
                        FormulaColumnData _d = new FormulaColumnData();
                        _d.ColumnName = _headerData.ColumnName;
                        _d.Address = _headerData.Address;
                        _d.Formula = _headerData.Formula;
                        _d.DataType = _headerData.DataType;

                        _bodyDataSource.Add(_d);
                        ClearProcess();
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Hint, "Please Select Address.");
                    }
                }
                else
                {
                    _msgh.MessageBox(MessageType.Hint, "Please enter Data Type.");
                    comboDataType.Focus();
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Hint, "Please enter Column Name.");
                txtColumnName.Focus();
            }
        }

        /// <summary>
        /// Column name and formula go back to empty strings, address and data type to null; the add
        /// handler's checks treat both as missing.
        /// </summary>
        private void ClearProcess()
        {
            _headerData.ColumnName = string.Empty;
            _headerData.Formula = string.Empty;
            _headerData.Address = null;
            _headerData.DataType = null;
        }

        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            ClearProcess();
        }

        /// <summary>
        /// Rejects any typed text holding a character that isn't a letter or digit, so "a1" passes
        /// and "a-1" is blocked.
        /// </summary>
        private void txtColumnName_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AllAreValidLettersNumericValues(e.Text);
        }

        /// <summary>
        /// Returns true for an empty string, since the loop finds nothing to reject.
        /// </summary>
        private bool AllAreValidLettersNumericValues(string text)
        {
            foreach (var c in text)
            {
                if (!(Char.IsLetterOrDigit(c)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Space is blocked at key-down as well, so column names can't contain spaces.
        /// </summary>
        private void txtColumnName_PreviewKeyDown(object sender, KeyEventArgs e)
        {            
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }

        #endregion Button
    }
}
