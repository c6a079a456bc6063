/*
 * Lets the user define named buttons, each pairing a set of key fields with a set of value fields
 * taken from the mapping columns of the given dynamic data rows. The constructor fills both combos
 * with the same name list, binds the grid to _bodySource and then copies any earlier rows from the
 * passed object into it. The add handler runs its checks in a fixed order, and delete removes the
 * grid's current row; _bodySource is public, so the finished rows can be read from it.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using GarbeVik.Helpers;
using GarbeVik.Models;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace FI_TransDesigner.Configuration
{
    /// <summary>
    /// Interaction logic for KeysValuesWinUC.xaml
    /// </summary>
    public partial class KeysValuesWinUC : UserControl
    {
        #region Global
        /// <summary>
        /// Source rows whose MappingColumn values become the choices in both combos.
        /// </summary>
        private List<FTransDynamicData> _selectedBFDData;
        /// <summary>
        /// Grid rows, one per button, holding the button name and the keys and values texts as
        /// taken from the combos.
        /// </summary>
        public ObservableCollection<KeyValuesColumnsData> _bodySource;
        /// <summary>
        /// Earlier rows, used only when this is an ObservableCollection of KeyValuesColumnsData;
        /// any other value, including null, starts the grid empty.
        /// </summary>
        private object _obj;
        private MSGHelper _msgh;
        #endregion Global

        #region Constructor
        public KeysValuesWinUC(List<FTransDynamicData> selectedBFDData, object obj)
        {
            InitializeComponent();

            _obj = obj;
            _selectedBFDData = selectedBFDData;
            comboKey.ItemsSource = AssgnKeyValiesList();
            comboValues.ItemsSource = AssgnKeyValiesList();
            _bodySource = new ObservableCollection<KeyValuesColumnsData>();
            dgbodyGrid.ItemsSource = _bodySource;
            AssignExistsData();
        }
        #endregion Constructor

        private void AssignExistsData()
        {
            if (_obj != null && _obj is ObservableCollection<KeyValuesColumnsData>)
            {
                ObservableCollection<KeyValuesColumnsData> _data = _obj as ObservableCollection<KeyValuesColumnsData>;
                if (_data != null && _data.Count > 0)
                {
                    // Each incoming row is copied into a new object, so deleting or editing rows
                    // here leaves the caller's collection and its items as they were; an empty
                    // collection leaves the grid untouched.
                    _bodySource.Clear();
                    for (int i = 0; i < _data.Count; i++)
                    {
                        KeyValuesColumnsData data = new KeyValuesColumnsData();
                        data.ButtonName = _data[i].ButtonName;
                        data.Keys = _data[i].Keys;
                        data.Values = _data[i].Values;
                        _bodySource.Add(data);
                    }
                }
            }
        }

        #region Assignwithcomobobox
        /// <summary>
        /// Builds one entry per source row, with Id as its 1-based position and Name as its
        /// MappingColumn text; three rows give Ids 1, 2 and 3, and repeated names stay as separate
        /// entries.
        /// </summary>
        private List<CommonMstData> AssgnKeyValiesList()
        {
            List<CommonMstData> _dd = new List<CommonMstData>();
            for (int i = 0; i < _selectedBFDData.Count; i++)
            {

                CommonMstData _c = new CommonMstData();
                _c.Id = (i + 1);
                _c.Name = _selectedBFDData[i].GetStringTValue(FConfigCols.MappingColumn.ToString());

                _dd.Add(_c);

            }
            return _dd;
        }

        /// <summary>
        /// Builds the same 1-based Id and MappingColumn name list as AssgnKeyValiesList.
        /// </summary>
        private List<CommonMstData> AssgnNewKeyValiesList()
        {
            List<CommonMstData> _cmData = new List<CommonMstData>();
            for (int i = 0; i < _selectedBFDData.Count; i++)
            {
                CommonMstData _c = new CommonMstData();
                _c.Id = (i + 1);
                _c.Name = _selectedBFDData[i].GetStringTValue(FConfigCols.MappingColumn.ToString());
                _cmData.Add(_c);
            }
            return _cmData;
        }
        #endregion Assignwithcomobobox

        #region btnclick

        private void btnAddValues_Click(object sender, RoutedEventArgs e)
        {
            string _keyselecteditms = GetSelectedKeysLists();
            string _valueselecteditms = GetSelectedValuesLists();
            string _btnname = txtButtonName.Text;

            // The combo texts are split on semicolons so each selected name is compared on its
            // own; the emptiness check below still runs on the unsplit texts.
            string[] _keyslist = _keyselecteditms.Split(';');
            string[] _valueslist = _valueselecteditms.Split(';');

            // Checks run in order: keys and values chosen, button name given, name not yet used,
            // no name on both sides; the first failure shows its hint and nothing is added.
            if (!string.IsNullOrEmpty(_keyselecteditms) && !string.IsNullOrEmpty(_valueselecteditms))
            {
                if (!string.IsNullOrEmpty(_btnname))
                {
                    if (BtnNameRepeatValidation(_btnname))
                    {
                        if (ValidationForKeysValues(_keyslist, _valueslist))
                        {
                            KeyValuesColumnsData _data = new KeyValuesColumnsData();
                            _data.ButtonName = _btnname;
                            // Keys and Values keep the combo texts as they were, not the split
                            // arrays.
                            _data.Keys = _keyselecteditms;
                            _data.Values = _valueselecteditms;
                            _bodySource.Add(_data);
                            ClearAfterAdd();

                        }
                        else
                        {
                            _msgh.MessageBox(MessageType.Hint, "Keys Values should not be same.");
                            return;
                        }
                    }
                    else
                    {
                        _msgh.MessageBox(MessageType.Hint, "Button Name alreay exists.");
                        return;
                    }

                }
                else
                {
                    _msgh.MessageBox(MessageType.Hint, "Button Name should not be empty.");
                    return;
                }
            }
            else
            {
                _msgh.MessageBox(MessageType.Hint, "Please select atleast one key and one value.");
                return;
            }
        }

        #region Methods

        /// <summary>
        /// Returns false when any existing row already has this button name; the comparison is
        /// exact and case-sensitive, so "Save" and "save" count as different.
        /// </summary>
        private bool BtnNameRepeatValidation(string btnName)
        {
            if (_bodySource != null && _bodySource.Count > 0)
            {
                for (int i = 0; i < _bodySource.Count(); i++)
                {
                    if (_bodySource[i].ButtonName == btnName)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns false as soon as any key piece also appears among the value pieces; for keys
        /// "A;B" and values "B;C" the shared "B" rejects the row.
        /// </summary>
        private bool ValidationForKeysValues(string[] keysArray, string[] valuesArray)
        {
            for (int i = 0; i < keysArray.Count(); i++)
            {
                if (valuesArray.Contains(keysArray[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private string GetSelectedKeysLists()
        {
            string _selitems = string.Empty;
            if (comboKey.Text != null && !string.IsNullOrEmpty(comboKey.Text))
            {
                _selitems = comboKey.Text;
            }
            return _selitems;
        }

        private string GetSelectedValuesLists()
        {
            string _selitems = string.Empty;
            if (comboValues.Text != null && !string.IsNullOrEmpty(comboValues.Text))
            {
                _selitems = comboValues.Text;
            }
            return _selitems;
        }

        /// <summary>
        /// Resets the form after a row is added; the combos get null and then a freshly built list,
        /// so they are rebound to new CommonMstData objects with nothing selected.
        /// </summary>
        private void ClearAfterAdd()
        {
            txtButtonName.Text = string.Empty;
            comboKey.SelectedItems.Clear();
            comboValues.SelectedItems.Clear();
            comboKey.ItemsSource = null;
            comboValues.ItemsSource = null;
            comboKey.ItemsSource = AssgnKeyValiesList();
            comboValues.ItemsSource = AssgnKeyValiesList();
        }

        #endregion Methods

        #endregion btnclick
        #region Delete
        private void miDelete_Click(object sender, RoutedEventArgs e)
        {
            // Removes the row of the grid's current cell; when no row is current the cast gives
            // null and Remove finds nothing, since _bodySource never holds null.
            DataGridCellInfo _cell = dgbodyGrid.CurrentCell;
            KeyValuesColumnsData _data = _cell.Item as KeyValuesColumnsData;
            _bodySource.Remove(_data);
        }
        #endregion Delete

    }
}
