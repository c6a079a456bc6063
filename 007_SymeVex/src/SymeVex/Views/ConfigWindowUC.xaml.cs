/*
 * A WPF user control that shows the labelled input fields of a CompanyInfo view as numbered grid
 * rows, so their captions and flags can be edited and saved as XML through a database call. Both
 * FillingHeaderFields overloads build a new CompanyInfo, walk the StackPanels in its wpCompanyInfo
 * WrapPanel, and add one row for each panel that holds a label and a control. The overload that
 * takes XML elements also copies saved Caption and IsHidden values onto matching rows. Rows live
 * in the shared _dataSource collection that the grid is bound to. SaveProcess serialises that
 * collection through GetXElementForScreenConfigurationDataNew.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using RalsaZa.ToolModels;
using FI_MessageLib.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using System.Collections.ObjectModel;

namespace SymeVex.Views
{
    /// <summary>
    /// Interaction logic for ConfigWindowUC.xaml
    /// </summary>
    public partial class ConfigWindowUC : UserControl
    {

        TransactionConfigurationBodyData _data = new TransactionConfigurationBodyData();
        TransactionConfigurationHeaderData hData = new TransactionConfigurationHeaderData();
        public FI_MessageLib.Default.CustomWindow cwin = null;
        MSGHelper msh = new MSGHelper();
        /// <summary>
        /// The single collection behind the grid; the fill methods add to it and the save reads it,
        /// and it is never replaced, so the grid binding set in the constructor stays valid.
        /// </summary>
        ObservableCollection<TransactionConfigurationBodyData> _dataSource = new ObservableCollection<TransactionConfigurationBodyData>();

        DataConnHelper dch = new DataConnHelper();
        public ConfigWindowUC()
        {
            InitializeComponent();
            // The control is hosted in a CustomWindow built with the texts "Save", "Cancel" and
            // "Configuration" at 500 by 550.
            cwin = new FI_MessageLib.Default.CustomWindow(this, "Save", "Cancel","Configuration") { Width = 500, Height = 550 };
            // Bound before any rows exist; later additions reach the grid through the
            // ObservableCollection's change notifications.
            dgBody.ItemsSource = _dataSource;
            dgBody.LoadingRow += new EventHandler<DataGridRowEventArgs>(dgBody_LoadingRow);
        }

        void dgBody_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // Row headers are 1-based, so the row at index 0 shows "1".
            e.Row.Header = (e.Row.GetIndex() + 1).ToString();
        }
        /// <summary>
        /// Unlike the parameterless overload, this one does not clear _dataSource first, so each
        /// call appends another full set of rows.
        /// </summary>
        public void FillingHeaderFields(List<XElement> columnsXEleList)
        {
            // A CompanyInfo is constructed here so its field layout can be read; FindName looks up
            // the panel by its XAML name and yields null if none exists, in which case nothing is
            // added.
            CompanyInfo cu = new CompanyInfo(true);
            var _cp = cu.FindName("wpCompanyInfo") as WrapPanel;
            if (_cp != null)
            {
                var _spList = _cp.Children.OfType<StackPanel>().ToList();
                foreach (StackPanel _sp in _spList)
                {
                    TransactionConfigurationBodyData _data = new TransactionConfigurationBodyData();
                    // Panels with fewer than two children are skipped; child 0 is taken as the
                    // label and child 1 as the input control.
                    if (_sp.Children.Count > 1)
                    {
                        var lbl = _sp.Children[0] as TextBlock;
                        var _ctrl = _sp.Children[1];
                        _data.ColumnName = lbl.Text;
                        if (lbl != null && _ctrl != null)
                        {
                            if (_ctrl is ComboBox)
                            {
                                var cb = _ctrl as ComboBox;
                                string _colType = string.Empty;
                                // The column type is the path of the control's main binding, so a
                                // SelectedItem bound with Path=Code gives "Code"; without a
                                // binding it stays empty.
                                var _bExpression = cb.GetBindingExpression(ComboBox.SelectedItemProperty);
                                if (_bExpression != null)
                                {
                                    _colType = _bExpression.ParentBinding.Path.Path;
                                }
                                _data.ColumnType = _colType;
                            }
                            else if (_ctrl is TextBox)
                            {
                                var cb = _ctrl as TextBox;
                                // For a disabled TextBox the ColumnType is left unset, but the row
                                // is still added below.
                                if (cb.IsEnabled)
                                {
                                    string _colType = string.Empty;
                                    var _bExpression = cb.GetBindingExpression(TextBox.TextProperty);
                                    if (_bExpression != null)
                                    {
                                        _colType = _bExpression.ParentBinding.Path.Path;
                                    }
                                    _data.ColumnType = _colType;
                                }
                            }
                            else if (_ctrl is DatePicker)
                            {
                                var cb = _ctrl as DatePicker;
                                if (cb != null)
                                {
                                    string _colType = string.Empty;
                                    var _bExpression = cb.GetBindingExpression(DatePicker.SelectedDateProperty);
                                    if (_bExpression != null)
                                    {
                                        _colType = _bExpression.ParentBinding.Path.Path;
                                    }
                                    _data.ColumnType = _colType;
                                }
                            }
                            // Saved entries are matched by a ColumnName attribute equal to the
                            // label text, and the first match is used; an element lacking a
                            // ColumnName attribute makes .Value throw a NullReferenceException.
                            var _result = columnsXEleList.Where(x => x.Attribute("ColumnName").Value.Equals(lbl.Text)).ToList();
                            if (_result != null && _result.Count >0)
                            {
                                _data.Caption = _result[0].Attribute("Caption").Value;
                                // IsHidden is stored as integer text: "1" becomes 1 and then true,
                                // "0" becomes false, and non-numeric text throws a
                                // FormatException.
                                _data.IsHidden = Convert.ToBoolean(Convert.ToInt32(_result[0].Attribute("IsHidden").Value));
                            }
                        }
                        // The row is added even when no saved entry matched, keeping the default
                        // Caption and IsHidden values.
                        _dataSource.Add(_data);
                    }
                }
            }
        }

        /// <summary>
        /// Restore-default variant: it clears the grid first and rebuilds rows with only names and
        /// types, with no saved captions or hidden flags.
        /// </summary>
        public void FillingHeaderFields()
        {
            _dataSource.Clear();
            CompanyInfo cu = new CompanyInfo(true);
            var _cp = cu.FindName("wpCompanyInfo") as WrapPanel;
            if (_cp != null)
            {
                var _spList = _cp.Children.OfType<StackPanel>().ToList();
                foreach (StackPanel _sp in _spList)
                {
                    TransactionConfigurationBodyData _data = new TransactionConfigurationBodyData();
                    if (_sp.Children.Count > 1)
                    {
                        var lbl = _sp.Children[0] as TextBlock;
                        var _ctrl = _sp.Children[1];
                        _data.ColumnName = lbl.Text;
                        if (lbl != null && _ctrl != null)
                        {
                            if (_ctrl is ComboBox)
                            {
                                var cb = _ctrl as ComboBox;
                                string _colType = string.Empty;
                                var _bExpression = cb.GetBindingExpression(ComboBox.SelectedItemProperty);
                                if (_bExpression != null)
                                {
                                    _colType = _bExpression.ParentBinding.Path.Path;
                                }
                                _data.ColumnType = _colType;
                            }
                            else if (_ctrl is TextBox)
                            {
                                var cb = _ctrl as TextBox;
                                if(cb.IsEnabled)
                                { 
                                    string _colType = string.Empty;
                                    var _bExpression = cb.GetBindingExpression(TextBox.TextProperty);
                                    if (_bExpression != null)
                                    {
                                        _colType = _bExpression.ParentBinding.Path.Path;
                                    }
                                    _data.ColumnType = _colType;
                                }
                            }
                            else if (_ctrl is DatePicker)
                            {
                                var cb = _ctrl as DatePicker;
                                if (cb != null)
                                {
                                    string _colType = string.Empty;
                                    var _bExpression = cb.GetBindingExpression(DatePicker.SelectedDateProperty);
                                    if (_bExpression != null)
                                    {
                                        _colType = _bExpression.ParentBinding.Path.Path;
                                    }
                                    _data.ColumnType = _colType;
                                }
                            }
                            
                        }
                        _dataSource.Add(_data);
                    }
                }
            }
        }

        public void SaveProcess()
        {
            // The root carries the ScreenConfiguration menu id as an integer and the current
            // user's role id, and wraps the Header element built from the grid rows.
            XElement _xesave = new XElement("TransactionConfiguration",
                                            new XAttribute("MenuItemId", Convert.ToInt32(MenuItemId.ScreenConfiguration)),
                                            new XAttribute("UserRoleId", LoginUserSessionForDataLib._userRoleId)
                                            );

            XElement mainXElement = GetXElementForScreenConfigurationDataNew();
            _xesave.Add(mainXElement);
            // An empty or null result from the stored procedure call is treated as success and
            // shows the saved message; any other result returns without a message.
            if (string.IsNullOrEmpty(dch.GetResultFromDataBase(OldSPNames.ERP_InsUpd_ScreenConfiguration.ToString(), _xesave, OldTransTypes.SC.ToString())))
            {
                msh.MessageBox(MessageType.Save, "Configuration Saved Successfully");
            }
        }

        /// <summary>
        /// Builds one HeaderData element per grid row in collection order.
        /// </summary>
        private XElement GetXElementForScreenConfigurationDataNew()
        {
            int count = 0;
            XElement _header = new XElement("Header");
            foreach (var item in _dataSource)
            {
                // Incremented before use, so RNo runs from 1; three rows get 1, 2 and 3, matching
                // the row headers.
                count++;
                XElement _xe = new XElement("HeaderData",
                    new XAttribute("RNo", count),
                    new XAttribute("ColumnName", item.ColumnName),
                    new XAttribute("TypeId", item.TypeId),
                    new XAttribute("Caption", item.Caption),
                    new XAttribute("DefaultValue", string.Empty),
                    new XAttribute("IsHidden", Convert.ToInt32(item.IsHidden)),
                    new XAttribute("IsReadOnly", Convert.ToInt32(item.IsReadOnly)),
                    new XAttribute("IsRequired", Convert.ToInt32(item.IsRequired)),
                    new XAttribute("RNoPosition", Convert.ToInt32(item.RNoPosition)),
                    new XAttribute("ConfigTypeId", Convert.ToInt32(item.ConfigTypeId))
                 );

                _header.Add(_xe);
            }
            return _header;
        }

        /// <summary>
        /// Replaces the grid contents with the default field list; nothing reaches the database
        /// until SaveProcess runs.
        /// </summary>
        private void btnRestoreDefault_Click(object sender, RoutedEventArgs e)
        {
            FillingHeaderFields();
        }
    }
}
