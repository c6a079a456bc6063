/*
 * Builds XML payloads for importing master records and groups from editable grids, and provides an
 * autocomplete box that writes the chosen group back into a grid row. The view model keeps two
 * observable collections, each seeded with one blank row. The two export methods walk their
 * collection, skip its final row, and turn every other row into a "MstData" element under a
 * "Master" root via GetMasterDataXElement. The autocomplete box sets Group on the
 * ImportMastersData in its DataContext, either when a list item is clicked or when its text box
 * loses focus.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using CalroVio;
using TellaDex;
using TeltaZa.ControlFactory;
using CalveRel.Constants;

namespace ZenviRex.Controls
{
    public class ImportMastersViewModel
    {
        /// <summary>
        /// Seed row of the master grid; its MstId also serves as the running id counter for
        /// exported master rows.
        /// </summary>
        public ImportMastersData _importMasterData;
        public ObservableCollection<ImportMastersData> _importMasterDataSource;

        /// <summary>
        /// Seed row of the group grid; its MstId is the separate id counter for exported group
        /// rows.
        /// </summary>
        public ImportMastersData _importGroupData;
        public ObservableCollection<ImportMastersData> _importGroupDataSource;

        int _menuItemId;
        public List<MstTypeWithGroupListData> TypeList { get; set; }

        public ImportMastersViewModel()
        {
            _menuItemId = Convert.ToInt32(CalroVio.Enums.MenuItemId.EasyAccountsMasterData);

            _importMasterData = new ImportMastersData();
            _importMasterDataSource = new ObservableCollection<ImportMastersData>();
            _importMasterDataSource.Add(_importMasterData);

            _importGroupData = new ImportMastersData();
            _importGroupDataSource = new ObservableCollection<ImportMastersData>();
            _importGroupDataSource.Add(_importGroupData);
        }

        public XElement GetMstXElement_ImportingDataGrid()
        {
            XElement MstData = new XElement("Master");
            int RowCount = 0;
            foreach (ImportMastersData _importMastersData in _importMasterDataSource)
            {
                RowCount++;
                // The last row is excluded: with three rows, RowCount 1 and 2 pass and 3 fails.
                if (RowCount < _importMasterDataSource.Count)
                {
                    // Id is taken from the seed row's MstId with post-increment, not from the
                    // current row, so a seed MstId of 5 gives ids 5 and 6 for two rows and leaves
                    // 7 for the next call. Type and Group must be non-null on every exported row.
                    CommonMstData commonMstData = new CommonMstData
                    {
                        Id = _importMasterData.MstId++,
                        Name = _importMastersData.Name,
                        TypeId = _importMastersData.Type.Id,
                        ParentId = _importMastersData.Group.Id,
                        Code = _importMastersData.Code,
                        Description = _importMastersData.Description,
                    };

                    XElement xe_master = GetMasterDataXElement(commonMstData);
                    MstData.Add(xe_master);
                }
            }
            return MstData;
        }

        public XElement GetMasterDataXElement(CommonMstData baseData)
        {
            // Date and time come from two separate DateTime.Now reads.
            string CreatedDate = DateTime.Now.ToString("yyyy-MM-dd");
            var CreatedTime = $"{DateTime.Now:HH:mm:ss}";

            // Types below 1100 get the common role; from 1100 upward the type id itself becomes
            // the role. This overwrites RoleId on the passed object.
            if (baseData.TypeId < 1100)
            {
                baseData.RoleId = Convert.ToInt32(CalroVio.Enums.MstRoleId.Common);
            }
            else
            {
                baseData.RoleId = baseData.TypeId;
            }

            // Name, Code and Description are trimmed, so each must be non-null.
            return new XElement("MstData",
                       new XAttribute("MstId", baseData.Id),
                       new XAttribute("Name", baseData.Name.Trim()),
                       new XAttribute("TypeId", baseData.TypeId),
                       new XAttribute("ParentId", baseData.ParentId),
                       new XAttribute("Code", baseData.Code.Trim()),
                       new XAttribute("Description", baseData.Description.Trim()),
                       new XAttribute("Inactive", baseData.Inactive),
                       new XAttribute("GroupId", baseData.GroupId),
                       new XAttribute("RoleId", baseData.RoleId),
                       new XAttribute("UserId", CalroVio.Enums.LoginUserSessionForDataLib._userId),
                       new XAttribute("CreatedDate", CreatedDate),
                       new XAttribute("CreatedTime", CreatedTime),
                       new XAttribute("MachineId", CalroVio.Enums.LoginUserSessionForDataLib._SysCode));
        }

        /// <summary>
        /// This also removes the seed rows, but the seed fields still hold them, so their MstId
        /// counters keep counting on later exports.
        /// </summary>
        public void ClearingValues()
        {
            _importMasterDataSource.Clear();
            _importGroupDataSource.Clear();
        }

        /// <summary>
        /// Any row with an empty type name or name blocks a new row. The last row is checked too,
        /// and an empty collection returns true.
        /// </summary>
        public bool CanAddNewRow()
        {
            foreach (ImportMastersData item in _importMasterDataSource)
            {
                if (string.IsNullOrEmpty(item.Type.Name) || string.IsNullOrEmpty(item.Name))
                {
                    return false;
                }
            }
            return true;
        }

        public XElement GetMstXElement_ImportingGroups()
        {
            XElement MstData = new XElement("Master");
            int RowCount = 0;
            foreach (ImportMastersData _importMastersData in _importGroupDataSource)
            {
                RowCount++;
                if (RowCount < _importGroupDataSource.Count)
                {
                    // Same as the master export, but ids count from the group seed row and GroupId
                    // is fixed to 1.
                    CommonMstData commonMstData = new CommonMstData
                    {
                        Id = _importGroupData.MstId++,
                        Name = _importMastersData.Name,
                        TypeId = _importMastersData.Type.Id,
                        ParentId = _importMastersData.Group.Id,
                        Code = _importMastersData.Code,
                        Description = _importMastersData.Description,
                        GroupId = 1,
                    };

                    XElement xe_master = GetMasterDataXElement(commonMstData);
                    MstData.Add(xe_master);
                }
            }
            return MstData;
        }
    }

    public class ImportMstAutoCompleteBox : MyAutocompleteBox
    {
        public ImportMstAutoCompleteBox()
        {
            txtMainTextBox.LostFocus += txtMainTextBox_LostFocus;
            SelectedListBoxItemClick += FinanceReceiptsMstAutoCompleteBox_SelectedListBoxItemClick;
        }

        private void FinanceReceiptsMstAutoCompleteBox_SelectedListBoxItemClick(object sender, EventArgs e)
        {
            if (DataContext is ImportMastersData)
            {
                ImportMastersData cell = this.DataContext as ImportMastersData;
                if (cell != null)
                {
                    // The clicked element is a TextBlock whose DataContext is the chosen
                    // CommonMstData.
                    var currentItem = (CommonMstData)(sender as TextBlock).DataContext;
                    if (currentItem != null)
                    {
                        cell.Group = currentItem;
                    }
                }
            }
        }

        private void txtMainTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            ImportMastersData cell = this.DataContext as ImportMastersData;
            if (cell != null)
            {
                // On leaving the text box, whatever item is selected in the dropdown list becomes
                // the row's group. If nothing is selected, the group is left as it was.
                var currentItem = (CommonMstData)_dropDownListBox.SelectedItem;
                if (currentItem != null)
                {
                    cell.Group = currentItem;
                }
            }
            // The popup stays open while the pointer is over it, so a click in the list can still
            // reach it.
            if (!_dropDownPopup.IsMouseOver)
            {
                _dropDownPopup.IsOpen = false;
            }
        }
    }
}
