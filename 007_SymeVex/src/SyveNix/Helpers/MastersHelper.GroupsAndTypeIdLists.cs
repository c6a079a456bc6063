/*
 * Reads master records, party records and master groups from the database and turns the XML
 * replies into data objects. Each read builds an XML request element and passes it to
 * DataConnHelper with a stored-procedure name and a transaction type. Before a request is sent, a
 * numeric type id is widened through MstTypeGroup into a list of related type ids. Group lists are
 * built in two passes into one shared list: first the direct groups, then sub groups fetched level
 * by level. Several methods catch all exceptions and return what they had built so far, so callers
 * get empty or default objects rather than errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using TeltaZa.ControlFactory;
using CalroVio.Enums;
using RalsaZa.DataModels;
using CalveRel.Constants;
using MasterTypeId = CalroVio.Enums.MstTypeId;
using SPType = CalroVio.Enums.OldSPNames;
using TransTypes = CalroVio.Enums.OldTransTypes;

namespace SyveNix.Helpers
{
    public partial struct MastersHelper
    {
        #region Claculated Fields

        /// <summary>
        /// typeId 1 to 6 selects a predefined MstTypeGroup list, and any other value is sent on its
        /// own. For example, 4 sends every id in TaxAccountsGroup, while 42 sends just 42.
        /// </summary>
        public PartyMstData GetPartyMstDataFromDataBaseUsingNameAndTypeId(string name, int typeId)
        {
            PartyMstData returnValue = new PartyMstData();

            try
            {
                List<int> typeIdList = new List<int>();
                if (typeId == 1)
                {
                    typeIdList = new MstTypeGroup().AccountsGroup;
                }
                else if (typeId == 2)
                {
                    typeIdList = new MstTypeGroup().PartiesGroup;
                }
                else if (typeId == 3)
                {
                    typeIdList = new MstTypeGroup().NonPartiesAccountsGroup;
                }
                else if (typeId == 4)
                {
                    typeIdList = new MstTypeGroup().TaxAccountsGroup;
                }
                else if (typeId == 5)
                {
                    typeIdList = new MstTypeGroup().PartiesGroupWithCashBankODAccounts;
                }
                else if (typeId == 6)
                {
                    typeIdList = new MstTypeGroup().CashBankODAccountsGroup;
                }
                else
                {
                    typeIdList.Add(typeId);
                }

                // The request has the form Mst with a Name attribute, holding one TypeIdData child
                // per type id.
                XElement xEle = new XElement("Mst",
                new XAttribute("Name", name));

                foreach (int typeIdToSend in typeIdList)
                {
                    xEle.Add(new XElement("TypeIdData",
                                   new XAttribute("TypeId", typeIdToSend)));
                }

                string Result = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(SPType.MstSP.ToString(), xEle, TransTypes.GetSetPartyMstWithName.ToString());

                if (!string.IsNullOrEmpty(Result))
                {
                    XElement xmlResult = XElement.Parse(Result);

                    if (xmlResult != null && xmlResult.HasElements)
                    {
                        // Every child element is parsed into returnValue in turn, so when the
                        // reply holds several rows only the last one is kept.
                        foreach (XElement xResultEle in xmlResult.Elements())
                        {
                            returnValue = GetPartyMstData(xResultEle);
                        }
                    }
                }
            }
            catch
            {

            }

            // An empty reply, or any exception from the call or the parse, leaves the new empty
            // PartyMstData that was created at the start.
            return returnValue;
        }

        /// <summary>
        /// Sends the enum's integer value as the TypeId of a single PartyMstData element. There is
        /// no try/catch here, so connection and parse errors reach the caller. An empty reply gives
        /// an empty list.
        /// </summary>
        public List<PartyMstData> GetTotalPartyMstDataList(MasterTypeId type)
        {
            List<PartyMstData> partyMstDataList = new List<PartyMstData>();

            XElement xEle = new XElement("PartyMst",
                                           new XElement("PartyMstData",
                                             new XAttribute("TypeId", Convert.ToInt32(type))));

            string Result = new BelveLin.Helpers.DataConnHelper().GetResultFromDataBase(SPType.PartyMstSP.ToString(), xEle, TransTypes.GetAllPartyMstData.ToString());

            if (!string.IsNullOrEmpty(Result))
            {
                XElement xmlResult = XElement.Parse(Result);

                partyMstDataList = AddPartyMstDataToList(xmlResult);
            }

            return partyMstDataList;
        }

        public List<MstType> GetGroupsListCommonMstDataFormat(object parentId)
        {
            List<MstType> mstList = new List<MstType>();

            // Direct groups are loaded first and sub groups second, and both passes fill the same
            // list. parentId only takes effect when it is a List<long>, because
            // PrepareParentXelement ignores any other type.
            GetResultFromDBCommonGroupData(parentId, mstList, false);
            GetResultFromDBCommonGroupData(parentId, mstList, true);

            return mstList;
        }

        /// <summary>
        /// Rows are appended to the caller's list in place, and that same list is returned. For sub
        /// groups, the ids of every row returned at one level become the parents of the next query.
        /// For example, parents [5] return 7 and 8; the next call sends [7, 8]; if that returns 9,
        /// the call after sends [9]; the recursion stops when a query returns no rows. Ids already
        /// in the list are still passed on as parents.
        /// </summary>
        public List<MstType> GetResultFromDBCommonGroupData(object parentsId, List<MstType> list, bool isSubGroup)
        {
            try
            {
                List<MstType> resultList = new List<MstType>();

                if (isSubGroup)
                {
                    resultList = GetMstGroupList(parentsId, TransTypes.GetSubMstGroupListById);
                }
                else
                {
                    resultList = GetMstGroupList(parentsId, TransTypes.GetMstGroupListById);
                }

                if (resultList != null && resultList.Count > 0)
                {
                    // The filter is run by ToList against the list as it was before AddRange. An
                    // Id already in the list is skipped, but two rows that share an Id within one
                    // reply are both added.
                    list.AddRange(resultList.Where(x => !list.Any(y => y.Id == x.Id)).ToList());

                    if (isSubGroup)
                    {
                        List<long> mstIds = resultList.Select(x => x.Id).ToList();
                        GetResultFromDBCommonGroupData(mstIds, list, isSubGroup);
                    }
                }
            }
            catch
            {

            }

            // An exception at any level ends that level and every deeper one. Rows added before
            // the failure stay in the list.
            return list;
        }

        private List<MstType> GetMstGroupList(object parentsId, TransTypes transType)
        {
            XElement xPList = PrepareParentXelement(parentsId);

            // The list returned by GetReportDataList is cast to List<object>, and each element is
            // then cast to MstType, so every element must be a MstType.
            return ((List<object>)new BelveLin.Helpers.DataConnHelper().GetReportDataList(SPType.MstGroupSP.ToString(), xPList, transType.ToString(), new MstType()))
                        .Cast<MstType>().ToList();
        }

        /// <summary>
        /// Builds Mst with one MstData child per id. A null, an empty list or any argument that is
        /// not a List&lt;long&gt; (a single long, for example) yields a bare Mst element with no
        /// children.
        /// </summary>
        private XElement PrepareParentXelement(object parentsId)
        {
            XElement element = new XElement("Mst");

            List<long> mstIds = parentsId as List<long>;

            if (mstIds != null && mstIds.Count > 0)
            {
                foreach (long mstId in mstIds)
                {
                    XElement ele = new XElement("MstData", new XAttribute("MstId", mstId));
                    element.Add(ele);
                }
            }

            return element;
        }


        /// <summary>
        /// The numbering differs from GetPartyMstDataFromDataBaseUsingNameAndTypeId: AccountsGroup
        /// is 15 here but 1 there. Selectors 2 and 4 return the same group. Zero or a negative
        /// value gives an empty list, and an unlisted positive value such as 25 gives the
        /// single-element list [25].
        /// </summary>
        public List<int> GetTypeIdList(int TypeId)
        {
            List<int> typeIdList = new List<int>();
            if (TypeId > 0)
            {

                switch (TypeId)
                {
                    case 1:
                        typeIdList = new MstTypeGroup().CashAccountsGroup;
                        break;
                    case 2:
                        typeIdList = new MstTypeGroup().BankODAssetsAccountsGroup;
                        break;
                    case 3:
                        typeIdList = new MstTypeGroup().CashBankODAccountsGroup;
                        break;
                    case 4:
                        typeIdList = new MstTypeGroup().BankODAssetsAccountsGroup;
                        break;
                    case 5:
                        typeIdList = new MstTypeGroup().CustomerAccountsGroup;
                        break;
                    case 6:
                        typeIdList = new MstTypeGroup().SupplierAccountsGroup;
                        break;
                    case 7:
                        typeIdList = new MstTypeGroup().PartiesGroup;
                        break;
                    case 8:
                        typeIdList = new MstTypeGroup().PartiesGroupWithCashBankODAccounts;
                        break;
                    case 9:
                        typeIdList = new MstTypeGroup().CustomerAccountsWithCashBankODAccounts;
                        break;
                    case 10:
                        typeIdList = new MstTypeGroup().SupplierAccountsWithCashBankODAccounts;
                        break;
                    case 11:
                        typeIdList = new MstTypeGroup().PurchaseAccountsGroup;
                        break;
                    case 12:
                        typeIdList = new MstTypeGroup().SalesAccountsGroup;
                        break;
                    case 13:
                        typeIdList = new MstTypeGroup().ControlAccountsGroup;
                        break;
                    case 14:
                        typeIdList = new MstTypeGroup().PurchaseAccountsWithInventoryGroup;
                        break;
                    case 15:
                        typeIdList = new MstTypeGroup().AccountsGroup;
                        break;
                    case 16:
                        typeIdList = new MstTypeGroup().AccountsWithBankODGroup;
                        break;
                    case 17:
                        typeIdList = new MstTypeGroup().NonPartiesAccountsGroup;
                        break;
                    case 18:
                        typeIdList = new MstTypeGroup().TaxAccountsGroup;
                        break;
                    case 19:
                        typeIdList = new MstTypeGroup().IncomesAccountsGroup;
                        break;
                    case 30:
                        // Selectors 30 to 32 depend on login options, so the same selector can
                        // give different lists for different sessions. Here,
                        // ShowOnlySuppliersInPurchase narrows the list from
                        // PartiesGroupWithCashBankODAccounts to
                        // SupplierAccountsWithCashBankODAccounts.
                        if (FI_SessionLib.Constants.LoginUserOptions.ShowOnlySuppliersInPurchase)
                        {
                            typeIdList = new MstTypeGroup().SupplierAccountsWithCashBankODAccounts;
                        }
                        else
                        {
                            typeIdList = new MstTypeGroup().PartiesGroupWithCashBankODAccounts;
                        }
                        break;
                    case 31:
                        if (FI_SessionLib.Constants.LoginUserOptions.ShowOnlyCustomersInSales)
                        {
                            typeIdList = new MstTypeGroup().CustomerAccountsWithCashBankODAccounts;
                        }
                        else
                        {
                            typeIdList = new MstTypeGroup().PartiesGroupWithCashBankODAccounts;
                        }
                        break;
                    case 32:
                        if (FI_SessionLib.Constants.LoginUserOptions.EnableIntegratedInventory)
                        {
                            typeIdList = new MstTypeGroup().PurchaseAccountsWithInventoryGroup;
                        }
                        else
                        {
                            typeIdList = new MstTypeGroup().PurchaseAccountsGroup;
                        }
                        break;
                    default:
                        typeIdList.Add(Convert.ToInt32(TypeId));
                        break;
                }

            }
            return typeIdList;
        }

        /// <summary>
        /// Builds one CommonMstData per child element, in document order. On any exception, a
        /// message box with the Critical title is shown and the items parsed before the failing
        /// element are returned.
        /// </summary>
        public List<CommonMstData> AddCommonMstDataToListFromParties(XElement mstDataXElement)
        {
            List<CommonMstData> commonMstList = new List<CommonMstData>();

            try
            {
                if (mstDataXElement != null && mstDataXElement.HasElements)
                {
                    foreach (XElement typeXEle in mstDataXElement.Elements())
                    {
                        CommonMstData mstData = GetCommonMstDataFromParties(typeXEle);

                        commonMstList.Add(mstData);
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, MessageType.Critical.ToString());
            }

            return commonMstList;
        }

        /// <summary>
        /// MstId, Name, TypeId, TypeName, VoucherSeriesText, Code, Description, Inactive, ParentId
        /// and GroupId must all be present, because each is read through .Value with no null check.
        /// Numeric attributes must also parse. RoleId and ParentName are optional. A null element
        /// returns a default object.
        /// </summary>
        public CommonMstData GetCommonMstDataFromParties(XElement typeXEle)
        {
            CommonMstData commonMstData = new CommonMstData();

            if (typeXEle != null)
            {
                commonMstData.Id = Convert.ToInt64(typeXEle.Attribute("MstId").Value);
                commonMstData.Name = typeXEle.Attribute("Name").Value;
                commonMstData.TypeId = Convert.ToInt32(typeXEle.Attribute("TypeId").Value);
                commonMstData.TypeName = typeXEle.Attribute("TypeName").Value;
                commonMstData.VoucherSeriesText = typeXEle.Attribute("VoucherSeriesText").Value;
                commonMstData.Code = typeXEle.Attribute("Code").Value;
                commonMstData.Description = typeXEle.Attribute("Description").Value;
                commonMstData.Inactive = Convert.ToInt32(typeXEle.Attribute("Inactive").Value);
                commonMstData.ParentId = Convert.ToInt64(typeXEle.Attribute("ParentId").Value);
                commonMstData.GroupId = Convert.ToInt32(typeXEle.Attribute("GroupId").Value);

                if (typeXEle.Attribute("RoleId") != null)
                {
                    commonMstData.RoleId = Convert.ToInt32(typeXEle.Attribute("RoleId").Value);
                }

                // When GroupId is 0, Group is built from ParentId and the optional ParentName.
                // Otherwise Group is left as CommonMstData's default.
                if (commonMstData.GroupId == 0)
                {
                    MstType group = new MstType();
                    group.Id = commonMstData.ParentId;

                    if (typeXEle.Attribute("ParentName") != null)
                    {
                        group.Name = typeXEle.Attribute("ParentName").Value;
                    }

                    commonMstData.Group = group;

                }

            }

            return commonMstData;
        }

        /// <summary>
        /// Uses itemList as a cache, so it must not be null when id is positive. An id of zero or
        /// less returns a new ItemMstData without searching. A cached match is returned first;
        /// otherwise the item is fetched by id.
        /// </summary>
        public ItemMstData GetItemMstDataByGivenList(long id, List<ItemMstData> itemList)
        {
            if (id > 0)
            {
                List<ItemMstData> findDataList = itemList.Where(x => x.BaseData.Id.Equals(id)).ToList();

                if (findDataList.Count > 0)
                    return findDataList[0];

                ItemMstData selectedItem = GetProductMstItemMstDataById(id);

                // A fetched item is cached only when its BaseData.Id is positive, so the next call
                // for that id finds it in the list. If the fetched Id is zero or less, the list is
                // left unchanged and an empty item is returned.
                if (selectedItem.BaseData.Id > 0)
                {
                    itemList.Add(selectedItem);
                    return selectedItem;
                }
            }

            return new ItemMstData();
        }
        #endregion
    }
}
