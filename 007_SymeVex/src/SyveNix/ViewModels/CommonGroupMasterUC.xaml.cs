/*
 * Shows this control in a modal dialog for creating or editing a group, then writes the group as a
 * master record through a stored procedure once the dialog is confirmed. The constructor fills
 * _commonMstData, binds wpMaster to it and opens the window last, so the whole dialog, including
 * the save, runs before the constructor returns. Ctrl+S and F1 mark the window as confirmed and
 * close it. After ShowDialog returns, a confirmed dialog leads to validation and then to either
 * the insert or the update path.
 */
using TeltaZa.ControlFactory;
using SyveNix.Helpers;
using FI_MessageLib.Default;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalroVio.Enums;
using System.Xml.Linq;
using BelveLin.Helpers;

namespace SyveNix.ViewModels
{
    /// <summary>
    /// Creates or edits a group of a common master type in a dialog, as GroupUCForAccountsMaster
    /// does for account groups. The dialog opens from the constructor; after it closes,
    /// isSaveOrUpdate tells whether the group was saved and _commonMstData holds it.
    /// </summary>
    public partial class CommonGroupMasterUC : UserControl
    {
        /// <summary>
        /// Assigned in CustomWindowCallingProcess; the key handlers close the dialog through it.
        /// </summary>
        public CustomWindow win;
        public bool isSaveOrUpdate;
        /// <summary>
        /// The binding source of wpMaster, so the form edits this object directly and
        /// SaveOrUpdateGroup reads it.
        /// </summary>
        public CommonMstData _commonMstData = new CommonMstData();

        int _masterTypeId;
        bool _editMode;
        bool IsCtrlKeyDown = false;

        ConfigurationHelper ch = new ConfigurationHelper();
        DataConnHelper dch = new DataConnHelper();
        MSGHelper msh = new MSGHelper();

        public CommonGroupMasterUC(int masterTypeId, List<MstType> groupList, bool editMode, MstType group, CommonMstData data)
        {
            InitializeComponent();

            _masterTypeId = masterTypeId;
            _editMode = editMode;

            // Every record created or edited here is a group (GroupId 1) of the given type.
            _commonMstData.GroupId = 1;
            _commonMstData.TypeId = masterTypeId;

            // In edit mode the passed data is copied field by field into this control's own
            // object, so the form does not edit the caller's data instance.
            if (_editMode)
            {
                _commonMstData.Id = data.Id;
                _commonMstData.Name = data.Name;
                _commonMstData.Code = data.Code;
                _commonMstData.Description = data.Description;
                _commonMstData.ParentId = data.ParentId;
                _commonMstData.Inactive = data.Inactive;
                // The parent shown is looked up from groupList using data.ParentId.
                _commonMstData.Group = new MastersHelper().GetMstTypeDataByGivenList(data.ParentId, groupList);
            }
            else if (group != null)
            {
                // In create mode a passed group becomes the default parent.
                _commonMstData.Group = group;
            }

            comboGroup.ItemsSource = groupList;
            wpMaster.DataContext = _commonMstData;

            Loaded += CommonGroupMasterUC_Loaded;
            KeyDown += CommonGroupMasterUC_KeyDown;
            KeyUp += CommonGroupMasterUC_KeyUp;

            // Runs after the bindings and handlers are in place, because it blocks in ShowDialog
            // until the dialog closes.
            CustomWindowCallingProcess();
        }

        private void CommonGroupMasterUC_Loaded(object sender, RoutedEventArgs e)
        {
            txtName.Focus();
        }

        private void CustomWindowCallingProcess()
        {
            if (_editMode)
            {
                win = new CustomWindow(this, "Update", "Cancel", "Edit Group");
                // An existing group keeps its parent.
                comboGroup.IsEnabled = false;
            }
            else
            {
                win = new CustomWindow(this, "Save", "Cancel", "Create Group");
            }

            win.Height = 280;
            win.Width = 100;
            win.ShowDialog();

            // Validation and saving happen only after the window has closed, so a failed check
            // shows its message but cannot reopen the dialog, and nothing is saved.
            if (win.OKClicked)
            {
                SaveOrUpdateGroup();
            }
        }

        /// <summary>
        /// The Ctrl state spans two events: KeyDown sets the flag, and the next key released while
        /// it is set decides. Releasing S confirms, and every release clears the flag, so releasing
        /// Ctrl before S gives no save.
        /// </summary>
        private void CommonGroupMasterUC_KeyUp(object sender, KeyEventArgs e)
        {
            if (IsCtrlKeyDown)
            {
                if (e.Key == Key.S)
                {
                    win.OKClicked = true;
                    win.Close();
                }
                IsCtrlKeyDown = false;
            }
        }

        private void CommonGroupMasterUC_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 confirms on key down, with no modifier.
            if (e.Key == Key.F1)
            {
                win.OKClicked = true;
                win.Close();
            }
            else if (e.Key == Key.LeftCtrl || e.Key == Key.RightCtrl)
            {
                IsCtrlKeyDown = true;
            }
        }

        private void SaveOrUpdateGroup()
        {
            if (EnteredValidGroupData())
            {
                // ParentId is taken from Group, or 0 when no group is set; in edit mode the combo
                // is disabled, so Group stays as it was looked up.
                _commonMstData.ParentId = _commonMstData.Group != null ? _commonMstData.Group.Id : 0;

                if (!_editMode)
                {
                    SaveProcess();
                }
                else
                {
                    UpdateProcess();
                }
            }
        }

        /// <summary>
        /// The save succeeds when the database returns a positive id.
        /// </summary>
        private void SaveProcess()
        {
            // The new id is fetched before the XML is built so that it is included in the record
            // sent with the Save transaction.
            _commonMstData.Id = ch.GetMasterId();

            XElement mstXml = new XElement("Mst", new MastersHelper().GetMasterDataXElement(_commonMstData));
            string result = dch.GetResultFromDataBase(OldSPNames.MstInsUpdDel.ToString(), mstXml, OldTransTypes.Save.ToString());

            // The result must parse as a positive long, e.g. "15" succeeds while "", "0" or any
            // error text fails.
            if (long.TryParse(result, out long masterId) && masterId > 0)
            {
                isSaveOrUpdate = true;
                msh.MessageBox(MessageType.Information, "Group Created Successfully.");
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Group Can't Created Successfully.");
            }
        }

        /// <summary>
        /// The update succeeds when the database returns nothing.
        /// </summary>
        private void UpdateProcess()
        {
            XElement mstXml = new XElement("Mst", new MastersHelper().GetMasterDataXElement(_commonMstData));
            string resultStatus = dch.GetResultFromDataBase(OldSPNames.MstInsUpdDel.ToString(), mstXml, OldTransTypes.Update.ToString());

            // Unlike the save, the update counts as successful only when the result is null or
            // empty.
            if (string.IsNullOrEmpty(resultStatus))
            {
                isSaveOrUpdate = true;
                msh.MessageBox(MessageType.Information, "Group Updated Successfully.");
            }
            else
            {
                msh.MessageBox(MessageType.Information, "Group Can't Updated Properly.");
            }
        }

        private bool EnteredValidGroupData()
        {
            // The second test rejects names made only of whitespace, e.g. "  ".
            if (string.IsNullOrEmpty(_commonMstData.Name) || string.IsNullOrEmpty(_commonMstData.Name.Trim()))
            {
                msh.MessageBox(MessageType.Information, "Name Should not be Empty.");
                return false;
            }
            // No message is shown here when a duplicate is found.
            if (new MastersHelper().DuplicateMasterExists(_commonMstData.Name, _masterTypeId, _editMode, _commonMstData.Id))
            {
                return false;
            }
            return true;
        }
    }
}
