/*
 * Builds menu entries for user transaction screens in Position order. Both queries add subqueries
 * that fetch the current user's latest voucher series and number per menu item, taking the highest
 * TransId. The admin query lists every FusilUserTransactions row with fixed rights. The other
 * query joins UserRights for the current role and keeps rows with CanView = 1. Each row becomes a
 * FusilMenuItem with MenuItemTypeId 2 and UserTransaction set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using FI_SessionLib.Constants;
using CalveRel.Constants;
using CalroVio.Enums;
using BelveLin.Helpers;

namespace TellaDex.Helpers
{
    public struct NewReportGenerationHelper
    {
        public List<FusilMenuItem> GetFusilUserTransactionsList()
        {
            string qry = string.Empty;
            // A null user name becomes empty, and single quotes are doubled so the name stays one
            // SQL string literal. For example, O'Neil is sent as O''Neil.
            string userName = (LoginUserSessionForDataLib._userName ?? string.Empty).Replace("'", "''");

            if (UserValidationHelper.ValidationForAdminUser())
            {
                // Vouchers whose user has no name are compared as 'Administrator'. The trailing *
                // supplies MenuItemId, BaseMenuItemId and WithoutPostings, which are read
                // unconditionally below.
                qry = " select   (Select top(1) VS from dbo.Voucher V where V.MenuItemId = b.MenuItemId "
                     + " And IsNull(dbo.MstName(V.UserId),'Administrator')= '" + userName + "' "
                     + " Order by TransId Desc) as LastVoucherSeries,   (Select top(1) VN from dbo.Voucher V where V.MenuItemId = b.MenuItemId "
                     + " And IsNull(dbo.MstName(V.UserId),'Administrator')= '" + userName + "' "
                     + " Order by TransId Desc) as LastVoucherNo ,dbo.MenuItemName(dbo.GetModule(b.MenuItemParentId)) as ModuleName,"
                     + " dbo.GetModule(b.MenuItemParentId) as ModuleId,dbo.MenuItemName(b.MenuItemParentId) as SubModuleName,"
                     + " 1 as  CanView,  1 as CanSave,1 as CanPrint ,  1 as CanPrintDesign,  1 as CanReprint,1 as CanEdit, 1 as CanDelete,1 as CanExport,1 as CanEmail,1 as CanCancel,"
                     + " 0 as LockDays,0 as CanDeleteAuth,0 as CanEditAuth,0 as Import,0 as EditDays, 1  as CanConfiguration,"
                     + "b.Position as MenuItemOrder, *"
                     + " from dbo.FusilUserTransactions b "
                     + " order by Position";
            }
            else
            {
                // Unlike the admin query, this one names IsHidden, ViewId and DefaultVoucherSeries
                // explicitly and takes real per-role rights from UserRights.
                qry = "Select b.WithoutPostings as WithoutPostings,  b.MenuItemId as MenuItemId, b.MenuItemName as MenuItemName, b.BaseMenuItemId as BaseMenuItemId, b.MenuItemParentId as MenuItemParentId, "
                      + " dbo.MenuItemName(b.MenuItemParentId) as SubModuleName, dbo.GetModule(b.MenuItemParentId) as ModuleId, "
                      + " dbo.MenuItemName(dbo.GetModule(b.MenuItemParentId)) as ModuleName,  Position as Position,  "
                      + " a.CanView as  CanView,  a.CanSave as CanSave, a.CanPrint as CanPrint ,  a.CanPrintDesign as CanPrintDesign,  a.CanReprint as CanReprint, "
                      + " a.CanEdit as CanEdit,a.CanDelete as CanDelete,a.CanExport as CanExport,a.CanEmail as CanEmail,a.CanCancel as CanCancel, "
                      + " a.LockDays as LockDays,a.CanDeleteAuth as CanDeleteAuth,a.CanEditAuth as CanEditAuth,a.Import as Import,a.EditDays as EditDays, "
                      + " a.CanConfiguration  as CanConfiguration, b.IsHidden as IsHidden,b.ViewId as ViewId,"
                      + "b.Position as MenuItemOrder, "
                      + " (Select top(1) VS from dbo.Voucher V where V.MenuItemId = b.MenuItemId "
                      + " And IsNull(dbo.MstName(V.UserId),'Administrator')= '" + userName + "'"
                      + " Order by TransId Desc) as LastVoucherSeries,  (Select top(1) VN from dbo.Voucher V where V.MenuItemId = b.MenuItemId "
                      + " And IsNull(dbo.MstName(V.UserId),'Administrator')='" + userName + "' "
                      + " Order by TransId Desc) as LastVoucherNo,b.DefaultVoucherSeries as DefaultVoucherSeries "
                      + " From dbo.UserRights a "
                      + " join dbo.FusilUserTransactions b ON a.MenuItemId = b.MenuItemId "
                      + "Where CanView = 1  And a.UserRoleId = " + LoginUserSessionForDataLib._userRoleId.ToString() + " order by b.Position";
            }
            List<FusilMenuItem> FusilMenuList = new List<FusilMenuItem>();
            GetDataBaseResultHelper cHelper = new GetDataBaseResultHelper();
            DataTable FusilDt = cHelper.GetDataTableByQuery(qry);
            // A null or empty table yields an empty list.
            if (FusilDt != null && FusilDt.Rows.Count > 0)
            {
                for (int i = 0; i < FusilDt.Rows.Count; i++)
                {
                    FusilMenuItem FusilMenu = new FusilMenuItem();
                    // Read without a Contains check, so a missing column or a DBNull value throws.
                    FusilMenu._Data.MenuItemId = Convert.ToInt32(FusilDt.Rows[i]["MenuItemId"]);
                    FusilMenu._Data.BaseMenuItemId = Convert.ToInt32(FusilDt.Rows[i]["BaseMenuItemId"]);
                    FusilMenu._Data.MenuItemName = FusilDt.Rows[i]["MenuItemName"].ToString();
                    if (FusilDt.Columns.Contains("MenuItemParentId"))
                    {
                        FusilMenu._Data.MenuItemParentId = Convert.ToInt32(FusilDt.Rows[i]["MenuItemParentId"]);
                    }
                    if (FusilDt.Columns.Contains("SubModuleName"))
                    {
                        FusilMenu._Data.SubModule = FusilDt.Rows[i]["SubModuleName"].ToString();
                    }
                    // Module stays 0 when ModuleId is absent, so the override below does not
                    // apply.
                    int Module = 0;
                    if (FusilDt.Columns.Contains("ModuleId"))
                    {
                        Module = Convert.ToInt32(FusilDt.Rows[i]["ModuleId"]);
                    }
                    if (FusilDt.Columns.Contains("ModuleName"))
                    {
                        FusilMenu._Data.Module = FusilDt.Rows[i]["ModuleName"].ToString();
                    }
                    if (FusilDt.Columns.Contains("LastVoucherSeries"))
                    {
                        FusilMenu._Data.LastVoucherSeries = FusilDt.Rows[i]["LastVoucherSeries"].ToString();
                    }
                    // When the user has no voucher for this item, the subquery gives DBNull. Its
                    // text is empty, so the assignment is skipped and LastVoucherNo keeps its
                    // default.
                    if (FusilDt.Columns.Contains("LastVoucherNo") && !string.IsNullOrEmpty(FusilDt.Rows[i]["LastVoucherNo"].ToString()))
                    {
                        FusilMenu._Data.LastVoucherNo = Convert.ToInt32(FusilDt.Rows[i]["LastVoucherNo"]);
                    }
                    // A module id of 2 replaces the ModuleName read above with the sub-module
                    // name, so this must run after both reads.
                    if (Module.Equals(2))
                    {
                        FusilMenu._Data.Module = FusilMenu._Data.SubModule;
                    }
                    if (FusilDt.Columns.Contains("CanView"))
                    {
                        FusilMenu._Data.CanView = Convert.ToInt32(FusilDt.Rows[i]["CanView"]);
                    }
                    if (FusilDt.Columns.Contains("CanSave"))
                    {
                        FusilMenu._Data.CanSave = Convert.ToInt32(FusilDt.Rows[i]["CanSave"]);
                    }
                    if (FusilDt.Columns.Contains("CanPrint"))
                    {
                        FusilMenu._Data.CanPrint = Convert.ToInt32(FusilDt.Rows[i]["CanPrint"]);
                    }
                    if (FusilDt.Columns.Contains("CanPrintDesign"))
                    {
                        FusilMenu._Data.CanPrintDesign = Convert.ToInt32(FusilDt.Rows[i]["CanPrintDesign"]);
                    }
                    if (FusilDt.Columns.Contains("CanReprint"))
                    {
                        FusilMenu._Data.CanReprint = Convert.ToInt32(FusilDt.Rows[i]["CanReprint"]);
                    }
                    if (FusilDt.Columns.Contains("CanEdit"))
                    {
                        FusilMenu._Data.CanEdit = Convert.ToInt32(FusilDt.Rows[i]["CanEdit"]);
                    }
                    if (FusilDt.Columns.Contains("CanEmail"))
                    {
                        FusilMenu._Data.CanEmail = Convert.ToInt32(FusilDt.Rows[i]["CanEmail"]);
                    }
                    if (FusilDt.Columns.Contains("CanDelete"))
                    {
                        FusilMenu._Data.CanDelete = Convert.ToInt32(FusilDt.Rows[i]["CanDelete"]);
                    }
                    if (FusilDt.Columns.Contains("CanConfiguration"))
                    {
                        FusilMenu._Data.CanConfiguration = Convert.ToInt32(FusilDt.Rows[i]["CanConfiguration"]);
                    }
                    FusilMenu._Data.Module = FusilMenu._Data.Module;
                    FusilMenu._Data.MenuItemParentId = FusilMenu._Data.MenuItemParentId;
                    // The type is fixed at 2 in code, separating transactions from user masters.
                    FusilMenu._Data.MenuItemTypeId = 2;
                    if (FusilDt.Columns.Contains("IsHidden"))
                    {
                        FusilMenu._Data.MenuItemHide = Convert.ToInt32(FusilDt.Rows[i]["IsHidden"]);
                    }
                    if (FusilDt.Columns.Contains("EditDays"))
                    {
                        FusilMenu._Data.EditDays = Convert.ToInt32(FusilDt.Rows[i]["EditDays"]);
                    }
                    // The CanEditAuth column is stored in EditAuth.
                    if (FusilDt.Columns.Contains("CanEditAuth"))
                    {
                        FusilMenu._Data.EditAuth = Convert.ToInt32(FusilDt.Rows[i]["CanEditAuth"]);
                    }
                    if (FusilDt.Columns.Contains("LockDays"))
                    {
                        FusilMenu._Data.LockDays = Convert.ToInt32(FusilDt.Rows[i]["LockDays"]);
                    }
                    // TryParse turns a null or non-numeric order into 0 instead of throwing.
                    if (FusilDt.Columns.Contains("MenuItemOrder"))
                    {
                        int p = 0;
                        int.TryParse(FusilDt.Rows[i]["MenuItemOrder"].ToString(), out p);
                        FusilMenu._Data.MenuItemOrder = p;
                    }
                    // ViewId uses the same TryParse rule, so a missing value gives 0.
                    if (FusilDt.Columns.Contains("ViewId"))
                    {
                        int p = 0;
                        int.TryParse(FusilDt.Rows[i]["ViewId"].ToString(), out p);
                        FusilMenu._Data.ViewId = p;
                    }
                    FusilMenu._Data.UserTransaction = true;
                    // Read unconditionally, so it throws if the column is missing or null.
                    FusilMenu._Data.WithoutPostings = Convert.ToInt32(FusilDt.Rows[i]["WithoutPostings"]);
                    if (FusilDt.Columns.Contains("DefaultVoucherSeries"))
                    {
                        // The default voucher series is kept in Tag as text.
                        FusilMenu._Data.Tag = FusilDt.Rows[i]["DefaultVoucherSeries"].ToString();
                    }
                    FusilMenuList.Add(FusilMenu);

                }
            }
            return FusilMenuList;
        }
    }
}
