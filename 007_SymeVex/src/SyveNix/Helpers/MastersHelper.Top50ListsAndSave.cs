using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BelveLin.Helpers;
using TellaDex.Helpers;
using CalroVio.Enums;
using CalveRel.Constants;
using RalsaZa.DataModels;

namespace SyveNix.Helpers
{
    /// <summary>
    /// The members of MastersHelper that the other pieces and the view models call: the master
    /// search requests, the top 50 lists, the party list parsing and the MstData element of a save.
    /// </summary>
    public partial struct MastersHelper
    {
        #region Search requests
        /// <summary>
        /// Builds the search request: one MstData with the Name pattern, one GroupData per type
        /// id, the barcode types for products, and a final GroupData whose GroupId is chosen by
        /// productsType (0 groups only, 1 masters only, 2 both, any other value masters only).
        /// </summary>
        private XElement GetXElementForMastersSerachByGivenAttributes(List<int> mstType, int productsType, string name)
        {
            XElement xelemResult = new XElement("Mst");
            xelemResult.Add(new XElement("MstData",
                                            new XAttribute("Name", name)));

            foreach (int item in mstType)
            {
                XElement GroupDataListElem = new XElement("GroupData");
                GroupDataListElem.Add(new XAttribute("TypeId", item));
                xelemResult.Add(GroupDataListElem);
            }

            if (Convert.ToInt32(MasterType.Products) == productsType)
            {
                xelemResult.Add(new XElement("BarcodeData", new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.Solveno920Mst))),
                                new XElement("BarcodeData", new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.RalmezaMst))),
                                new XElement("BarcodeData", new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.CydeNoMst))),
                                new XElement("BarcodeData", new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.LorbezaMst))));
            }

            XElement xelem = new XElement("GroupData");
            switch (productsType)
            {
                case 0:
                    xelem.Add(new XAttribute("GroupId", 1));
                    break;
                case 2:
                    xelem.Add(new XAttribute("GroupId", 0));
                    xelemResult.Add(new XElement("GroupData", new XAttribute("GroupId", 1)));
                    break;
                default:
                    xelem.Add(new XAttribute("GroupId", 0));
                    break;
            }
            xelemResult.Add(xelem);

            return xelemResult;
        }

        /// <summary>
        /// Builds the search request of one type filtered on the IsInventory flag of the products.
        /// </summary>
        private XElement GetXElementForMastersSerachByGivenAttributesForIsInventory(int mstType, int productsType, string name, bool isInventory)
        {
            return new XElement("Mst",
                       new XElement("MstData",
                           new XAttribute("TypeId", mstType),
                           new XAttribute("Name", name),
                           new XAttribute("IsInventory", Convert.ToInt32(isInventory))),
                       new XElement("GroupData", new XAttribute("GroupId", 0)));
        }
        #endregion

        #region Top 50 lists
        public List<CommonMstData> GetTop50MastersFromDataBase(MstTypeId type, MasterType masterType)
        {
            return GetTop50MastersFromDataBase(new List<int> { Convert.ToInt32(type) }, masterType);
        }

        public List<CommonMstData> GetTop50MastersFromDataBase(int typeId, MasterType masterType)
        {
            return GetTop50MastersFromDataBase(new List<int> { typeId }, masterType);
        }

        /// <summary>
        /// The first 50 masters of the given types; masterType decides whether groups, masters or
        /// both are listed. An empty reply gives an empty list.
        /// </summary>
        public List<CommonMstData> GetTop50MastersFromDataBase(List<int> mstTypeList, MasterType masterType)
        {
            List<CommonMstData> result = new List<CommonMstData>();

            XElement xelemValue = GetInputXElementForTop50Masters(mstTypeList, Convert.ToInt32(masterType));
            string resultDataStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.spMstOpsWApi.ToString(), xelemValue, OldTransTypes.GetTop50CommonMstDataList.ToString());

            if (!string.IsNullOrEmpty(resultDataStr))
            {
                XElement resultXml = new CommonHelper().ConvertStringToXElement(resultDataStr);
                if (resultXml != null && resultXml.HasElements)
                {
                    foreach (XElement dataXelem in resultXml.Elements())
                    {
                        result.Add(GetCommonMstData(dataXelem));
                    }
                }
            }
            return result;
        }

        public List<PartyMstData> GetTop50PartyMstDataList(MstTypeId type)
        {
            return GetTop50PartyMstDataList(new List<int> { Convert.ToInt32(type) });
        }

        /// <summary>
        /// The first 50 parties of the given types, one PartyMstData element per type in the
        /// request.
        /// </summary>
        public List<PartyMstData> GetTop50PartyMstDataList(List<int> mstTypeList)
        {
            List<PartyMstData> partyMstDataList = new List<PartyMstData>();

            XElement xEle = new XElement(CommonConstants.PartyMst);
            foreach (int typeId in mstTypeList)
            {
                xEle.Add(new XElement(CommonConstants.PartyMstData, new XAttribute(CommonConstants.TypeId, typeId)));
            }

            string result = new DataConnHelper().GetResultFromDataBase(OldSPNames.PartyMstSP.ToString(), xEle, OldTransTypes.GetTop50PartyMstDataList.ToString());

            if (!string.IsNullOrEmpty(result))
            {
                XElement xmlResult = new CommonHelper().ConvertStringToXElement(result);
                if (xmlResult != null)
                {
                    partyMstDataList = AddPartyMstDataToList(xmlResult);
                }
            }
            return partyMstDataList;
        }
        #endregion

        #region Parties and groups
        /// <summary>
        /// One PartyMstData per child element of the reply, in the order returned.
        /// </summary>
        public List<PartyMstData> AddPartyMstDataToList(XElement partyMstXElement)
        {
            List<PartyMstData> partyMstList = new List<PartyMstData>();

            if (partyMstXElement != null && partyMstXElement.HasElements)
            {
                foreach (XElement typeXEle in partyMstXElement.Elements())
                {
                    partyMstList.Add(GetPartyMstData(typeXEle));
                }
            }
            return partyMstList;
        }

        /// <summary>
        /// The party of the given id, read from the database; an id that is not a positive number
        /// gives an empty PartyMstData.
        /// </summary>
        public PartyMstData GetPartyMstData(string strid)
        {
            long id = 0;
            if (long.TryParse(strid, out id) && id > 0)
            {
                return GetPartyMstDataById(id);
            }
            return new PartyMstData();
        }

        /// <summary>
        /// The first group of the list with the given id, or an empty MstType.
        /// </summary>
        public MstType GetMstTypeDataByGivenList(long id, List<MstType> groupList)
        {
            if (id > 0 && groupList != null && groupList.Count > 0)
            {
                var selected = groupList.Where(x => x.Id.Equals(id)).ToList();
                if (selected.Count > 0)
                {
                    return selected[0];
                }
            }
            return new MstType();
        }
        #endregion

        #region Save
        /// <summary>
        /// The MstData element of a master save, stamped with the user, machine and the current
        /// date and time. Types below 1100 share the common-masters role, as in the duplicate
        /// checks; from 1100 up the type id is the role id.
        /// </summary>
        public XElement GetMasterDataXElement(CommonMstData baseData)
        {
            string createdDate = DateTime.Now.ToString("yyyy-MM-dd");
            string createdTime = DateTime.Now.ToString("HH:mm:ss");

            if (baseData.TypeId < 1100)
            {
                baseData.RoleId = Convert.ToInt32(MstRoleId.CommonMasters);
            }
            else
            {
                baseData.RoleId = baseData.TypeId;
            }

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
                       new XAttribute("UserId", LoginUserSessionForDataLib._userId),
                       new XAttribute("CreatedDate", createdDate),
                       new XAttribute("CreatedTime", createdTime),
                       new XAttribute("MachineId", LoginUserSessionForDataLib._SysCode));
        }
        #endregion
    }
}
