/*
 * Reads and updates master records by building a small XML request, usually a "Mst" root with a
 * "MstData" child whose attributes carry the inputs. The request goes to
 * DataConnHelper.GetResultFromDataBase together with a stored-procedure name and a
 * transaction-type string, and the returned XML string is parsed into data objects. The list
 * methods all work the same way: an empty or null result string gives an empty list, and each
 * child element of the parsed root becomes one item. The by-id lookups first search a list the
 * caller passes in, then fetch from the database on a miss and append the fetched record to that
 * list, so repeated calls with the same list avoid a second fetch.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

namespace SyveNix.Helpers
{
    public partial struct MastersHelper
    {
        private MstListHelper _mh;

        #region Private Methods
        /// <summary>
        /// By this newly we will close the existing view and will create new
        /// </summary>
        /// <param name="_fmData"></param>
        public void NewMenuCallingWhenRefreshTransaction(LandevelMenuItemData _fmData)
        {
            // The flag is raised only for the duration of AssignScreenToContentPanel, so that call
            // can tell a refresh apart from an ordinary menu click; it is lowered straight
            // afterwards so later navigation is not treated as a refresh.
            LoginUserSession.refreshClicked = true;
            this.AssignScreenToContentPanel(_fmData.MenuItemId, LoginUserSession._mainWindowPanelmenuItemList);
            LoginUserSession.refreshClicked = false;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the matching item or an empty ItemMstData; callers can test the result with
        /// BaseData.Id &gt; 0. For example, "abc" or "0" gives the empty result without touching
        /// the database. For "12" with a list that holds id 12, the cached entry is returned; if 12
        /// is not in the list, the item is fetched and appended.
        /// </summary>
        public ItemMstData GetItemMstDataByGivenList(string idString, List<ItemMstData> itemList)
        {
            long id = 0;
            if (long.TryParse(idString,out id))
            {
                // A non-empty list is searched first; a null or empty list goes to the else-if
                // branch and is fetched directly.
                if (id > 0 && itemList != null && itemList.Count > 0)
                {
                    List<ItemMstData> data = itemList.Where(x => x.BaseData.Id.Equals(id)).ToList();
                    if (data != null && data.Count > 0)
                    {
                        // If duplicate ids are present, the first match in list order wins. ToList
                        // never returns null, so the else branch runs only when the list has no
                        // match.
                        return data[0];
                    }
                    else
                    {
                        ItemMstData resultedData = GetProductMstItemMstDataById(id);
                        // A fetched record counts as found only when its id is positive; otherwise
                        // control falls through to the empty result at the end.
                        if (resultedData.BaseData.Id > 0)
                        {
                            itemList.Add(resultedData);
                            return resultedData;
                        }
                    }
                }
                else if (id > 0)
                {
                    ItemMstData resultedData = GetProductMstItemMstDataById(id);
                    if (resultedData.BaseData.Id > 0)
                    {
                        // A null list is allowed here, and the fetched item is then returned
                        // without being cached.
                        if (itemList != null)
                        {
                            itemList.Add(resultedData);
                        }
                        return resultedData;
                    }
                }
            }

            return new ItemMstData();
        }
        /// <summary>
        /// When products are loaded on demand, no query runs and an empty list is returned;
        /// otherwise the request is &lt;Mst&gt;&lt;MstData TypeId="n"/&gt;&lt;/Mst&gt;, where n is
        /// the integer value of the type.
        /// </summary>
        public List<ItemMstData> GetTop50ItemMstDataList(MstTypeId type)
        {
            List<ItemMstData> result = new List<ItemMstData>();

            if (!LoginUserOptions.GetProductsOnDemand)
            {
                XElement xelemValue = new XElement("Mst",
                               new XElement("MstData",
                                       new XAttribute("TypeId", Convert.ToInt32(type))));

                String resultDataStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.spItemMstOpsWApi.ToString(), xelemValue, OldTransTypes.GetTop50ItemMstDataListByTypeId.ToString());

                if (!String.IsNullOrEmpty(resultDataStr))
                {
                    // This uses CommonHelper's converter rather than XElement.Parse, and its
                    // result is checked for null before any child element is read.
                    XElement resultXml = new CommonHelper().ConvertStringToXElement(resultDataStr);

                    if (resultXml != null && resultXml.HasElements)
                    {
                        foreach (XElement dataXelem in resultXml.Elements())
                        {
                            ItemMstData ItemMstData = GetItemMstData(dataXelem);
                            result.Add(ItemMstData);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the raw result string of the procedure unchanged; the caller reads it to tell
        /// success from failure.
        /// </summary>
        public String InactiveDataProcess(long mstId)
        {
            XElement xelemValue = new XElement("Mst",
                            new XElement("MstData",
                                    new XAttribute("MstId", mstId)));

            return new DataConnHelper().GetResultFromDataBase(OldSPNames.spMstOpsWApi.ToString(), xelemValue, OldTransTypes.InactiveMastersData.ToString());
        }

        /// <summary>
        /// Only baseData.Id is read from baseData; the new name goes in as the Name attribute next
        /// to it.
        /// </summary>
        public String RenameDataProcess(String newName, CommonMstData baseData)
        {
            XElement xelemValue = new XElement("Mst",
                            new XElement("MstData",
                                    new XAttribute("MstId", baseData.Id),
                                    new XAttribute("Name", newName)));
            return new DataConnHelper().GetResultFromDataBase(OldSPNames.spMstOpsWApi.ToString(), xelemValue, OldTransTypes.RenameMstData.ToString());
        }

        /// <summary>
        /// Sends only the type id, under the ActiveMastersData transaction type, and returns the
        /// raw result string.
        /// </summary>
        public String ShowInactiveDataProcess(int typeId)
        {
            XElement xelemValue = new XElement("Mst",
                            new XElement("MstData",
                                    new XAttribute("TypeId", typeId)));

            return new DataConnHelper().GetResultFromDataBase(OldSPNames.spMstOpsWApi.ToString(), xelemValue, OldTransTypes.ActiveMastersData.ToString());
        }
        /// <summary>
        /// Sends the record id and its new parent id together, and returns the raw result string.
        /// </summary>
        public String MoveMasterDataProcess(long mstId, long parentId)
        {
            XElement xelemValue = new XElement("Mst",
                            new XElement("MstData",
                                          new XAttribute("MstId", mstId),
                                          new XAttribute("ParentId", parentId)));
            return new DataConnHelper().GetResultFromDataBase(OldSPNames.spMstOpsWApi.ToString(), xelemValue, OldTransTypes.MoveMasterData.ToString());
        }
        
        /// <summary>
        /// A string that fails to parse leaves id at 0, so the empty PartyMstData is returned. For
        /// a positive id, partyList must not be null, because Where throws ArgumentNullException on
        /// a null source.
        /// </summary>
        public PartyMstData GetPartyMstDataByGivenList(string strid, List<PartyMstData> partyList)
        {
            long id = 0;
            long.TryParse(strid, out id);
            if (id > 0)
            {
                List<PartyMstData> data = partyList.Where(x => x.BaseData.Id.Equals(id)).ToList();
                if (data.Count > 0)
                {
                    return data[0];
                }
                else
                {
                    // The id goes back to a string because GetPartyMstData takes its id as a
                    // string.
                    PartyMstData resultedData = GetPartyMstData(id.ToString());
                    if (resultedData.BaseData.Id > 0)
                    {
                        // Only records with a positive id are added to the caller's list, so the
                        // list never caches a not-found result.
                        partyList.Add(resultedData);
                        return resultedData;
                    }
                }
            }

            return new PartyMstData();
        }
        /// <summary>
        /// Same logic as the string overload, but without the parsing step: a zero or negative id
        /// gives the empty PartyMstData, and a positive id needs a non-null list.
        /// </summary>
        public PartyMstData GetPartyMstDataByGivenList(long id, List<PartyMstData> partyList)
        {
            if (id > 0)
            {
                List<PartyMstData> data = partyList.Where(x => x.BaseData.Id.Equals(id)).ToList();
                if (data.Count > 0)
                {
                    return data[0];
                }
                else
                {
                    PartyMstData resultedData = GetPartyMstData(id.ToString());
                    if (resultedData.BaseData.Id > 0)
                    {
                        partyList.Add(resultedData);
                        return resultedData;
                    }
                }
            }

            return new PartyMstData();
        }
        /// <summary>
        /// The result holds exactly what GetTop50MastersFromDataBase returns for the given type
        /// list and master type, copied into a new list.
        /// </summary>
        public List<CommonMstData> GetPartyListWithCashAndBankAccountsBasedOnBranch(List<int> mstTypeList, MasterType masterType, CommonMstData branch)
        {
            //get data from database
            List<CommonMstData> result = new List<CommonMstData>();

            result.AddRange((from cData in GetTop50MastersFromDataBase(mstTypeList, masterType) select cData));
            return result;
        }

        /// <summary>
        /// Each returned element must carry MstId and Name attributes. A missing attribute throws
        /// NullReferenceException at .Value, and a MstId that is not a valid Int64 makes
        /// Convert.ToInt64 throw.
        /// </summary>
        public List<MstType> GetGroupList(MstTypeId type)
        {
            List<MstType> result = new List<MstType>();

            XElement xelemValue = new XElement("Mst",
                                               new XElement("MstData",
                                                       new XAttribute("TypeId", Convert.ToInt32(type))));

            String resultDataStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.spMstOpsWApi.ToString(), xelemValue, OldTransTypes.GetGroupList.ToString());

            if (!String.IsNullOrEmpty(resultDataStr))
            {
                XElement resultXml = new CommonHelper().ConvertStringToXElement(resultDataStr);

                if (resultXml != null && resultXml.HasElements)
                {
                    foreach (XElement dataXelem in resultXml.Elements())
                    {
                        MstType CommonMstData = new MstType();
                        CommonMstData.Id = Convert.ToInt64(dataXelem.Attribute("MstId").Value);
                        CommonMstData.Name = dataXelem.Attribute("Name").Value;
                        result.Add(CommonMstData);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// XElement.Parse throws on a malformed result string; an empty one skips straight to the
        /// Accounts step.
        /// </summary>
        public List<CommonMstData> GetCommonMasterListInCommonMstDataFormatForBranchWise(List<int> mstTypeList, MasterType productsType, string name, long parentId, long branchId)
        {
            List<CommonMstData> result = new List<CommonMstData>();

            string resultDataStr = string.Empty;
            resultDataStr = GetResultFromDBCommonMastersDataForBranchWise(productsType, mstTypeList, name, parentId, branchId);

            if (!String.IsNullOrEmpty(resultDataStr))
            {
                XElement resultXml = XElement.Parse(resultDataStr);

                if (resultXml != null && resultXml.HasElements)
                {
                    foreach (XElement dataXelem in resultXml.Elements())
                    {
                        CommonMstData CommonMstData = _mh.GetCommonMstDataByGivenXElement(dataXelem);
                        result.Add(CommonMstData);
                    }
                }
            }

            // Enum values are compared as integers because productsType and MasterType.Accounts
            // are read through Convert.ToInt32.
            if (Convert.ToInt32(productsType) == Convert.ToInt32(MasterType.Accounts))
            {
                PartyMstData pmData = GetPDCAccount();
                if (pmData.BaseData.Id > 0)
                {
                    // The record from GetPDCAccount is appended only when no row with the same id
                    // is already present, so it never appears twice. If its id is not positive,
                    // nothing is added.
                    List<CommonMstData> isExist = result.Where(x => x.Id.Equals(pmData.BaseData.Id)).ToList();
                    if (isExist != null && isExist.Count == 0)
                    {
                        result.Add(pmData.BaseData);
                    }
                }
            }

            return result;
        }

        #region Private Methods
        #region BranchWise

        /// <summary>
        /// Builds the branch-filtered request and sends it to spTransferOps under the
        /// GetTop50AccountsAndPartyMstDataListForBranch transaction type. It returns an empty
        /// string only if the data call itself returns one.
        /// </summary>
        private string GetResultFromDBCommonMastersDataForBranchWise(MasterType masterType, List<int> mstTypeList, string name, long parentId, long branchId)
        {
            string resultDataStr = string.Empty;

            if (Convert.ToInt32(masterType) == Convert.ToInt32(MasterType.PartyAccount))
            {
                XElement xelemValue = GetXElementForMastersSerachByGivenAttributesForBranchWise(mstTypeList, Convert.ToInt32(masterType), name, branchId);
                resultDataStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.spTransferOps.ToString(), xelemValue, OldTransTypes.GetTop50AccountsAndPartyMstDataListForBranch.ToString());
            }
            else
            {
                XElement xelemValue = GetXElementForMastersSerachByGivenAttributesForBranchWise(mstTypeList, Convert.ToInt32(masterType), name, branchId);
                resultDataStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.spTransferOps.ToString(), xelemValue, OldTransTypes.GetTop50AccountsAndPartyMstDataListForBranch.ToString());
            }
            return resultDataStr;
        }

        /// <summary>
        /// Produces a request like &lt;Mst&gt;&lt;MstData Name BranchId/&gt;, then one GroupData
        /// TypeId element per entry of mstType, optional BarcodeData elements, and GroupId elements
        /// at the end. For example, mstType [5,7], productsType 1, name "ab" and branch 3 give
        /// MstData Name="ab" BranchId="3", then GroupData TypeId="5", then TypeId="7", then
        /// GroupData GroupId="0". A null name throws, because the XAttribute constructor rejects a
        /// null value.
        /// </summary>
        private XElement GetXElementForMastersSerachByGivenAttributesForBranchWise(List<int> mstType, int productsType, string name, long branchId)
        {
            XElement xelemResult = new XElement("Mst");
            xelemResult.Add(new XElement("MstData",
                                            new XAttribute("Name", name),
                                            new XAttribute("BranchId", branchId)));

            // Order matters only as the order of the GroupData elements; an empty list adds no
            // TypeId elements at all.
            foreach (int item in mstType)
            {
                XElement GroupDataListElem = new XElement("GroupData");
                GroupDataListElem.Add(new XAttribute("TypeId", item));
                xelemResult.Add(GroupDataListElem);

            }
            //Get Barcode mstList
            if (Convert.ToInt32(MasterType.Products) == productsType)
            {
                // The four barcode type ids are added only for product searches, each as its own
                // BarcodeData element.
                XElement BarcodeXelem1 = new XElement("BarcodeData");
                BarcodeXelem1.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.Solveno920Mst)));

                XElement BarcodeXelem2 = new XElement("BarcodeData");
                BarcodeXelem2.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.RalmezaMst)));

                XElement BarcodeXelem3 = new XElement("BarcodeData");
                BarcodeXelem3.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.CydeNoMst)));

                XElement BarcodeXelem5 = new XElement("BarcodeData");
                BarcodeXelem5.Add(new XAttribute("BarcodeTypeId", Convert.ToInt64(MstIdsEnum.LorbezaMst)));

                xelemResult.Add(BarcodeXelem1, BarcodeXelem2, BarcodeXelem3, BarcodeXelem5);
            }

            XElement xelem = new XElement("GroupData");
            // Chooses the GroupId filter: 0 gives GroupId 1, 1 and any other value give GroupId 0,
            // and 2 sends both. In case 2 the GroupId="1" element is added first, so it comes
            // before the GroupId="0" element added after the switch.
            switch (productsType)
            {
                case 0:
                    xelem.Add(new XAttribute("GroupId", 1));
                    break;
                case 1:
                    xelem.Add(new XAttribute("GroupId", 0));
                    break;
                case 2:
                    {
                        xelem.Add(new XAttribute("GroupId", 0));
                        XElement xelem2 = new XElement("GroupData");
                        xelem2.Add(new XAttribute("GroupId", 1));
                        xelemResult.Add(xelem2);
                    }
                    break;
                default:
                    xelem.Add(new XAttribute("GroupId", 0));
                    break;
            }
            xelemResult.Add(xelem);

            return xelemResult;
        }
        #endregion
        #region ItemMstData
        /// <summary>
        /// Wraps the single type in a one-item list so it can reuse the shared search builder,
        /// queries by generic group id, and maps each element through GetItemMstData.
        /// </summary>
        public List<ItemMstData> GetItemMstListWithProperties(MstTypeId mstType, MasterType productsType, string name)
        {
            List<ItemMstData> result = new List<ItemMstData>();
            List<int> groupIdList = new List<int>();
            groupIdList.Add(Convert.ToInt32(mstType));

            XElement xelemValue = GetXElementForMastersSerachByGivenAttributes(groupIdList, Convert.ToInt32(productsType), name);
            string resultDataStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.spGetProductMstListByGenericGroupId.ToString(), xelemValue, OldTransTypes.GetProductMstListByGenericGroupId.ToString());
            if (!string.IsNullOrEmpty(resultDataStr))
            {
                XElement resultXml = XElement.Parse(resultDataStr);
                if (resultXml != null && resultXml.HasElements)
                {
                    foreach (var dataXelem in resultXml.Elements())
                    {
                        ItemMstData ItemMstDataData = GetItemMstData(dataXelem);
                        result.Add(ItemMstDataData);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Searches by parent id with an empty name string, so the parent id and type are the
        /// filters the builder receives.
        /// </summary>
        public List<ItemMstData> GetItemMstListByParentId(MstTypeId mstType, MasterType productsType, long parentId)
        {
            List<ItemMstData> result = new List<ItemMstData>();

            XElement xelemValue = GetXElementForMastersSerachByGivenAttributesForParentId(Convert.ToInt32(mstType), Convert.ToInt32(productsType), parentId, "");
            string resultDataStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.spGetProductMstListByGenericParentGroupId.ToString(),
                                                                       xelemValue, OldTransTypes.GetProductMstListByGenericParentGroupId.ToString());

            if (!string.IsNullOrEmpty(resultDataStr))
            {
                XElement resultXml = XElement.Parse(resultDataStr);

                if (resultXml != null && resultXml.HasElements)
                {
                    foreach (var dataXelem in resultXml.Elements())
                    {
                        ItemMstData ItemMstDataData = GetItemMstData(dataXelem);
                        result.Add(ItemMstDataData);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Uses the same request shape as the search by generic group id; only the procedure and
        /// transaction type differ, and those make the name act as a serialized-number search.
        /// </summary>
        public List<ItemMstData> GetItemMstListBySerializedNo(MstTypeId mstType, MasterType productsType, string name)
        {
            List<ItemMstData> result = new List<ItemMstData>();
            List<int> groupIdList = new List<int>();
            groupIdList.Add(Convert.ToInt32(mstType));
            XElement xelemValue = GetXElementForMastersSerachByGivenAttributes(groupIdList, Convert.ToInt32(productsType), name);
            string resultDataStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.spGetProductMstListBySerializedNumber.ToString(),
                                                                       xelemValue, OldTransTypes.GetProductMstListBySerializedNumber.ToString());

            if (!string.IsNullOrEmpty(resultDataStr))
            {
                XElement resultXml = XElement.Parse(resultDataStr);

                if (resultXml != null && resultXml.HasElements)
                {
                    foreach (var dataXelem in resultXml.Elements())
                    {
                        ItemMstData ItemMstDataData = GetItemMstData(dataXelem);
                        result.Add(ItemMstDataData);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// The isInventory flag is passed to its own request builder along with the type, product
        /// kind and name; the result is mapped element by element through GetItemMstData.
        /// </summary>
        public List<ItemMstData> GetItemMstListByIsInventory(MstTypeId mstType, MasterType productsType, string name, bool isInventory)
        {
            List<ItemMstData> result = new List<ItemMstData>();


            XElement xelemValue = GetXElementForMastersSerachByGivenAttributesForIsInventory(Convert.ToInt32(mstType), Convert.ToInt32(productsType), name, isInventory);
            string resultDataStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.spGetProductMstListByIsInventory.ToString(), xelemValue, OldTransTypes.GetProductMstListByIsInventory.ToString());

            if (!string.IsNullOrEmpty(resultDataStr))
            {
                XElement resultXml = XElement.Parse(resultDataStr);

                if (resultXml != null && resultXml.HasElements)
                {
                    foreach (var dataXelem in resultXml.Elements())
                    {
                        ItemMstData ItemMstDataData = GetItemMstData(dataXelem);
                        result.Add(ItemMstDataData);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Only BaseData is filled on each returned ItemMstData; all its other members stay at
        /// their default values.
        /// </summary>
        public List<ItemMstData> GetCommonMasterListInItemMstDataFormat(List<int> mstTypeList, MasterType productsType, string name)
        {
            List<ItemMstData> result = new List<ItemMstData>();
            XElement xelemValue = GetXElementForMastersSerachByGivenAttributes(mstTypeList, Convert.ToInt32(productsType), name);

            string resultDataStr = new DataConnHelper().GetResultFromDataBase(OldSPNames.spGetProductMstListByGenericGroupIdForLikeReports.ToString(), xelemValue, OldTransTypes.GetProductMstListByGenericGroupIdForLikeReports.ToString());
            if (!string.IsNullOrEmpty(resultDataStr))
            {
                XElement resultXml = XElement.Parse(resultDataStr);

                if (resultXml != null && resultXml.HasElements)
                {
                    foreach (var dataXelem in resultXml.Elements())
                    {
                        var ItemMstDataData = new ItemMstData();
                        // Each element is converted with the same MstListHelper conversion used by
                        // the branch-wise list above.
                        ItemMstDataData.BaseData = _mh.GetCommonMstDataByGivenXElement(dataXelem);
                        result.Add(ItemMstDataData);
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Wraps the single type into a one-item list and defers to the list overload, so both
        /// overloads send the same request.
        /// </summary>
        public List<ItemMstData> GetCommonMasterListInItemMstDataFormat(MstTypeId mstType, MasterType productsType, string name)
        {
            List<int> groupIdList = new List<int>();
            groupIdList.Add(Convert.ToInt32(mstType));

            return GetCommonMasterListInItemMstDataFormat(groupIdList, productsType, name);
        }
        #endregion
        #endregion

        #endregion



    }

}
