/*
 * Defines a DevExpress pivot grid control and the objects that describe its fields.
 * FIReportGridControlViewModel turns report column definitions into FIPivotFieldColumn entries,
 * choosing for each a template kind, bound field path, number format and starting pivot area.
 * FieldTemplateSelector later uses that template kind to pick a DataTemplate from the
 * ReportGridStyles resource dictionary. The control's bar button handlers open a field list dialog
 * and show or hide the filter headers. DXReportButtonTemplateColumn is a grid column whose cells
 * are buttons that pass their clicks on to subscribers.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.PivotGrid;
using CalroVio.Enums;
using GarbeVik.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace GarbeVik.Helpers
{
    /// <summary>
    /// Interaction logic for DevExpPivotGridControl.xaml
    /// </summary>
    public partial class DevExpPivotGridControl : PivotGridControl
    {
        #region Construcor
        public DevExpPivotGridControl()
        {
            InitializeComponent();
            // Filter headers start hidden; the show and hide header panel buttons switch them.
            this.ShowFilterHeaders = false;
        }

        public FIReportGridControlViewModel _viewModel = null;
        #endregion

        #region Methods
        /// <summary>
        /// Opens the field list in a modal window that blocks until closed; Owner links the list to
        /// the element named pivotGrid.
        /// </summary>
        private void btnShowFieldsList_ItemClick(object sender, ItemClickEventArgs e)
        {
            PivotExcelFieldListControl pfListControl = new PivotExcelFieldListControl() { Owner = pivotGrid };
            FI_MessageLib.Default.CustomWindow window = new FI_MessageLib.Default.CustomWindow(pfListControl, "", "", "Fields List") { Height = 600, Width = 400 };
            window.ShowDialog();
        }

        private void btnShowHeaderPanel_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ShowFilterHeaders = true;
        }

        private void btnHideHeaderPanel_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.ShowFilterHeaders = false;
        }
        #endregion
    }
    /// <summary>
    /// Filled once in its constructor. Columns has a private setter, so any later change goes
    /// through the collection itself.
    /// </summary>
    public class FIReportGridControlViewModel
    {
        public DevExpPivotGridControl _ParentGC;

        #region ViewModels
        public System.Data.DataTable Source { get; set; }
        public ObservableCollection<FIPivotFieldColumn> Columns { get; private set; }
        public Dictionary<Guid, bool> SelectedValues { get; set; }
        #endregion

        public FIReportGridControlViewModel(List<GarbeVik.Models.LandevelReportColumnsData> colsList, Dictionary<string, object> bodyDict)
        {
            SelectedValues = new Dictionary<Guid, bool>();
            Columns = new ObservableCollection<FIPivotFieldColumn>();

            if (colsList != null && colsList.Count() > 0)
            {
                // OrderBy with ToList makes a new list, so only this local copy is sorted and the
                // caller's list keeps its order.
                colsList = colsList.OrderBy(x => x.Position).ToList();
                for (int colcnt = 0; colcnt < colsList.Count(); colcnt++)
                {
                    var pivotField = new FIPivotFieldColumn();
                    pivotField.FieldName = colsList[colcnt].ColumnName;
                    pivotField.Name = "pfc" + colsList[colcnt].ColumnName;
                    // Only an empty caption falls back to the column name; a null caption is not
                    // equal to string.Empty and is used as it is.
                    pivotField.Header = colsList[colcnt].Caption == string.Empty ? colsList[colcnt].ColumnName : colsList[colcnt].Caption;
                    // A width of 0 becomes 100; any other value, including a negative one, is used
                    // unchanged.
                    if (colsList[colcnt].Width == 0)
                    {
                        pivotField.Width = 100;
                    }
                    else
                    {
                        pivotField.Width = colsList[colcnt].Width;
                    }

                    // Chooses the template kind from the data type string. Combo and CustomCombo
                    // bind to the value's Id member and ComboString to its Name member through a
                    // dotted field path. Qty and Decimal share the Hour kind, and unmatched types,
                    // including Int, fall back to String.
                    if (colsList[colcnt].DataType.Equals(LandevelDataTypes.Combo.ToString()))
                    {
                        pivotField.Settings = FISettingsType.Combo;
                        pivotField.FieldName = colsList[colcnt].ColumnName + ".Id";
                    }
                    else if (colsList[colcnt].DataType.Equals(LandevelDataTypes.CustomCombo.ToString()))
                    {
                        pivotField.Settings = FISettingsType.CustomCombo;
                        pivotField.FieldName = colsList[colcnt].ColumnName + ".Id";
                    }
                    else if (colsList[colcnt].DataType.Equals(LandevelDataTypes.ComboString.ToString()))
                    {
                        pivotField.Settings = FISettingsType.String;
                        pivotField.FieldName = colsList[colcnt].ColumnName + ".Name";
                    }
                    else if (colsList[colcnt].DataType.Equals(LandevelDataTypes.CheckBox.ToString()))
                    {
                        pivotField.Settings = FISettingsType.CheckBox;
                    }
                    else if (colsList[colcnt].DataType.Equals(LandevelDataTypes.Qty.ToString()))
                    {
                        pivotField.Settings = FISettingsType.Hour;
                    }
                    else if (colsList[colcnt].DataType.Equals(LandevelDataTypes.Amount.ToString()))
                    {
                        pivotField.Settings = FISettingsType.Amount;
                    }
                    else if (colsList[colcnt].DataType.Equals(LandevelDataTypes.Rate.ToString()))
                    {
                        pivotField.Settings = FISettingsType.Rate;
                    }
                    else if (colsList[colcnt].DataType.Equals("Decimal"))
                    {
                        pivotField.Settings = FISettingsType.Hour;
                    }
                    else if (colsList[colcnt].DataType.Equals(LandevelDataTypes.Button.ToString()))
                    {
                        pivotField.Settings = FISettingsType.Button;
                    }
                    else if (colsList[colcnt].DataType.Equals(LandevelDataTypes.Date.ToString()))
                    {
                        pivotField.Settings = FISettingsType.Date;
                    }
                    else
                    {
                        pivotField.Settings = FISettingsType.String;
                    }
                    // Numeric types get an N format. Qty, Amount and Rate take their decimal
                    // places from the logged-in session settings, while Decimal and Int use N0,
                    // which shows no decimals. Example: with 2 amount places, Amount gets N2 and
                    // 1234.5 shows as 1,234.50 in an English culture.
                    if (colsList[colcnt].DataType.Equals(LandevelDataTypes.Amount.ToString()) || colsList[colcnt].DataType.Equals(LandevelDataTypes.Rate.ToString()) || colsList[colcnt].DataType.Equals(LandevelDataTypes.Qty.ToString()) || colsList[colcnt].DataType.Equals("Decimal") || colsList[colcnt].DataType.Equals("Int"))
                    {
                        if (colsList[colcnt].DataType == LandevelDataTypes.Qty.ToString())
                        {
                            pivotField.CellFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._qtyDecimalPlaces.ToString();
                        }
                        else if (colsList[colcnt].DataType == LandevelDataTypes.Amount.ToString())
                        {
                            pivotField.CellFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._amountDecimalPlaces.ToString();

                        }
                        else if (colsList[colcnt].DataType == LandevelDataTypes.Rate.ToString())
                        {
                            pivotField.CellFormat = "N" + CalroVio.Enums.LoginUserSessionForDataLib._rateDecimalPlaces.ToString();

                        }
                        else
                        {
                            pivotField.CellFormat = "N0";
                        }
                    }
                    // Maps PivotTypeCMD.Id to the area where the field starts: 0 is columns, 1 is
                    // rows, 3 is filter, and 2, 8, 9 or any other value is data.
                    if (colsList[colcnt].PivotTypeCMD.Id == 2 || colsList[colcnt].PivotTypeCMD.Id == 9 || colsList[colcnt].PivotTypeCMD.Id == 8)
                    {
                        pivotField.Area = FieldArea.DataArea;
                    }
                    else if (colsList[colcnt].PivotTypeCMD.Id == 0)
                    {
                        pivotField.Area = FieldArea.ColumnArea;
                    }
                    else if (colsList[colcnt].PivotTypeCMD.Id == 1)
                    {
                        pivotField.Area = FieldArea.RowArea;
                    }
                    else if (colsList[colcnt].PivotTypeCMD.Id == 3)
                    {
                        pivotField.Area = FieldArea.FilterArea;
                    }
                    else
                    {
                        pivotField.Area = FieldArea.DataArea;
                    }
                    // The raw Id and the whole definition are kept on the field alongside the
                    // chosen area.
                    pivotField.PivotType = Convert.ToInt32(colsList[colcnt].PivotTypeCMD.Id);
                    pivotField.Tag = colsList[colcnt];

                    Columns.Add(pivotField);
                }
            }
        }
    }

    /// <summary>
    /// A pivot field that carries a report column definition, starting with a new empty one.
    /// </summary>
    public class DXPivotGridField : PivotGridField
    {
        public LandevelReportColumnsData data;
        public DXPivotGridField()
        {
            data = new LandevelReportColumnsData();
        }
    }
    public class FieldTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FIPivotFieldColumn column = (FIPivotFieldColumn)item;
            // Builds a new ResourceDictionary from the pack URI on every call, then looks up the
            // key formed by the Settings name plus ColumnTemplate; for example, Amount gives
            // AmountColumnTemplate. The item must be an FIPivotFieldColumn or the cast throws, and
            // a missing key gives null.
            ResourceDictionary resourceDictionary = new ResourceDictionary()
            {
                Source = new Uri("pack://application:,,,/GarbeVik;component/Resources/ReportGridStyles.xaml", UriKind.RelativeOrAbsolute)
            };

            return ((DataTemplate)resourceDictionary[column.Settings.ToString() + "ColumnTemplate"]);

        }
    }
    /// <summary>
    /// Plain description of one pivot field, filled in by FIReportGridControlViewModel.
    /// </summary>
    public class FIPivotFieldColumn
    {
        public string FieldName { get; set; }
        public string Name { get; set; }
        public FISettingsType Settings { get; set; }
        public string Header { get; set; }
        public bool ReadOnly { get; set; }
        public double Width { get; set; }
        public object Tag { get; set; }
        public DevExpress.Xpf.PivotGrid.FieldArea Area { get; set; }
        public int PivotType { get; set; }
        public string CellFormat { get; set; }
    }

    /// <summary>
    /// Grid column whose cell template is an FIDevExpGridButton built in code. The header uses the
    /// same caption fallback as the pivot fields, but a width of 0 or less leaves the column at its
    /// default width.
    /// </summary>
    public class DXReportButtonTemplateColumn : GridColumn
    {
        public delegate void ButtonClickEvent(object sender, RoutedEventArgs e);
        private GarbeVik.Models.IReportBtnClick _ireportBtnClick;
        public event ButtonClickEvent buttonClickEvent;
        public DXReportButtonTemplateColumn(LandevelReportColumnsData data, GarbeVik.Models.IReportBtnClick ireportBtnClick)
        {

            _ireportBtnClick = ireportBtnClick;
            this.Header = data.Caption == string.Empty ? data.ColumnName : data.Caption;

            if (data.Width > 0)
            {
                this.Width = data.Width;
            }

            var f = GetFrameWorkFactory();
            // Each generated button gets a two-element array in Tag, holding the column definition
            // and the click handler object, and the column name as its Name.
            f.SetValue(FrameworkElement.TagProperty, new object[] { data, ireportBtnClick });
            f.SetValue(FrameworkElement.NameProperty, data.ColumnName);
            // The Click handler is attached through the factory, so every button created from the
            // template raises btn_Click.
            f.AddHandler(Button.ClickEvent, new RoutedEventHandler(btn_Click));

            var template = new DataTemplate();
            template.VisualTree = f;
            this.CellTemplate = template;
        }
        /// <summary>
        /// Forwards the click only when it came from an FIDevExpGridButton and there is a
        /// subscriber; _ireportBtnClick is not called here.
        /// </summary>
        private void btn_Click(object sender, RoutedEventArgs e)
        {
            if (sender != null && sender is FIDevExpGridButton)
            {
                if (buttonClickEvent != null)
                {
                    buttonClickEvent(sender, e);
                }
            }
        }
        private FrameworkElementFactory GetFrameWorkFactory()
        {
            return new FrameworkElementFactory(typeof(FIDevExpGridButton));
        }
    }
}
