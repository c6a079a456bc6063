/*
 * Saves and updates group master records by building SQL text through the query helpers and
 * running it as one batch. SaveGroupProcess validates the form data, gets a new master id, inserts
 * the master row plus its related table rows, and stores the result in _createdGroup. A caller can
 * then pass that record to AssignDataToCombo so the Group combo box shows it. UpdateGroupMaster
 * chains an update, an edited-table update and an edit-history insert built by
 * EditHistoryQueryPreparation.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Controls;
using ZenviRex.Enums;
using FI_MessageLib.Helper;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Xml.Linq;

namespace ZenviRex.Helpers
{
    public class GroupCreationHelper
    {
        #region Save and Update Group
        /// <summary>
        /// Set only after a successful save, so it stays null or keeps the previous group when a
        /// save fails.
        /// </summary>
        public CommonMstData _createdGroup;
        private bool GroupValidation(MastersData.FMstFeaturesData configData)
        {
            FMstValidationHelper validationHelper = new FMstValidationHelper();
            // The three checks run in order and short-circuit, so body validation is skipped once
            // a header check fails.
            if (validationHelper.HeaderValidation(configData, configData._headerData) && validationHelper.HeaderValidationForNotRequiredValidationTab(configData, configData._headerData) && validationHelper.BodyValidation(configData))
            {
                return true;
            }
            return false;
        }
        public bool SaveGroupProcess(MastersData.FMstFeaturesData configData, int menuItemId)
        {
            if (GroupValidation(configData))
            {
                long mstId;
                MstListHelper mstListHelper = new MstListHelper();
                mstId = mstListHelper.GetMasterId();
                // A zero or negative id aborts the save before any query is built or run.
                if (mstId > 0)
                {
                    LandevelMstQueryHelper landevelMstQueryHelper = new LandevelMstQueryHelper();
                    string mstQuery = landevelMstQueryHelper.PrepareMstInsertQuery(menuItemId, mstId, configData._headerData.GetStringTValue("Name"), configData._headerData.GetCMDTValue("Group").Id, configData._headerData.GetStringTValue("Code"), configData._headerData.GetStringTValue("Description"), 1);
                    string tablesIntoQuery = landevelMstQueryHelper.MstQueryPreparation(configData, mstId, menuItemId);
                    StringBuilder queryBuilder = new StringBuilder();
                    // Both inserts go into one text batch, so they reach the database in a single
                    // call.
                    queryBuilder.AppendLine(mstQuery);
                    queryBuilder.AppendLine(tablesIntoQuery);
                    string errorMsg = new GetDataBaseResultHelper().ExecuteQueryFromDB(queryBuilder.ToString());
                    // An empty error string is the only success signal; any other text returns
                    // false with no success message.
                    if (string.IsNullOrEmpty(errorMsg))
                    {
                        _createdGroup = new CommonMstData(mstId, configData._headerData.GetStringTValue("Name"));
                        MSGHelper msgHelper = new MSGHelper();
                        msgHelper.MessageBox(MessageType.Message, "Group Created Successfully.");
                        return true;
                    }
                }
            }
            return false;
        }
        public void AssignDataToCombo(MastersData.FMstFeaturesData configData, CommonMstData newGroupData)
        {
            // Finds the header column named after the Group member of FMstCols; when no column
            // matches, the method does nothing.
            var usersColData = configData.HeaderColsList.Where(x => x.ColumnName.Equals(FMstCols.Group.ToString())).ToArray();
            if (usersColData != null && usersColData.Count() > 0)
            {
                var uiElement = usersColData[0].Element;
                // The element must be a ComboBox and also a CustomComboBox; any other control is
                // left untouched.
                if (uiElement != null && uiElement is ComboBox)
                {
                    var comboBox = uiElement as CustomComboBox;
                    if (comboBox != null)
                    {
                        List<CommonMstData> comboItemSource = null;
                        if (comboBox.ItemsSource != null)
                        {
                            comboItemSource = comboBox.ItemsSource as List<CommonMstData>;
                        }
                        // The new item is added only when ItemsSource is a List of CommonMstData;
                        // a null or different source leaves the combo unchanged.
                        if (comboItemSource != null)
                        {
                            comboItemSource.Add(newGroupData);
                            comboBox.ItemsSource = comboItemSource;
                            // The list is changed in place and raises no change notice, so Refresh
                            // is what makes the combo show the added item.
                            comboBox.Items.Refresh();
                        }

                    }
                }
            }
        }
        public bool UpdateGroupMaster(int typeId, long mstId, string name, long parentId, string code, string desc)
        {
            string query;
            LandevelMstQueryHelper landevelQueryHelper = new LandevelMstQueryHelper();
            query = landevelQueryHelper.PrepareMstUpdateQuery(typeId, mstId, name, parentId, code, desc);
            LandevelMstUpdateQueryHelper landevelMstUpdateQueryHelper = new LandevelMstUpdateQueryHelper();
            // Each part is joined with a space, so the update, edited-table query and history
            // insert run as one batch in a single call.
            query += " " + landevelMstUpdateQueryHelper.PrepareEditedMstTableQueryPreparation(mstId, typeId, name, code, desc, parentId, 0, 1);
            // History is recorded with an empty GroupData element, so the edited data holds no
            // field values.
            query = query + " " + EditHistoryQueryPreparation(mstId, new XElement("GroupData"));
            string errorMsg = new GetDataBaseResultHelper().ExecuteQueryFromDB(query);
            if (string.IsNullOrEmpty(errorMsg))
            {
                MSGHelper msgHelper = new MSGHelper();
                msgHelper.MessageBox(MessageType.Message, "Group Updated Successfully.");
                return true;
            }
            return false;
        }
        public string EditHistoryQueryPreparation(long mstId, XElement editXEle)
        {
            PrepareQueryHelper queryHelper = new PrepareQueryHelper();
            // A null element yields an empty string, which adds nothing when appended to a batch.
            if (editXEle != null)
            {
                Dictionary<string, dynamic> editDetailes = new Dictionary<string, dynamic>();
                DateTime dt = DateTime.Now;
                // The same DateTime value feeds both strings, so the date and the 24-hour time
                // always describe one moment.
                string date = dt.ToString("yyyy-MM-dd");
                string time = String.Format("{0:HH:mm:ss}", dt);
                editDetailes.Add("MstId", mstId);
                editDetailes.Add("UserId", LoginUserSessionForDataLib._userId);
                // Text values go through GetStringValueForPostingNew, while MstId and UserId are
                // added as they are.
                editDetailes.Add("EditedDate", queryHelper.GetStringValueForPostingNew(date));
                editDetailes.Add("EditedTime", queryHelper.GetStringValueForPostingNew(time));
                editDetailes.Add("EditedData", queryHelper.GetStringValueForPostingNew(editXEle.ToString()));
                editDetailes.Add("MachineId", queryHelper.GetStringValueForPostingNew(LoginUserSessionForDataLib._SysCode));
                return queryHelper.PrepareInsertQuery(FMstTables.FMstEdit.ToString(), editDetailes);
            }
            return string.Empty;
        }
        #endregion
    }
}
