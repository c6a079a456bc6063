/*
 * Holds the form state for one user role master and the list of role types it can be assigned, and
 * turns it into XML for saving. UserRoleMstXElementData wraps the base master element from
 * MastersHelper in a Mst root. It adds a UserRoleType child, built by GetBrachesData from the
 * selected role type.
 */
using System.Collections.Generic;
using CalroVio.Enums;
using RalsaZa.ToolModels;
using TellaDex.Helpers;
using SyveNix.Helpers;
using CalveRel.Constants;
using System.Xml.Linq;

namespace SyveNix.ViewModels
{
    public class UserRoleMstViewModel
    {
        public UserRoleMstData _userRoleMstData;
        public List<MstType> GroupList { get; set; }
        public List<CommonMstData> RoleTypeList = new List<CommonMstData>();

        public UserRoleMstViewModel()
        {
            _userRoleMstData = new UserRoleMstData();
            GroupList = new List<MstType>();
            RoleTypeList = new MstListHelper().GetCommonMstDataList(MstTypeId.FI_UserRole);
        }
        public XElement UserRoleMstXElementData()
        {
            XElement xMst = new XElement("Mst");
            XElement masterXElementMstData = new MastersHelper().GetMasterDataXElement(_userRoleMstData.BaseData);
            // Any role type id of 0 or more adds the child, so only a negative id leaves it out.
            // RoleTypeData must be non-null here, and it is null right after ClearingValues.
            if (_userRoleMstData.RoleTypeData.Id >= 0)
            {
                XElement xElementBranches = GetBrachesData();
                masterXElementMstData.Add(xElementBranches);
            }
            xMst.Add(masterXElementMstData);
            return xMst;
        }
        XElement MasterXElementData()
        {
            XElement xBase;
            xBase = new XElement("MstData",
                new XAttribute("MstId", _userRoleMstData.BaseData.Id),
                new XAttribute("Name", _userRoleMstData.BaseData.Name.Trim()),
                new XAttribute("TypeId", _userRoleMstData.BaseData.TypeId),
                new XAttribute("ParentId", _userRoleMstData.BaseData.ParentId),
                new XAttribute("Code", _userRoleMstData.BaseData.Code.Trim()),
                new XAttribute("Description", _userRoleMstData.BaseData.Description.Trim()),
                new XAttribute("Inactive", _userRoleMstData.BaseData.Inactive),
                new XAttribute("GroupId", _userRoleMstData.BaseData.GroupId)
             );
            return xBase;
        }
        /// <summary>
        /// Builds the single UserRoleTypeData row linking this master (MstId) to the chosen role
        /// type id, with MenuItemId taken from the record's TypeId.
        /// </summary>
        XElement GetBrachesData()
        {
            XElement xBranch;
            xBranch = new XElement("UserRoleType",
                  new XElement("UserRoleTypeData",
                        new XAttribute("MenuItemId", _userRoleMstData.BaseData.TypeId),
                        new XAttribute("MstId", _userRoleMstData.BaseData.Id),
                        new XAttribute("UserRoleTypeId", _userRoleMstData.RoleTypeData.Id)
                  )
            );
            return xBranch;
        }

        /// <summary>
        /// Resets the text fields and drops the role type selection, which must be chosen again
        /// before the next XML build.
        /// </summary>
        public void ClearingValues()
        {
            _userRoleMstData.BaseData.Name = string.Empty;
            _userRoleMstData.BaseData.Code = string.Empty;
            _userRoleMstData.BaseData.Description = string.Empty;
            _userRoleMstData.RoleTypeData = null;
        }
    }
}
