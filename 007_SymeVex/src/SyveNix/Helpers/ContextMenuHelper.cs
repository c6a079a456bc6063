/*
 * Sets which entries of a CustomContextMenu are shown when a master or a group is clicked. Each
 * public method walks every item, chooses a state from the item's Name, the user's validation and
 * role, or the session menu data, and passes it to SetContextmenuVisibility. Every non-null item
 * is set on each call, so the last configuration applied is the one seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using RalsaZa.DataModels;
using FI_SessionLib.Constants;
using SPType = CalroVio.Enums.OldSPNames;
using TransTypes = CalroVio.Enums.OldTransTypes;

namespace SyveNix.Helpers
{
    public struct ContextMenuHelper
    {
        #region "CalculatedFields"

        /// <summary>
        /// On a master click, the two "new" items are hidden, inactiveMenuItem is hidden only when
        /// the non-admin check passes and the session role id is not 2, and every other item is
        /// shown.
        /// </summary>
        public void MasterContextMenuConfigurationForMasterClick(CustomContextMenu contextMenu)
        {
            // The foreach casts each entry to CustomMenuItem, so the menu may hold only
            // CustomMenuItem entries or nulls; null entries are skipped.
            foreach (CustomMenuItem item in contextMenu.Items)
            {
                if (item != null)
                {
                    if (item.Name.Equals("newGroupMenuItem") || item.Name.Equals("newMasterMenuItem"))
                    {
                        SetContextmenuVisibility(item, 0);
                    }
                    else if (item.Name.Equals("inactiveMenuItem"))
                    {
                        if (FI_SessionLib.Constants.UserValidationHelper.ValidationForNonAdminUser() && CalroVio.Enums.LoginUserSessionForDataLib._userRoleId != 2)
                        {
                            SetContextmenuVisibility(item, 0);
                        }
                        else
                        {
                            SetContextmenuVisibility(item, 1);
                        }
                    }
                    else
                    {
                        SetContextmenuVisibility(item, 1);
                    }
                }
            }
        }

        /// <summary>
        /// Collapses every non-null item, so the menu ends with nothing visible.
        /// </summary>
        public void SetGivenContextMenuItemVisibilityCollapse(CustomContextMenu contextMenu)
        {
            foreach (CustomMenuItem item in contextMenu.Items)
            {
                if (item != null)
                {
                    SetContextmenuVisibility(item, 0);
                }
            }
        }

        public void MasterContextMenuConfigurationForGroupClick(CustomContextMenu contextMenu, int menuItemId)
        {
            // Only the first matching entry is used. With no match, the method changes nothing and
            // the menu keeps its previous visibility.
            List<FusilMenuItemData> menuItemDataList = LoginUserSession._FusilMenuItemDataList.Where(x => x.MenuItemId.Equals(menuItemId)).ToList();

            if (menuItemDataList != null && menuItemDataList.Count > 0)
            {
                foreach (CustomMenuItem contextMenuItem in contextMenu.Items)
                {
                    if (contextMenuItem != null)
                    {
                        if (contextMenuItem.Name.Equals("newGroupMenuItem"))
                        {
                            // newGroupMenuItem and moveMenuItem follow the same rule: CanReprint 0
                            // hides the item and any other value shows it.
                            if (menuItemDataList[0].CanReprint.Equals(0))
                            {
                                SetContextmenuVisibility(contextMenuItem, 0);
                            }
                            else
                            {
                                SetContextmenuVisibility(contextMenuItem, 1);
                            }
                        }
                        else if (contextMenuItem.Name.Equals("moveMenuItem"))
                        {
                            if (menuItemDataList[0].CanReprint.Equals(0))
                            {
                                SetContextmenuVisibility(contextMenuItem, 0);
                            }
                            else
                            {
                                SetContextmenuVisibility(contextMenuItem, 1);
                            }
                        }
                        else if (contextMenuItem.Name.Equals("inactiveMenuItem"))
                        {
                            // On a group click, inactiveMenuItem is hidden whatever the menu data
                            // says.
                            SetContextmenuVisibility(contextMenuItem, 0);
                        }
                        else
                        {
                            SetContextmenuVisibility(contextMenuItem, 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only 1 shows the item; 0, 2 or any other value collapses it.
        /// </summary>
        private void SetContextmenuVisibility(CustomMenuItem contextMenuItem, int isVisible)
        {
            if (isVisible.Equals(1)) { contextMenuItem.Visibility = Visibility.Visible; } else { contextMenuItem.Visibility = Visibility.Collapsed; }
        }

        private FusilMenuItemData GetMasterWindowMenuItemData()
        {
            return null;
        }
        #endregion
    }
}
