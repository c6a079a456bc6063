/*
 * Holds the user master form state, together with the role and branch lists it picks from, and
 * turns a user into XML for saving. GetUserXElement is the main entry. It takes the base master
 * element from MastersHelper and appends credentials, an optional voucher series, the discount
 * rate and the applicable branches. For a record with GroupId 0 it also appends a freshly numbered
 * user code row. UserRole and ConfigRole must be set before it is called, because the credential
 * and branch builders read their Id. ClearingValues leaves them null, so they have to be picked
 * again after a reset.
 */
using CalveRel.Constants;
using RalsaZa.DataModels;
using System.Collections.Generic;
using CalroVio.Enums;
using System.Xml.Linq;
using SyveNix.Helpers;
using BelveLin.Helpers;
using RalsaZa.ToolModels;
using TellaDex.Helpers;

namespace SyveNix.ViewModels
{
    public class UserMstViewModel
    {
        /// <summary>
        /// The single shared record that every builder reads and ClearingValues resets.
        /// </summary>
        public UserMstData _userData;
        public List<CommonMstData> _userRoleList;
        public List<CommonMstData> _userBranchesList;

        public UserMstViewModel()
        {
            _userData = new UserMstData();
            _userRoleList = GetUserRoleList();
            _userBranchesList = GetUserBranchesList();
        }

        List<CommonMstData> GetUserRoleList()
        {
            return new MstListHelper().GetCommonMstDataList(MstTypeId.FI_UserRoles);
        }

        /// <summary>
        /// Builds the branch picker list. A fixed entry with Id 1 named All Branches always comes
        /// first, followed by the branch masters from MastersHelper, so the list has at least that
        /// one entry even when the call returns an empty list.
        /// </summary>
        List<CommonMstData> GetUserBranchesList()
        {
            List<CommonMstData> tmps = new List<CommonMstData>();
            CommonMstData cmd = new CommonMstData();
            cmd.Id = 1;
            cmd.Name = "All Branches";
            tmps.Add(cmd);
            tmps.AddRange(new MastersHelper().GetTop50MastersFromDataBase(MstTypeId.FI_Branches, MasterType.Branch));
            return tmps;
        }

        /// <summary>
        /// Resets the fields the form edits, including the applicable branches. Id, TypeId and
        /// GroupId keep their values.
        /// </summary>
        public void ClearingValues()
        {
            _userData.BaseData.Name = string.Empty;
            _userData.Password = string.Empty;
            _userData.UserRole = null;
            _userData.ConfigRole = null;
            _userData.VoucherSeriesText = string.Empty;
            _userData.BaseData.Code = string.Empty;
            _userData.BaseData.Description = string.Empty;
            _userData.UserCodeId = 0;
            _userData.MaxDiscountRate = 0;
            _userData.SysCode = string.Empty;
            _userData.AppBranchesDataSource.Clear();
        }

        public XElement GetUserXElement()
        {
            XElement xMst = new XElement("Mst");
            XElement masterXElementMstData = new MastersHelper().GetMasterDataXElement(_userData.BaseData);
            XElement xUserCredentialData = GetUserCredentialsXelementData();
            masterXElementMstData.Add(xUserCredentialData);
            // The voucher series element is added only for non-empty text. Discount and branches
            // are always added, and branches may be an empty Branches element.
            if (!string.IsNullOrEmpty(_userData.VoucherSeriesText))
            {
                XElement xVoucherSeriesText = GetMstVoucherSeriesTextXElementData();
                masterXElementMstData.Add(xVoucherSeriesText);
            }
            XElement xMaxDiscountRate = GetMaxDiscountRateXElementData();
            masterXElementMstData.Add(xMaxDiscountRate);
            XElement xBranches = GetBranchesXElementData();
            masterXElementMstData.Add(xBranches);
            // Only a GroupId of 0 receives a new MstUserId row; any other GroupId skips the user
            // code lookup.
            if (_userData.BaseData.GroupId == 0)
            {
                XElement xUserId = GetMstUserIdXElementData();
                masterXElementMstData.Add(xUserId);
            }
            xMst.Add(masterXElementMstData);
            return xMst;
        }
        XElement GetMstUserIdXElementData()
        {
            // Asks the database for the next user code as one above the current maximum, so a
            // maximum of 14 gives 15. A null or empty result string is replaced by the fixed value
            // below.
            string query = " select Max(UserCodeId) +1 as UserCodeId from dbo.MstUserId";
            string res = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (string.IsNullOrEmpty(res))
            {
                res = "11";
            }
            XElement xUserId = new XElement("MstUserId",
                new XElement("MstUserIdData",
                        new XAttribute("MenuItemId", _userData.BaseData.TypeId),
                        new XAttribute("UserCodeId", res),
                        new XAttribute("TransId", _userData.BaseData.TypeId),
                        new XAttribute("MstId", _userData.BaseData.Id)
                  )
            );
            return xUserId;
        }
        /// <summary>
        /// Builds a flat MstData element for a user. MenuItemId, TransId and TypeId are fixed to
        /// FI_UserDetails regardless of the record's own TypeId, with ParentId and GroupId 0 and
        /// Inactive "0". It reads UserRole.Id, so a role must be set.
        /// </summary>
        public XElement GetMasterXElement()
        {
            XElement xBase;
            xBase = new XElement("MstData",
                new XAttribute("MenuItemId", System.Convert.ToInt32(MstTypeId.FI_UserDetails)),
                new XAttribute("TransId", System.Convert.ToInt32(MstTypeId.FI_UserDetails)),
                new XAttribute("MstId", _userData.BaseData.Id),
                new XAttribute("Name", _userData.BaseData.Name),
                new XAttribute("TypeId", System.Convert.ToInt32(MstTypeId.FI_UserDetails)),
                new XAttribute("ParentId", 0),
                new XAttribute("UserPassword", _userData.Password),
                new XAttribute("UserRoleId", _userData.UserRole.Id),
                new XAttribute("VoucherSeriesText", _userData.VoucherSeriesText),
                new XAttribute("Code", _userData.BaseData.Code),
                new XAttribute("Description", _userData.BaseData.Description),
                new XAttribute("Inactive", "0"),
                new XAttribute("GroupId", 0)
             );
            return xBase;
        }
        /// <summary>
        /// MaxDiscountRate and SysCode travel together in one row keyed by the record's TypeId and
        /// Id.
        /// </summary>
        XElement GetMaxDiscountRateXElementData()
        {
            XElement xMaxDiscountRate = new XElement("MaxDiscountRate",
                new XElement("MaxDiscountRateData",
                        new XAttribute("MenuItemId", _userData.BaseData.TypeId),
                        new XAttribute("TransId", _userData.BaseData.TypeId),
                        new XAttribute("MstId", _userData.BaseData.Id),
                        new XAttribute("MaxDiscountRate", _userData.MaxDiscountRate),
                        new XAttribute("SysCode", _userData.SysCode)
                  )
            );
            return xMaxDiscountRate;
        }
        /// <summary>
        /// Emits one BranchesData row per applicable branch, with RNo counting from 1 in list
        /// order, so two branches give RNo 1 and 2. An empty list returns a bare Branches element.
        /// Every row also repeats the user's role id.
        /// </summary>
        public XElement GetBranchesXElementData()
        {
            XElement xBranches = new XElement("Branches");
            if (_userData.AppBranchesDataSource.Count > 0)
            {
                int count = 0;
                foreach (UserRoleApplicableBranchesData data in _userData.AppBranchesDataSource)
                {
                    count++;
                    XElement xBranchesData = new XElement("BranchesData",
                        new XAttribute("MenuItemId", System.Convert.ToInt32(MstTypeId.FI_UserDetails)),
                        new XAttribute("TransId", System.Convert.ToInt32(MstTypeId.FI_UserDetails)),
                        new XAttribute("RNo", count),
                        new XAttribute("UserId", _userData.BaseData.Id),
                        new XAttribute("UserRoleId", _userData.UserRole.Id),
                        new XAttribute("BranchId", data.Branch.Id)
                    );
                    xBranches.Add(xBranchesData);
                }
            }
            return xBranches;
        }
        /// <summary>
        /// Packs the name, password, role id and config role id into one row, so both UserRole and
        /// ConfigRole must be non-null here.
        /// </summary>
        public XElement GetUserCredentialsXelementData()
        {
            XElement xElementUserCred = new XElement("UserCredentials",
                new XElement("UserCredentialsData",
                    new XAttribute("UserId", _userData.BaseData.Id),
                    new XAttribute("UserName", _userData.BaseData.Name),
                    new XAttribute("UserPassword", _userData.Password),
                    new XAttribute("UserRoleId", _userData.UserRole.Id),
                    new XAttribute("UserConfigRoleId", _userData.ConfigRole.Id)
                )
            );
            return xElementUserCred;
        }        
        /// <summary>
        /// Keyed to the FI_UserDetails type rather than the record's TypeId. GetUserXElement calls
        /// it only when VoucherSeriesText is non-empty.
        /// </summary>
        public XElement GetMstVoucherSeriesTextXElementData()
        {
            XElement xVoucherSeriesText = new XElement("MstVoucherSeriesText",
                    new XElement("MstVoucherSeriesTextData",
                        new XAttribute("MenuItemId", System.Convert.ToInt32(MstTypeId.FI_UserDetails)),
                        new XAttribute("TransId", System.Convert.ToInt32(MstTypeId.FI_UserDetails)),
                        new XAttribute("MstId", _userData.BaseData.Id),
                        new XAttribute("VoucherSeriesText", _userData.VoucherSeriesText)
                    )
            );
            return xVoucherSeriesText;
        }
    }
}
