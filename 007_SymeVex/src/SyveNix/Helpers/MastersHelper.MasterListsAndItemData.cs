/*
 * Builds XML request elements for master-data lookups, runs them through DataConnHelper against
 * named stored procedures, and turns the XML replies into CommonMstData, MstType, PartyMstData and
 * ItemMstData objects. Each search method builds or obtains a request, gets the reply as text,
 * parses it, and maps each child of the reply root through a per-record reader. Party searches may
 * also append the record from GetPDCAccount when the database results lack it. Item lookups pass a
 * string or numeric id to GetProductMstItemMstDataById, whose reply GetItemMstData hands out
 * section by section to readers. The remaining members set and read ItemsSource on WPF ComboBox
 * controls, and the getters honour the combo's list only when its Tag is set.
 */
using DevExpress.Utils.CommonDialogs.Internal;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;
using CalroVio.Enums;
using ModelConstants = CalveRel.Constants;
using Constants = CalveRel.Constants.FIConstants;
using TellaDex.Helpers;
using CalveRel.Constants;
using RalsaZa.DataModels;
using TeltaZa.Helpers;
using BelveLin.Helpers;
using CalveRel.MasterData;
using System.ComponentModel;
using FI_DataLib;
using CalroVio;
using GarbeVik.Helpers;
using System.Data;

namespace SyveNix.Helpers
{
    public partial struct MastersHelper
    {
        /// <summary>
        /// GetXElementForProductsWithParentIds
        /// </summary>
        /// <param name="mstTypelist"></param>
        /// <param name="productsType"></param>
        /// <param name="name"></param>
        /// <param name="parentIds"></param>
        /// <param name="isInventory"></param>
        /// <returns></returns>
        private XElement GetXElementForProductsWithParentIds(List<int> mstTypelist, int productsType, string name, object parentIds, bool isInventory)
        {
            // The root Mst element starts with one MstData child that carries the search name and
            // the inventory flag as 0 or 1, so isInventory true gives IsInventory="1". ParentData
            // and GroupData children are then appended in a fixed order: parents first, then type
            // groups, then the product group or groups.
            XElement xmlTree = new XElement
                                  (Constants.Mst,
                                      new XElement(Constants.MstData,
                                          new XAttribute(Constants.Name,name),
                                          new XAttribute("IsInventory", Convert.ToInt32(isInventory))));

            // parentIds may be a List<long> or any other object. The as-cast yields null for
            // anything else, which sends the code to the single-id branch below.
            List<long> parentIdslist = parentIds as List<long>;

            // An empty list also reaches the else branch. There a List's ToString gives its type
            // name, which TryParse cannot read, so the result is a single ParentData with ParentId
            // 0.
            if (parentIdslist != null && parentIdslist.Count() > 0)
            {
                foreach (long id in parentIdslist)
                {
                    // Each id gets its own ParentData element in list order, and duplicate ids
                    // produce duplicate elements.
                    XElement parentData = new XElement("ParentData", new XAttribute("ParentId", id));
                    xmlTree.Add(parentData);
                }
            }
            else
            {
                // Single-id case: the object's text form is parsed, so a boxed long 42 or the
                // string "42" both give ParentId="42", and unparsable text leaves pId at 0.
                // parentIds must not be null here, because ToString is called on it.
                long pId = 0;
                long.TryParse(parentIds.ToString(), out pId);
                XElement parentData = new XElement("ParentData", new XAttribute("ParentId", pId));
                xmlTree.Add(parentData);
            }

            if (mstTypelist != null && mstTypelist.Count() > 0)
            {
                foreach (var type in mstTypelist)
                {
                    // Each master type id becomes a separate GroupData element that holds only a
                    // TypeId attribute. A null or empty type list adds none.
                    XElement groupDataType = new XElement(Constants.GroupData);
                    groupDataType.Add(new XAttribute(Constants.TypeId, type));
                    xmlTree.Add(groupDataType);
                }
            }
            // This GroupData receives the GroupId chosen by the switch and is appended last, after
            // any per-type elements.
            XElement groupData = new XElement(Constants.GroupData);

            // Products maps to the inventory group, and Service or any unlisted value maps to
            // non-inventory. NetPayableProducts asks for both: an inventory GroupData is appended
            // straight away, and the non-inventory one follows after the switch.
            switch (productsType)
            {
                case (int)MasterType.Products:
                    groupData.Add(new XAttribute(Constants.GroupId, (int)ProductType._Inventory));
                    break;
                case (int)MasterType.Service:
                    groupData.Add(new XAttribute(Constants.GroupId, (int)ProductType._NonInventory));
                    break;
                case (int)MasterType.NetPayableProducts:
                    groupData.Add(new XAttribute(Constants.GroupId, (int)ProductType._NonInventory));

                    XElement groupDataForInventory = new XElement(Constants.GroupData);
                    groupDataForInventory.Add(new XAttribute(Constants.GroupId, (int)ProductType._Inventory));
                    xmlTree.Add(groupDataForInventory);
                    break;
                default:
                    groupData.Add(new XAttribute(Constants.GroupId, (int)ProductType._NonInventory));
                    break;
            }

            // Appended after the switch so that, for NetPayableProducts, the inventory element
            // comes before the non-inventory one.
            xmlTree.Add(groupData);


            return xmlTree;
        }

        /// <summary>
        /// GetXElementForProductsWithParentIds
        /// </summary>
        /// <param name="mstType"></param>
        /// <param name="productsType"></param>
        /// <param name="name"></param>
        /// <param name="parentIds"></param>
        /// <param name="isInventory"></param>
        /// <returns></returns>
        private XElement GetXElementForProductsWithParentIds
            (int mstType,int productsType, string name, object parentIds, bool isInventory)
        {
            // Builds the same tree as the list overload, except a single master type id is written
            // as TypeId on the same GroupData that gets the GroupId, instead of as separate
            // elements.
            XElement xmlTree = new XElement
                                  (Constants.Mst,
                                      new XElement(Constants.MstData,
                                          new XAttribute(Constants.Name, name),
                                          new XAttribute("IsInventory", Convert.ToInt32(isInventory))));

            List<long> parentIdslist = parentIds as List<long>;

            if (parentIdslist != null && parentIdslist.Count() > 0)
            {
                foreach (long id in parentIdslist)
                {
                    XElement parentData = new XElement("ParentData", new XAttribute("ParentId", id));
                    xmlTree.Add(parentData);
                }
            }
            else
            {
                long pId = 0;
                long.TryParse(parentIds.ToString(), out pId);
                XElement parentData = new XElement("ParentData", new XAttribute("ParentId", pId));
                xmlTree.Add(parentData);
            }

            XElement groupData = new XElement(Constants.GroupData);

            // Because TypeId sits on this element, for NetPayableProducts only the non-inventory
            // GroupData carries the type; the extra inventory element added in the switch has
            // GroupId alone.
            groupData.Add(new XAttribute(Constants.TypeId, mstType));
            switch (productsType)
            {
                case (int)MasterType.Products:
                    groupData.Add(new XAttribute(Constants.GroupId, (int)ProductType._Inventory));
                    break;
                case (int)MasterType.Service:
                    groupData.Add(new XAttribute(Constants.GroupId, (int)ProductType._NonInventory));
                    break;
                case (int)MasterType.NetPayableProducts:
                    groupData.Add(new XAttribute(Constants.GroupId, (int)ProductType._NonInventory));

                    XElement groupDataForInventory = new XElement(Constants.GroupData);
                    groupDataForInventory.Add(new XAttribute(Constants.GroupId, (int)ProductType._Inventory));
                    xmlTree.Add(groupDataForInventory);
                    break;
                default:
                    groupData.Add(new XAttribute(Constants.GroupId, (int)ProductType._NonInventory));
                    break;
            }

            xmlTree.Add(groupData);

            return xmlTree;
        }
      
        /// <summary>
        /// GetCommonMasterListByParentIdInCommonMstDataFormat
        /// </summary>
        /// <param name="mstTypeList"></param>
        /// <param name="productsType"></param>
        /// <param name="name"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public List<CommonMstData> GetCommonMasterListByParentIdInCommonMstDataFormat(List<int> mstTypeList,
            MasterType productsType, string name, object parentId)
        {
            // The list starts empty. It is returned empty when the reply text is null or empty, or
            // when the reply root has no children.
            List<CommonMstData> mstItemDataList = new List<CommonMstData>();
            string result = string.Empty;

            // parentId is passed on unchanged as an object, so callers may supply either a single
            // id or a List<long> of parents.
            result = GetResultFromDBCommonMastersData(productsType, mstTypeList, name, parentId);

            if (!string.IsNullOrEmpty(result))
            {
                // XElement.Parse throws on malformed text, and nothing here catches it, so the
                // exception reaches the caller.
                XElement resultXEle = XElement.Parse(result); 
                if (resultXEle != null && resultXEle.HasElements)
                {
                    foreach (XElement xMst in resultXEle.Elements())
                    {
                        // Each direct child of the reply root is one record, converted by
                        // GetCommonMstDataByGivenXElement and appended in document order.
                        CommonMstData data = _mh.GetCommonMstDataByGivenXElement(xMst);
                        mstItemDataList.Add(data);
                    }
                }
            }

            return mstItemDataList;
        }


        /// <summary>
        /// GetCommonMasterListInCommonMstDataFormat
        /// </summary>
        /// <param name="mstTypeList"></param>
        /// <param name="productsType"></param>
        /// <param name="name"></param>
        /// <param name="parentId"></param>
        /// <returns></returns>
        public List<CommonMstData> GetCommonMasterListInCommonMstDataFormat(List<int> mstTypeList,
            MasterType productsType, string name, long parentId)
        {
            List<CommonMstData> mstItemDataList = new List<CommonMstData>();
            string result = string.Empty;

            // Same flow as the overload above, except the parent is a single long id.
            result = GetResultFromDBCommonMastersData(productsType, mstTypeList, name, parentId);

            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXEle = XElement.Parse(result);
                if (resultXEle != null && resultXEle.HasElements)
                {
                    foreach (XElement xMst in resultXEle.Elements())
                    {
                        CommonMstData data = _mh.GetCommonMstDataByGivenXElement(xMst);
                        mstItemDataList.Add(data);
                    }
                }
            }

            // For Party searches that returned fewer than 50 rows, the GetPDCAccount record is
            // appended if it is absent and its name matches the search pattern. A result of 50 or
            // more rows is returned as is. Any exception in this block, including one from a null
            // name, is swallowed, leaving the list as the database returned it.
            if (Convert.ToInt32(productsType) == (int)(MasterType.Party) && mstItemDataList != null && mstItemDataList.Count < 50)
            {
                try
                {
                    PartyMstData data = GetPDCAccount();
                    if (data != null && data.BaseData.Id > 0)
                    {
                        // inputName is a working copy that gets its % markers stripped, while name
                        // itself is tested to choose the matching rule.
                        string inputName = name;

                        // Matching is by Id, so an account already present in the results is not
                        // added a second time.
                        List<CommonMstData> list = mstItemDataList.Where(x => x.Id.Equals(data.BaseData.Id)).ToList();

                        if (list != null && list.Count == 0)
                        {
                            // "%cash%" becomes "cash" and matches any account name containing it,
                            // ignoring case. Length > 2 sends "%%" to the next branch, which
                            // strips one character and then looks for names ending in "%".
                            if (name.StartsWith("%") && name.EndsWith("%") && name.Length > 2)
                            {
                                inputName = inputName.Remove(0, 1);
                                inputName = inputName.Remove(inputName.Length - 1, 1);

                                if (data.BaseData.Name.ToLower().Contains(inputName.ToLower()))
                                {
                                    mstItemDataList.Add(data.BaseData);
                                }
                            }
                            else if (name.StartsWith("%") && name.Length > 1)
                            {
                                inputName = inputName.Remove(0, 1);

                                if (data.BaseData.Name.ToLower().EndsWith(inputName.ToLower()))
                                {
                                    mstItemDataList.Add(data.BaseData);
                                }
                            }
                            else if (name.EndsWith("%") && name.Length > 1)
                            {
                                inputName = inputName.Remove(inputName.Length - 1, 1);

                                if (data.BaseData.Name.ToLower().StartsWith(inputName.ToLower()))
                                {
                                    mstItemDataList.Add(data.BaseData);
                                }
                            }
                            else
                            {
                                mstItemDataList.Add(data.BaseData);
                            }
                        }
                    }
                }
                catch { }
            }



            return mstItemDataList;
        }

        /// <summary>
        /// GetCommonMasterListInMstTypeDataFormat
        /// </summary>
        /// <param name="mstTypeList"></param>
        /// <param name="productsType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<MstType> GetCommonMasterListInMstTypeDataFormat(List<int> mstTypeList,
            MasterType productsType, string name)
        {
            List<MstType> mstItemDataList = new List<MstType>();           


            // The request is built from the type list, the product type as an int and the name,
            // then run against _Mst_GetMisc with the GetMstGroupDetails transaction type.
            XElement mstXEle = GetXElementForMastersSerachByGivenAttributes(mstTypeList, 
                Convert.ToInt32(productsType), name);

            string result = new DataConnHelper().GetResultFromDataBase(OldSPNames._Mst_GetMisc.ToString(), mstXEle, OldTransTypes.GetMstGroupDetails.ToString());

            if (!string.IsNullOrEmpty(result))
            {
                XElement resultXEle = XElement.Parse(result);
                if (resultXEle != null && resultXEle.HasElements)
                {
                    foreach (XElement xMst in resultXEle.Elements())
                    {
                        // Each reply child becomes an id/name pair through GetGroupItemMstData.
                        MstType data = GetGroupItemMstData(xMst);
                        mstItemDataList.Add(data);
                    }
                }
            }

            return mstItemDataList;
        }

        /// <summary>
        /// MasterData
        /// </summary>
        /// <param name="mstXEle"></param>
        /// <returns></returns>
        public MstType GetGroupItemMstData(XElement mstXEle)
        {
            // Both MstId and Name attributes are required. A missing one throws
            // NullReferenceException from .Value, and a non-numeric MstId throws FormatException
            // from Convert.ToInt64.
            return new MstType
                (
                    Convert.ToInt64(mstXEle.Attribute("MstId").Value),
                    mstXEle.Attribute("Name").Value
                );
        }

        /// <summary>
        /// GetPartyMstListWithProperties
        /// </summary>
        /// <param name="mstTypeList"></param>
        /// <param name="productsType"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public List<PartyMstData> GetPartyMstListWithProperties(List<int> mstTypeList,
           MasterType productsType, string name)
        {
            // Everything from building the request to parsing the rows sits in one try. A failure
            // is swallowed and keeps whatever rows were read before it, so callers cannot tell an
            // error from an empty search.
            List<PartyMstData> mstPartyDataList = new List<PartyMstData>();
            try
            {
                string result = string.Empty;

                // Branch searches use the user-scoped query below instead of the general party
                // search procedure.
                if (productsType.Equals(MasterType.Branches))
                {
                    result = GetUserWiseBranchesWithPropertiesResult(name);
                }
                else
                {
                    XElement mstXEle = GetXElementForMastersSerachByGivenAttributes(mstTypeList,
                       Convert.ToInt32(productsType), name);

                    result = new DataConnHelper().GetResultFromDataBase(OldSPNames._Mst_SearchPartyMst.ToString(), mstXEle, OldTransTypes.GetPartyMstListWithProperties.ToString());
                }

                if (!string.IsNullOrEmpty(result))
                {
                    XElement resultXEle = XElement.Parse(result);
                    if (resultXEle != null && resultXEle.HasElements)
                    {
                        foreach (XElement xMst in resultXEle.Elements())
                        {
                            PartyMstData data = GetPartyMstData(xMst);
                            mstPartyDataList.Add(data);
                        }
                    }
                }
            }
            catch
            {

            }

            // For Party, the GetPDCAccount record is appended when its Id is positive and absent
            // from the list. Unlike the common-list search, there is no name filter and no 50-row
            // cap, and this block runs outside the try.
            if (Convert.ToInt32(productsType) == (int)(MasterType.Party))
            {
                PartyMstData data = GetPDCAccount();
                if (data.BaseData.Id > 0)
                {
                    List<PartyMstData> list = mstPartyDataList.Where(x => x.BaseData.Id.Equals(data.BaseData.Id)).ToList();

                    if (list != null && list.Count == 0)
                    {
                        mstPartyDataList.Add(data);
                    }
                }
            }

            return mstPartyDataList;
        }

        /// <summary>
        /// Restricts branches to the logged-in user. The request carries the branch type id, the
        /// session user id and the name filter, and goes to _Auth_BranchPin with the
        /// UserWiseBranchesWithProperties transaction type.
        /// </summary>
        private string GetUserWiseBranchesWithPropertiesResult(string name)
        {

            XElement mstXEle = new XElement
                                 (
                                     Constants.Mst,
                                           new XElement(Constants.MstData,
                                               new XAttribute(Constants.TypeId, Convert.ToInt32(MstTypeId._Branch)),
                                               new XAttribute(Constants.UserId, LoginUserSessionForDataLib._userId),
                                               new XAttribute(Constants.Name, name)
                                           )
                                 );

            return new DataConnHelper().GetResultFromDataBase(OldSPNames._Auth_BranchPin.ToString(), mstXEle, OldTransTypes.UserWiseBranchesWithProperties.ToString());
        }

        /// <summary>
        /// ValidateWithGivenIdAndList
        /// </summary>
        /// <param name="data"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public CommonMstData ValidateWithGivenIdAndList(CommonMstData data, List<CommonMstData> list)
        {
            // If the list already holds an entry with the same Id, that entry is returned, so
            // callers get the instance the list holds. Otherwise data is appended and returned.
            // For example, with list ids {3, 7}, data id 7 returns the list's own 7, and data id 9
            // grows the list to {3, 7, 9}. Null data, or an Id of 0 or below, is returned without
            // touching the list.
            if (data != null && data.Id > 0)
            {
                List<CommonMstData> dataList = list.Where(x => x.Id.Equals((long)data.Id)).ToList();

                if (dataList != null && dataList.Count == 0)
                {
                    list.Add(data);
                }
                else
                {
                    return dataList[0];
                }
            }
            return data;
        }

        /// <summary>
        /// GetGroupDefaultValue
        /// </summary>
        /// <param name="dataXEle"></param>
        /// <returns></returns>
        public List<long> GetGroupDefaultValue(XElement dataXEle)
        {
            // Collects default group ids from every Header child. In each Header, the first child
            // whose ColumnName is "Group" supplies a comma-separated GroupValue.
            List<long> list = new List<long>();

            if (dataXEle != null && dataXEle.HasElements)
            {
                foreach (XElement xEle in dataXEle.Elements())
                {
                    if (xEle.Name.ToString() == "Header")
                    {
                        // Children without a ColumnName attribute, or with an empty one, are
                        // skipped before the comparison, so no null is dereferenced.
                        List<XElement> headerXLEs = xEle.Elements().Where(x => x.Attribute("ColumnName") != null
                           && !string.IsNullOrEmpty(x.Attribute("ColumnName").Value)
                           && x.Attribute("ColumnName").Value.Equals("Group")).ToList();

                        if (headerXLEs != null && headerXLEs.Count > 0 && headerXLEs[0].Attribute("GroupValue") != null
                          && !string.IsNullOrEmpty(headerXLEs[0].Attribute("GroupValue").Value))
                        {
                            // For example, "4,,12" splits into "4", "" and "12". The empty piece
                            // is skipped, giving [4, 12]. A non-numeric piece throws
                            // FormatException from Convert.ToInt64.
                            string[] groupIds = headerXLEs[0].Attribute("GroupValue").Value.Split(',');

                            if (groupIds != null && groupIds.Count() > 0)
                            {
                                foreach (string groupId in groupIds)
                                {
                                    if (!string.IsNullOrEmpty(groupId))
                                    {
                                        list.Add(Convert.ToInt64(groupId));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return list;
        }


        /// <summary>
        /// AssignItemsSourceToComboBoxes
        /// </summary>
        /// <param name="list"></param>
        public void AssignItemsSourceToComboBoxes(Dictionary<ComboBox, IEnumerable<object>> list)
        {
            // Each ComboBox gets its paired sequence as ItemsSource, in dictionary enumeration
            // order.
            foreach (var dict in list)
            {
                SetComboboxItemsource(dict.Key, dict.Value);
            }
        }

        /// <summary>
        /// SetComboboxItemsource
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="list"></param>

        void SetComboboxItemsource(ComboBox cb, IEnumerable<object> list)
        {           
            cb.ItemsSource = list;
        }

        /// <summary>
        /// Each GetItemsSourceByGivenCombo overload returns the combo's ItemsSource as a typed list
        /// when the combo's Tag is set, and the caller's list otherwise.
        /// </summary>
        public List<CalveRel.Constants.MstType> GetItemsSourceByGivenComboMstType(ComboBox combo, List<CalveRel.Constants.MstType> list)
        {
            if (ValidComboTag(combo))
            {
                // If Tag is set but ItemsSource holds a different type, the as-cast yields null,
                // and that null replaces the caller's list.
                list = combo.ItemsSource as List<CalveRel.Constants.MstType>;
            }
            return list;
        }

        /// <summary>
        /// GetItemsSourceByGivenComboPartyMst
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<PartyMstData> GetItemsSourceByGivenComboPartyMst(ComboBox combo, List<PartyMstData> list)
        {
            if (ValidComboTag(combo))
            {
                // Same Tag rule as above, typed for party records.
                list = combo.ItemsSource as List<PartyMstData>;
            }
            return list;
        }

        ///<summary>
        ///GetItemsSourceByGivenComboMstType
        ///</summary>
        ///<param name="combo"></param>
        ///<param name="list"></param>
        ///<returns></returns>
        public List<CalveRel.Constants.CommonMstData> GetItemsSourceByGivenComboMstType(ComboBox combo, List<CalveRel.Constants.CommonMstData> list)
        {
            if (ValidComboTag(combo))
            {
                list = combo.ItemsSource as List<CalveRel.Constants.CommonMstData>;
            }
            return list;
        }

        /// <summary>
        /// GetItemsSourceByGivenComboString
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<string> GetItemsSourceByGivenComboString(ComboBox combo, List<string> list)
        {
            if (ValidComboTag(combo))
            {
                // Same Tag rule as above, typed for string lists.
                list = combo.ItemsSource as List<string>;
            }
            return list;
        }

        ///<summary>
        /// GetItemsSourceByGivenComboCommonMst
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="list"></param>
        /// <returns></returns>

        public List<CommonMstData> GetItemsSourceByGivenComboCommonMst(ComboBox combo, List<CommonMstData> list)
        {
            if (ValidComboTag(combo))
            {
                list = combo.ItemsSource as List<CommonMstData>;
            }
            return list;
        }

        /// <summary>
        /// GetItemsSourceByGivenComboItemMst
        /// </summary>
        /// <param name="combo"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        public List<ItemMstData> GetItemsSourceByGivenComboItemMst(ComboBox combo, List<ItemMstData> list)
        {
            if (ValidComboTag(combo))
            {
                // Same Tag rule as above, typed for item records.
                list = combo.ItemsSource as List<ItemMstData>;
            }
            return list;
        }

        /// <summary>
        /// ValidComboTag
        /// </summary>
        /// <param name="combo"></param>
        /// <returns></returns>
        public bool ValidComboTag(ComboBox combo)
        {
            // Tag works only as a marker here: any non-null value counts, whatever its type. A
            // null combo throws NullReferenceException.
            if (combo.Tag != null)
            {
                return true;
            }
            return false;
        }

        ///<summary>
        ///GetItemMstData
        /// </summary>
        /// <param name="strid"></param>
        /// <returns></returns>
        public ItemMstData GetItemMstData(string strid)
        {           
            // Unparsable, zero or negative text gives an empty ItemMstData without a database
            // call. For example, "15" loads item 15, while "abc" or "-3" return new ItemMstData().
            long _itemid = 0;
            long.TryParse(strid, out _itemid);
            if (_itemid > 0)
            {
                return GetProductMstItemMstDataById(_itemid);
            }
            else
            {
                return new ItemMstData();
            }
        }

        /// <summary>
        /// ItemMstData
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ItemMstData GetItemMstData(long id)
        {
            // The same positive-id rule as the string overload, with no parsing needed.
            if (id > 0)
            {
                return GetProductMstItemMstDataById(id);               
            }
            else
            {
                return new ItemMstData();
            }
        }


        /// <summary>
        /// GetProductMstItemMstDataById
        /// </summary>
        /// <param name="strid"></param>
        /// <returns></returns>
        public ItemMstData GetProductMstItemMstDataById(string strid)
        {
            long _itemid = 0;
            long.TryParse(strid, out _itemid);
            // item is created up front and returned only when the text is unparsable or not
            // positive.
            ItemMstData item = new ItemMstData();
            if (_itemid > 0)
            {
                return GetProductMstItemMstDataById(_itemid);
            }
            else
            {
                return item;
            }
        }


        /// <summary>
        /// ProductIsTransact
        /// </summary>
        /// <param name="mstId"></param>
        /// <param name="typeId"></param>
        /// <returns></returns>
       public string ProductIsTransact(long mstId,int typeId)
       {           
                // The request is a Product element with ProductId and TypeId attributes, sent to
                // _Item_Validate with the IsItemTransact transaction type. The reply text is
                // returned unparsed for the caller to interpret.
                XElement mstXEle = new XElement
                                     (
                                     FIConstants.Product,                                              
                                         new XAttribute(FIConstants.ProductId, mstId),
                                         new XAttribute(FIConstants.TypeId, typeId)
                                     );

                DataConnHelper _dc = new DataConnHelper();
                return _dc.GetResultFromDataBase
                    (OldSPNames._Item_Validate.ToString(), mstXEle, OldTransTypes.IsItemTransact.ToString());
                                
       }

       /// <summary>
       /// GetProductMstItemMstDataById
       /// </summary>
       /// <param name="id"></param>
       /// <returns></returns>
       public ItemMstData GetProductMstItemMstDataById(long id)
        {
            
            // The result starts as an empty ItemMstData. It is returned unchanged when the reply
            // is empty or ConvertStringToXElement gives null.
            ItemMstData item = new ItemMstData();

            XElement xmlTreeResult = new XElement(FIConstants.MasterData);

            // Requests one master record, shaped as Mst/MstData with only the MstId attribute,
            // from _Mst_GetMasterData with the GetSingleMasterData transaction type.
            XElement mstXEle = new XElement
                                 (
                                     FIConstants.Mst,
                                     new XElement
                                     (
                                           FIConstants.MstData,
                                             new XAttribute(FIConstants.MstId, id)
                                     )
                                 );

            DataConnHelper _dc = new DataConnHelper();
            string result = _dc.GetResultFromDataBase
                (OldSPNames._Mst_GetMasterData.ToString(), mstXEle, OldTransTypes.GetSingleMasterData.ToString());

            if (!string.IsNullOrEmpty(result))
            {
                
                CommonHelper _ch =new CommonHelper();
                    xmlTreeResult = _ch.ConvertStringToXElement(result);                   

                if (xmlTreeResult != null)
                {
                    // The converted root is treated as the item record itself, so its attributes
                    // must sit directly on it.
                    item = GetItemMstData(xmlTreeResult);                    
                }
            }

            return item;
        }

        /// <summary>
        /// Master
        /// </summary>
        /// <param name="mstXEle"></param>
        /// <returns></returns>
        public ItemMstData GetItemMstData(XElement mstXEle)
        {
            // MstId, Name, TypeId, TypeName, ParentId, Code, Description, Inactive and GroupId are
            // all required. Each is read through .Value, so a missing one throws
            // NullReferenceException and bad numeric text throws FormatException.
            ItemMstData itemMstData = new ItemMstData(Convert.ToInt64(mstXEle.Attribute(FIConstants.MstId).Value), mstXEle.Attribute(FIConstants.Name).Value);
            itemMstData.BaseData.TypeId = Convert.ToInt32(mstXEle.Attribute(FIConstants.TypeId).Value);
            itemMstData.BaseData.TypeName = mstXEle.Attribute(FIConstants.TypeName).Value;
            itemMstData.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute(FIConstants.ParentId).Value);
            itemMstData.BaseData.Code = mstXEle.Attribute(FIConstants.Code).Value;
            itemMstData.BaseData.Description = mstXEle.Attribute(FIConstants.Description).Value;
            itemMstData.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute(FIConstants.Inactive).Value);            
            itemMstData.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute(FIConstants.GroupId).Value);

            // A GroupId of 0 builds a Group from ParentId and the optional GroupName. For example,
            // ParentId 25 with GroupName "Tea" gives Group {Id 25, Name "Tea"}. A nonzero GroupId
            // leaves Group unset here.
            if (itemMstData.BaseData.GroupId == 0)
            {
                MstType group = new MstType();
                group.Id = itemMstData.BaseData.ParentId;
                if (mstXEle.Attribute(FIConstants.GroupName) != null)
                {
                    group.Name = mstXEle.Attribute(FIConstants.GroupName).Value;
                }
                itemMstData.BaseData.Group = group;
            }

            if (mstXEle.HasElements)
            {
                // Child sections are routed by element name, and unrecognised names are ignored.
                // Most branches assign a whole property, so a repeated section replaces the
                // earlier result. Photo and RoomReservation instead receive itemMstData itself.
                foreach (XElement mstXele in mstXEle.Elements())
                {
                    if (mstXele.Name.ToString() == FIConstants.Balance)
                    {
                        // The Balance reader also takes the item Id, which has to be read from the
                        // root attributes before the sections run.
                        itemMstData.BalanceData = GetItemBalanceDataList(itemMstData.BaseData.Id,mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.BaseUnit)
                    {
                        // One BaseUnit element supplies more than the unit: the non-inventory
                        // flag, serial-number flag, weight, EDM rate and HSN are all read from it.
                        itemMstData.BaseUnit = GetItemBaseUnit(mstXele);

                        itemMstData.IsNonInventory = GetIsNonInventoryData(mstXele);
                        itemMstData.IsSerialNoProduct = GetIsSerialNoProductData(mstXele);

                        itemMstData.Weight = GetProductWeight(mstXele);
                        itemMstData.EDMRate = GetProductEDMRate(mstXele);

                        itemMstData.HSN = GetProductHSN(mstXele);

                    }
                    else if (mstXele.Name.ToString() == FIConstants.Preferences)
                    {
                        itemMstData.PreferencesData = GetItemPreferencesData(mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.Attributes)
                    {
                        itemMstData.AttributesData = GetItemAttributesData(mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.Rates)
                    {
                        itemMstData.RatesDataSource = GetItemRatesData(mstXele);
                    }
                    else if(mstXele.Name.ToString() == FIConstants.Taxes)
                    {
                        itemMstData.TaxesDataSource = GetItemTaxesData(mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.AlternativeUnits)
                    {
                        itemMstData.AlternativeUnitsDataSource = GetItemAlternativeUnitsDataList(mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.Reorder)
                    {
                        itemMstData.ReorderDataSource = GetItemReorderDataList(mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.Photo)
                    {
                        GetItemMultiImagesPath(itemMstData, mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.Ingradients)
                    {
                        itemMstData.IngradientDataSource = GetIngradientsDataList(mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.AdhocCost)
                    {
                        itemMstData.AdhocCostDataSource = GetAdhocCostDataList(mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.Stages)
                    {
                        itemMstData.StagesDataSource = GetStagesDataList(mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.Colors)
                    {
                        itemMstData.ColorDataSource = GetColorDataList(mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.SizeSets)
                    {
                        itemMstData.SizeSetsDataSource = GetSizeSetsDataList(mstXele);
                    }
                    else if (mstXele.Name.ToString() == FIConstants.RoomReservation)
                    {
                        GetRoomReservationData(mstXele, itemMstData);
                    }
                }
            }

            return itemMstData;
        }

        /// <summary>
        /// Scans every child and keeps the value of the last one that carries IsSerialNoProduct, or
        /// 0 when none does. For example, children with values 1 then 0 give 0. The method is
        /// static, so it can be used without a helper instance.
        /// </summary>
        public static long GetIsSerialNoProductData(XElement XElement)
        {
            long isSerialNoProduct = 0;

            foreach (XElement xele in XElement.Elements())
            {
                if (xele.Attribute(Constants.IsSerialNoProduct) != null)
                {
                    isSerialNoProduct = Convert.ToInt64(xele.Attribute(Constants.IsSerialNoProduct).Value);
                }
            }


            return isSerialNoProduct;
        }

        /// <summary>
        /// Copies reservation attributes onto item fields: Pin to PLU, Name to EAN, RoomRent to
        /// PRate, VATRate to MRP, VAT to SalesRate, Address1 to ConsgmtNo, Address2 to StyleNo,
        /// ReservationDate to ExpiryDate, and DiscRate to MarginPercentage. Each attribute is
        /// optional, and with several children a later one overwrites earlier values field by
        /// field.
        /// </summary>
        private void GetRoomReservationData(XElement xele, ItemMstData data)
        {
            foreach (var xEle in xele.Elements())
            {
                if (xEle.Attribute(Constants.Pin) != null)
                {
                    data.PLU = xEle.Attribute(Constants.Pin).Value;
                }

                if (xEle.Attribute(Constants.Name) != null)
                {
                    data.EAN = xEle.Attribute(Constants.Name).Value;
                }

                if (xEle.Attribute(Constants.RoomRent) != null)
                {
                    // Convert.ToDecimal and Convert.ToDateTime parse with the current culture, so
                    // stored decimal and date text must match it or a FormatException escapes to
                    // the caller.
                    data.PRate = Convert.ToDecimal(xEle.Attribute(Constants.RoomRent).Value);
                }

                if (xEle.Attribute(Constants.VATRate) != null)
                {
                    data.MRP = Convert.ToDecimal(xEle.Attribute(Constants.VATRate).Value);
                }

                if (xEle.Attribute(Constants.VAT) != null)
                {
                    data.SalesRate = Convert.ToDecimal(xEle.Attribute(Constants.VAT).Value);
                }

                if (xEle.Attribute(Constants.Address1) != null)
                {
                    data.ConsgmtNo = xEle.Attribute(Constants.Address1).Value;
                }

                if (xEle.Attribute(Constants.Address2) != null)
                {
                    data.StyleNo = xEle.Attribute(Constants.Address2).Value;
                }

                if (xEle.Attribute(Constants.ReservationDate) != null)
                {
                    data.ExpiryDate = Convert.ToDateTime(xEle.Attribute(Constants.ReservationDate).Value);
                }

                if (xEle.Attribute(Constants.DiscRate) != null)
                {
                    data.MarginPercentage = Convert.ToDecimal(xEle.Attribute(Constants.DiscRate).Value);
                }
            }

        }
    }
}
