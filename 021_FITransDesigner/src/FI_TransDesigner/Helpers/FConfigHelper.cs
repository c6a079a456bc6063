/*
 * Opens the transaction configuration control and preloads its header values before handing it the
 * feature data. Those values are the menu id and name, module, window size, security role and
 * feature flags. For non-admin users it disables the Administrator and SecurityRole controls, and
 * for derived menu items it hides the EDesigner button. The sub-window path reports whether save
 * was clicked, while the transaction path returns nothing. Two helpers fill default values for
 * missing header keys and merge saved body column settings from JSON into the current column list.
 */
namespace FI_TransDesigner.Helpers {
    // FI_TransDesigner.Enums hides the project-wide alias Enums (CalroVio.Enums) in this namespace
    using Enums = CalroVio.Enums;
    using FI_SessionLib.Constants;
    using CalroVio;
    using CalveRel.Constants;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using TransData;
    using System.Data;
    using System.Reflection;
    using Newtonsoft.Json.Linq;
    using Rules;
    using Configuration;

    /// <summary>
    /// The struct has no fields, so its methods keep no state between calls and a default instance
    /// works the same as a new one.
    /// </summary>
    public struct FConfigHelper
    {

        /// <summary>
        /// The enum member's name becomes the menu name and its numeric value becomes the menu id,
        /// under the fixed module name "Other Tabs".
        /// </summary>
        public bool AssignSubWindowConfiguration(Enums.FOtherTabs otEnum, FTransFeaturesData configData, IFConfig ifusilConfig) {
            LandevelMenuItemData menuItemData = new LandevelMenuItemData() { MenuItemName = otEnum.ToString(), MenuItemId = Convert.ToInt32(otEnum), Module = "Other Tabs" };
            bool flag = TransSubWindowConfigProcess(menuItemData, configData, ifusilConfig);

            // The branch returns the same value as flag itself.
            if (flag) {
                return true;
            }
            return false;
        }

        public bool AssignSubWindowConfiguration(int menuitemId, string menuName, FTransFeaturesData configData, IFConfig ifusilConfig) {
            LandevelMenuItemData menuItemData = new LandevelMenuItemData() { MenuItemName = menuName, MenuItemId = menuitemId, Module = "Other Tabs" };
            bool flag = TransSubWindowConfigProcess(menuItemData, configData, ifusilConfig);

            if (flag) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Header values are assigned before GettingConfigurationValuesOfSelectedTransactionNew
        /// runs, and the result depends on saveClicked as it stands once that call returns. The
        /// using block disposes the control on both return paths.
        /// </summary>
        public bool TransSubWindowConfigProcess(LandevelMenuItemData fmData, FTransFeaturesData configData, IFConfig ifusilConfig) {
            using (FTransConfigurationNewUC fConfigWindow = new FTransConfigurationNewUC(fmData.MenuItemId, ifusilConfig, true)) {
                List<LandevelMenuItemData> fmDataList = new List<LandevelMenuItemData>();

                if (fmData != null) {
                    fmDataList.Add(fmData);
                    // MenuId is stored as an Id and Name pair, while Module carries only a Name.
                    fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.MenuId.ToString(), new CommonMstData() { Id = fmDataList[0].MenuItemId, Name = fmDataList[0].MenuItemName });
                    fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.Module.ToString(), new CommonMstData() { Name = fmDataList[0].Module });
                }

                // Width and height are written only when they are positive, so a value of zero or
                // less leaves the control's own default untouched.
                if (configData.WindowHeight > 0) {
                    fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.WindowHeight.ToString(), configData.WindowHeight);
                }

                if (configData.WindowWidth > 0) {
                    fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.WindowWidth.ToString(), configData.WindowWidth);
                }


                // The SecurityRole value is the first role in the control's role list whose Id
                // equals the session's config role id. If there is no match, no role is assigned.
                List<CommonMstData> roleId = fConfigWindow.userrolesList.Where(x => x.Id.Equals(LoginUserSession._userConfigRoleId)).ToList();


                if (roleId != null && roleId.Count > 0) {
                    fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.SecurityRole.ToString(), roleId[0]);
                }

                // Only session user id 1 keeps these two controls enabled here. The transaction
                // path makes the same decision with UserValidationHelper.ValidationForAdminUser
                // instead.
                if (Enums.LoginUserSessionForDataLib._userId != 1) {
                    var administratorCheckBoxcol = fConfigWindow._configData.HeaderColsList.Where(x => x.ColumnName.Equals(Enums.FConfigCols.Administrator.ToString())).FirstOrDefault();
                    if (administratorCheckBoxcol != null && administratorCheckBoxcol.Element != null && administratorCheckBoxcol.Element is CheckBox) {
                        (administratorCheckBoxcol.Element as CheckBox).IsEnabled = false;
                    }
                    var securityRol = fConfigWindow._configData.HeaderColsList.Where(x => x.ColumnName.Equals(Enums.FConfigCols.SecurityRole.ToString())).ToList();
                    if (securityRol != null && securityRol.Count > 0 && securityRol[0].Element != null && securityRol[0].Element is ComboBox) {
                        (securityRol[0].Element as ComboBox).IsEnabled = false;
                    }
                }

                // A positive base menu id collapses the EDesigner button, so it is hidden and
                // takes up no layout space.
                if (fmData.BaseMenuItemId > 0) {
                    var taxButton = fConfigWindow._configData.HeaderColsList.Where(x => x.ColumnName.Equals(Enums.FConfigCols.EDesigner.ToString())).ToList();
                    if (taxButton != null && taxButton.Count > 0 && taxButton[0].Element != null && taxButton[0].Element is Button) {
                        (taxButton[0].Element as Button).Visibility = Visibility.Collapsed;
                    }
                }

                fConfigWindow.GettingConfigurationValuesOfSelectedTransactionNew(configData);
                if (fConfigWindow.saveClicked) {
                    return true;
                }
                    }
            return false;
            }

        /// <summary>
        /// Unpacks the menu item into the overload below.
        /// </summary>
        public void DevExpTransConfigProcess(LandevelMenuItemData fmData, FTransFeaturesData configData, IFConfig ifusilConfig) {
            DevExpTransConfigProcess(fmData.MenuItemId, fmData.BaseMenuItemId, fmData.MenuItemName, fmData.Module, configData, ifusilConfig);
        }

        public void DevExpTransConfigProcess(int menuItemId, int baseMenuItemId, string menuItemName, string module, FTransFeaturesData configData, IFConfig ifusilConfig) {
            // Here the third constructor argument is configData.Category, where the sub-window
            // path passes true.
            using (FTransConfigurationNewUC fConfigWindow = new FTransConfigurationNewUC(menuItemId, ifusilConfig, configData.Category))  {

                // The menu id and name come from the session's transaction menu entry when one has
                // this menu id. Otherwise the values passed in are used.
                var menuItemData = LoginUserSession._LandevelMenuItemDataList.Where(x => x.MenuItemTypeId.Equals((int)CalroVio.Enums.MenuItemTypeId.Transactions)).ToList().Where(x => x.MenuItemId.Equals(menuItemId)).ToList();

                if (menuItemData != null && menuItemData.Count > 0) {
                    fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.MenuId.ToString(), new CommonMstData() { Id = (long)menuItemData[0].MenuItemId, Name = menuItemData[0].MenuItemName });
                    fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.Module.ToString(), new CommonMstData() { Name = menuItemData[0].Module });
                }
                else {
                    fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.MenuId.ToString(), new CommonMstData() { Id = (long)menuItemId, Name = menuItemName });
                    fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.Module.ToString(), new CommonMstData() { Name = module });
                }

                List<CommonMstData> roleId = fConfigWindow.userrolesList.Where(x => x.Id.Equals(LoginUserSession._userConfigRoleId)).ToList();

                
                if (roleId != null && roleId.Count > 0) {
                    fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.SecurityRole.ToString(), roleId[0]);
                }

                // Convert.ToInt32 stores each flag as 1 or 0. ApplyAll is saved under the
                // Administrator key, while HeaderLabelWidth is stored unconverted.
                fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.SendSMS.ToString(), Convert.ToInt32(configData.SendSMS));
                fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.Administrator.ToString(), Convert.ToInt32(configData.ApplyAll));
                fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.SendEmail.ToString(), Convert.ToInt32(configData.SendEmail));
                fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.HeaderLabelWidth.ToString(), (configData.HeaderLabelWidth));
                fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.DPSMWPIS.ToString(), Convert.ToInt32(configData.DPSMWPIS));
                fConfigWindow._configData._headerData.AssignKeyValue(Enums.FConfigCols.ValidateRowAddPanel.ToString(), Convert.ToInt32(configData.ValidateRowAddPanel));


                if (!UserValidationHelper.ValidationForAdminUser()) {
                    var administratorCheckBoxcol = fConfigWindow._configData.HeaderColsList.Where(x => x.ColumnName.Equals(Enums.FConfigCols.Administrator.ToString())).FirstOrDefault();
                    if (administratorCheckBoxcol != null && administratorCheckBoxcol.Element != null && administratorCheckBoxcol.Element is CheckBox) {
                        (administratorCheckBoxcol.Element as CheckBox).IsEnabled = false;
                    }
                    var securityRol = fConfigWindow._configData.HeaderColsList.Where(x => x.ColumnName.Equals(Enums.FConfigCols.SecurityRole.ToString())).ToList();
                    if (securityRol != null && securityRol.Count > 0 && securityRol[0].Element != null && securityRol[0].Element is ComboBox) {
                        (securityRol[0].Element as ComboBox).IsEnabled = false;
                    }
                }

                if(baseMenuItemId > 0) {
                    var taxButton = fConfigWindow._configData.HeaderColsList.Where(x => x.ColumnName.Equals(Enums.FConfigCols.EDesigner.ToString())).ToList();
                    if (taxButton != null && taxButton.Count > 0 && taxButton[0].Element != null && taxButton[0].Element is Button) {
                        (taxButton[0].Element as Button).Visibility = Visibility.Collapsed;
                    }
                }

                // Unlike TransSubWindowConfigProcess, this path does not read saveClicked, so
                // callers cannot tell whether anything was saved.
                fConfigWindow.GettingConfigurationValuesOfSelectedTransactionNew(configData);
            }
        }

        /// <summary>
        /// Adds a default value for each header column whose name is not yet a key in the
        /// dictionary, and existing values are left as they are. When a column name appears twice,
        /// only its first occurrence adds an entry, because the later ones find the key already
        /// present.
        /// </summary>
        public void AddHeaderMembersToDictionary(FTransFeaturesData configData) {
            for (int i = 0; i < configData.HeaderColsList.Count; i++) {
                if (!configData._headerData._MyDict.ContainsKey(configData.HeaderColsList[i].ColumnName)) {
                    // The default value comes from the column's CommonMst, DataType and
                    // CustomDataType, and the entry records the same DataType.
                    configData._headerData._MyDict.Add(configData.HeaderColsList[i].ColumnName, new CalveRel.Constants.FTransValuesData() { DataType = configData.HeaderColsList[i].DataType, TValue = new FV2DesignerHelper().GetDefaultValue(configData.HeaderColsList[i].CommonMst, configData.HeaderColsList[i].DataType, configData.HeaderColsList[i].CustomDataType) });
                }
            }
        }

        /// <summary>
        /// Replaces entries of bodyColsList in place with saved columns that have the same
        /// ColumnName and returns that same list. Null or empty input returns the list unchanged,
        /// and text that is not valid JSON makes JObject.Parse throw.
        /// </summary>
        public List<TransColumnPropertiesData> GetBodyConfigList(string result, List<TransColumnPropertiesData> bodyColsList) {

            if (!string.IsNullOrEmpty(result)) {
                var jobject = JObject.Parse(result);

                // If the JSON has no "Body" key, this indexer returns null and it is skipped. A
                // "Body" that is not an object is skipped.
                if (jobject["Body"] != null && jobject["Body"].Type == JTokenType.Object) {

                    // Only the BodyData token under Body is read, and anything else under Body is
                    // ignored.
                    var bodyToken = ((JToken)jobject).SelectToken("Body.BodyData");
                    if (bodyToken != null) {
                        var bodyList = new TransConfigJSONHelper().GetConfigColsList(bodyToken, bodyColsList);
                        if (bodyList != null && bodyList.Count > 0) {
                            // Example: current columns A, B, C and saved columns B, D give A,
                            // saved B, C. Saved D is dropped, and columns with no saved match keep
                            // their current settings.
                            for (int i = 0; i < bodyColsList.Count; i++) {
                                // The ColumnName comparison is case-sensitive, and the first saved
                                // column with that name wins.
                                var olbCol = bodyList.Where(x => x.ColumnName.Equals(bodyColsList[i].ColumnName)).FirstOrDefault();
                                if (olbCol != null) {
                                    bodyColsList[i] = olbCol;
                                }
                            }
                        }
                    }
                }
            }
            return bodyColsList;
        }
    }
}
