/*
 * Fetches master, branch and voucher data by building small XML request elements from ids and
 * session values and handing each to DataConnHelper together with a stored-procedure name and a
 * transaction-type name. Most list methods follow one path: build the request, call
 * GetResultFromDataBase, parse the reply only when it is non-empty, then turn each child element
 * into a CommonMstData or PartyMstData. Several methods catch every exception and return the list
 * built so far, so callers see an empty or partial list instead of an error. Static session values
 * from LoginUserSession, LoginUserSessionForDataLib and LoginUserOptions feed the requests, and no
 * method reads or writes instance fields, so calls do not depend on each other's order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using CalveRel.Constants;
using FI_SessionLib.Constants;

namespace SyveNix.Helpers
{
    public partial struct ConfigurationHelper
    {
        /// <summary>
        /// Sends the branch id as an attribute on a single child element and reads back one element
        /// per location. Each reply element gives only an id, so a second lookup through
        /// MstListHelper.GetCommonMstData builds the full record: N reply elements cost N extra
        /// lookups.
        /// </summary>
        public List<CommonMstData> GetLocationsListToARequiredBranch(long branchId)
        {
            List<CommonMstData> _returnPagerData = new List<CommonMstData>();

            try
            {
                // Starts empty so the loop below is skipped when the server returns a null or
                // empty string, giving an empty result.
                List<XElement> _returnElements = new List<XElement>();
                XElement _branchIdXelement = new XElement(CommonConstants.Header,
                              new XElement(CommonConstants.HeaderData,
                               new XAttribute(CommonConstants.BranchId, branchId)));

                DataConnHelper _helper = new DataConnHelper();
                // ToString on these enum members passes the member name itself as the procedure
                // and transaction-type text.
                string _resultDataFromServer = _helper.GetResultFromDataBase(OldSPNames.aspsp_Trans.ToString(), _branchIdXelement,
                               OldTransTypes.aspTransType_Locations.ToString());
                if (!string.IsNullOrEmpty(_resultDataFromServer))
                {
                    _returnElements = XElement.Parse(_resultDataFromServer).Elements().ToList();
                }
                foreach (XElement locationXElement in _returnElements)
                {
                    MstListHelper _helper1 = new MstListHelper();
                    // Attribute returns null when the element has no MstId, and reading Value then
                    // throws; the empty catch swallows it, so records added before that element
                    // are still returned.
                    CommonMstData _data = _helper1.GetCommonMstData(locationXElement.Attribute(CommonConstants.MstId).Value);
                    _returnPagerData.Add(_data);
                }
            }
            catch
            {
            }
            return _returnPagerData;
        }
        /// <summary>
        /// Same request, parse and per-element lookup path as the location query, but keyed by
        /// category id and sent with a different procedure and transaction type.
        /// </summary>
        public List<CommonMstData> GetCategoryWiseSubCategoryList(long categoryId)
        {
            List<CommonMstData> _returnPagerData = new List<CommonMstData>();

            try
            {
                List<XElement> _returnElements = new List<XElement>();
                XElement _categoryXelement = new XElement(CommonConstants.Category,
                              new XElement(CommonConstants.CategoryData,
                               new XAttribute(CommonConstants.CategoryId, categoryId)));

                DataConnHelper _helper = new DataConnHelper();
                // Shares its procedure with GetSubCategoryWiseTypeList; only the transaction-type
                // name and the request element differ.
                string _resultDataFromServer = _helper.GetResultFromDataBase(OldSPNames.aspsp_MstByCategory.ToString(), _categoryXelement,
                               OldTransTypes.aspTransType_GetSubCategoryListByCategoryId.ToString());
                if (!string.IsNullOrEmpty(_resultDataFromServer))
                {
                    _returnElements = XElement.Parse(_resultDataFromServer).Elements().ToList();
                }
                foreach (XElement locationXElement in _returnElements)
                {
                    MstListHelper _helper1 = new MstListHelper();
                    CommonMstData _data = _helper1.GetCommonMstData(locationXElement.Attribute(CommonConstants.MstId).Value);
                    _returnPagerData.Add(_data);
                }
            }
            catch
            {
            }
            return _returnPagerData;
        }
        /// <summary>
        /// Chooses the branch source by user kind: an admin gets the general top-50 list of
        /// CompBranch parties, while any other user gets only branches the access procedure links
        /// to the logged-in user id. Any failure on either path leaves the empty list created at
        /// the start.
        /// </summary>
        public List<PartyMstData> GetBranchesListBranchWise()
        {
            List<PartyMstData> _data = new List<PartyMstData>();
            try
            {
                if (UserValidationHelper.ValidationForAdminUser())
                {                   
                    // GetTop50PartyMstDataListForFinance has no catch of its own, so its
                    // exceptions land in the empty catch below.
                    _data = GetTop50PartyMstDataListForFinance(MstTypeId.CompBranch);
                }
                else
                {
                    XElement _partyXelement = new XElement(CommonConstants.PartyMst,
                                 new XElement(CommonConstants.PartyMstData,
                                  new XAttribute(CommonConstants.TypeId, System.Convert.ToInt32((MstTypeId.CompBranch))),
                                  new XAttribute(CommonConstants.UserId, LoginUserSessionForDataLib._userId)));

                    DataConnHelper _helper = new DataConnHelper();
                    string _result = _helper.GetResultFromDataBase(OldSPNames.aspsp_PartyMstWithAccessMst.ToString(), _partyXelement,
                                   OldTransTypes.aspTransType_GetBranchAccessByUserWise.ToString());
                    if (!string.IsNullOrEmpty(_result))
                    {
                        XElement _returnXelement = XElement.Parse(_result);
                        MastersHelper _mstHelper = new MastersHelper();
                        // The whole reply element goes to MastersHelper, which does the per-child
                        // conversion, unlike the id-then-lookup loops elsewhere in this struct.
                        _data = _mstHelper.AddPartyMstDataToList(_returnXelement);
                    }
                }
            }
            catch
            {
            }
            return _data;
        }
        /// <summary>
        /// Requests parties of the given type and converts the reply through
        /// CommonHelper.ConvertStringToXElement rather than XElement.Parse. Nothing is caught here,
        /// so connection or conversion errors reach the caller.
        /// </summary>
        public List<PartyMstData> GetTop50PartyMstDataListForFinance(MstTypeId type)
        {
            List<PartyMstData> _data = new List<PartyMstData>();
            XElement _partyXelement = new XElement(CommonConstants.PartyMst,
                         new XElement(CommonConstants.PartyMstData,
                          new XAttribute(CommonConstants.TypeId, System.Convert.ToInt32(type))));

            DataConnHelper _helper = new DataConnHelper();
            string _result = _helper.GetResultFromDataBase(OldSPNames.aspsp_PartyMst.ToString(), _partyXelement,
                           OldTransTypes.aspTransType_GetTop50PartyList.ToString());
            if (!string.IsNullOrEmpty(_result))
            {
                CommonHelper _commonHelper = new CommonHelper();
                XElement _returnXelement = _commonHelper.ConvertStringToXElement(_result);
                // A null conversion result or a root with no children both yield the empty list
                // instead of calling AddPartyMstDataToList.
                if (_returnXelement != null && _returnXelement.HasElements)
                {
                    MastersHelper _mstHelper = new MastersHelper();
                    _data = _mstHelper.AddPartyMstDataToList(_returnXelement);
                }
            }
            return _data;
        }
        /// <summary>
        /// Lists the entries under a subcategory through the same procedure as the category query,
        /// with a different transaction type and request element, and the same per-element MstId
        /// lookup.
        /// </summary>
        public List<CommonMstData> GetSubCategoryWiseTypeList(long subcategoryId)
        {
            List<CommonMstData> _returnPagerData = new List<CommonMstData>();

            try
            {
                List<XElement> _returnElements = new List<XElement>();
                XElement _categoryXelement = new XElement(CommonConstants.SubCategory,
                              new XElement(CommonConstants.SubCategoryData,
                               new XAttribute(CommonConstants.SubCategoryId, subcategoryId)));

                DataConnHelper _helper = new DataConnHelper();
                string _resultDataFromServer = _helper.GetResultFromDataBase(OldSPNames.aspsp_MstByCategory.ToString(), _categoryXelement,
                               OldTransTypes.aspTransType_GetSubCategoryListBySubCategoryId.ToString());
                if (!string.IsNullOrEmpty(_resultDataFromServer))
                {
                    _returnElements = XElement.Parse(_resultDataFromServer).Elements().ToList();
                }
                foreach (XElement locationXElement in _returnElements)
                {
                    MstListHelper _helper1 = new MstListHelper();
                    CommonMstData _data = _helper1.GetCommonMstData(locationXElement.Attribute(CommonConstants.MstId).Value);
                    _returnPagerData.Add(_data);
                }
            }
            catch
            {
            }
            return _returnPagerData;
        }
        /// <summary>
        /// Builds a voucher header as a root element holding one data child, stamped with the
        /// current user, machine code, local date and time, and a Pending status. The voucher
        /// number comes from one of three sources: in edit mode editedVNo is used as given;
        /// otherwise menualVoucher 0 always generates a number; a non-zero menualVoucher uses vn
        /// unless vn is 0, in which case it also generates one. For example editMode false,
        /// menualVoucher 1, vn 25 gives VN 25, while vn 0 gives the database maximum plus one.
        /// </summary>
        public XElement GetAdvancedVoucherDataXElement(int menuItemId, string vs, int vn, int editedVNo, bool editMode
                                    , long transId, int menualVoucher)
        {
            DateTime _today = DateTime.Now;
            // Four-digit year, two-digit month and day, joined by hyphens, independent of the
            // user's date settings.
            string _date = _today.ToString("yyyy-MM-dd");
            // Hours in 24-hour form, then minutes and seconds.
            string _time = string.Format("{0:HH:mm:ss}", DateTime.Now);
            // The 0 is only a seed for GetMaxVoucherNo, which replaces it with the parsed reply or
            // increments it.
            int _vNo = 0;
            if (!editMode)
            {
                if (menualVoucher == 0)
                {
                    _vNo = GetMaxVoucherNo(_vNo, vs, menuItemId);
                }
                else
                {
                    if (vn == 0)
                    {
                        _vNo = GetMaxVoucherNo(_vNo, vs, menuItemId);
                    }
                    else
                    {
                        _vNo = vn;
                    }
                }

            }
            else
            {
                _vNo = editedVNo;
            }
            // The caller receives the wrapper, so the data child is always nested one level down.
            XElement _Xelement = new XElement(VoucherDataConstants.Voucher);
            XElement _xelement = new XElement(VoucherDataConstants.VoucherData,
                                 new XAttribute(CommonConstants.MenuItemId, menuItemId),
                                 new XAttribute(TransConstants.TransId, transId),
                                 new XAttribute(VoucherDataConstants.VS, vs),
                                 new XAttribute(VoucherDataConstants.VN, _vNo),
                                 new XAttribute(CommonConstants.UserId, LoginUserSessionForDataLib._userId),
                                 new XAttribute(VoucherDataConstants.Status, (int)TransactionApproveStatus.Pending),
                                 new XAttribute(VoucherDataConstants.CreatedDate, _date),
                                 new XAttribute(VoucherDataConstants.CreatedTime, _time),
                                 new XAttribute(VoucherDataConstants.ManualVoucher, menualVoucher),
                                 new XAttribute(MasterCommonConstants.MachineId, LoginUserSessionForDataLib._SysCode));
            _Xelement.Add(_xelement);
            return _Xelement;
        }
        /// <summary>
        /// Returns the next voucher number for a series and menu item by asking the database for
        /// the current maximum and adding one. The LoginUserOptions flag picks which procedure and
        /// transaction type answer the query; the request is the same in both cases.
        /// </summary>
        private int GetMaxVoucherNo(int voucherNo, string vs, int menuItemId)
        {
            XElement _XElement = new XElement(VoucherDataConstants.Voucher,
                                new XAttribute(VoucherDataConstants.VS, vs),
                                new XAttribute(CommonConstants.MenuItemId, menuItemId));
            string _statusString = string.Empty;
            if (LoginUserOptions.GenerateContinuesVoucherNoForSameVoucherSeries)
            {
                _statusString = new DataConnHelper().GetResultFromDataBase(OldSPNames.aspsp_MstFromDB.ToString(), _XElement,
                    OldTransTypes.aspTransType_GetMaxVoucherNoWithoutVs.ToString());
            }
            else
            {
                _statusString = new DataConnHelper().GetResultFromDataBase(OldSPNames.aspsp_MainTrans.ToString(), _XElement,
                    OldTransTypes.aspTransType_GetMaxVoucherNo.ToString());
            }
            if (!string.IsNullOrEmpty(_statusString))
            {
                // TryParse overwrites the seed with 0 when the reply is not a whole number, so a
                // reply of "41" yields 42 and an unparseable reply yields 1.
                int.TryParse(_statusString, out voucherNo);
                voucherNo++;
            }
            else
            {
                // With no reply the seed is incremented, so the default seed of 0 makes the first
                // voucher number 1.
                voucherNo++;
            }
            return voucherNo;
        }
        /// <summary>
        /// Builds a code prefix by joining the FDB id, the given branch code id and the user code
        /// id as text with no separators, then queries with that prefix followed by
        /// CommonConstants.PercentageSymbol. A non-empty reply is returned exactly as received; an
        /// empty one falls back to the prefix plus seven zeros, so ids 3, 12 and 5 give prefix
        /// "3125" and fallback "31250000000".
        /// </summary>
        public string GetTransIdByRequiredUserAndBranch(int branchCodeId)
        {
            string _data = string.Empty;
            string branchCode = LoginUserSession._FDBId.ToString() + branchCodeId.ToString() + LoginUserSession._userCodeId;
            XElement _partyXelement = new XElement(CommonConstants.Trans,
                         new XAttribute(CommonConstants.BranchCode, branchCode + CommonConstants.PercentageSymbol));

            DataConnHelper _helper = new DataConnHelper();
            string _result = _helper.GetResultFromDataBase(OldSPNames.aspsp_MainTransBranchCode.ToString(), _partyXelement,
                           OldTransTypes.aspTransType_GetLastTransByBranch.ToString());
            if (!string.IsNullOrEmpty(_result))
            {
                _data = _result;
            }
            else
            {
                _data = branchCode + "0000000";
            }
            return _data;
        }
        /// <summary>
        /// Loads masters of one type and maps every attribute of each kept element straight into
        /// CommonMstData, with no second lookup. Unlike the silent catches elsewhere, a failure
        /// here shows the exception message in a WPF message box titled with
        /// MessageType.Information and then returns the empty list.
        /// </summary>
        public List<CommonMstData> GetMastersListUsingMasterTypeId(MstTypeId typeId)
        {
            List<CommonMstData> _data = new List<CommonMstData>();


            try
            {
                XElement _mstXelement = new XElement(CommonConstants.Mst,
                           new XElement(CommonConstants.MstData,
                             new XAttribute(CommonConstants.TypeId, System.Convert.ToInt32(typeId))));

                DataConnHelper _helper = new DataConnHelper();
                string _pagerXelementStr = _helper.GetResultFromDataBase(OldSPNames.aspsp_MstFromDB.ToString(), _mstXelement,
                                    OldTransTypes.aspTransType_MstByType.ToString());
                if (!string.IsNullOrEmpty(_pagerXelementStr))
                {
                    XElement _pagerXelement = XElement.Parse(_pagerXelementStr);
                    // Only elements whose Inactive value equals InactiveValues.Not_Inactive
                    // and whose GroupId differs from MstKeyMembers.Group are kept. An element
                    // missing either attribute throws here, and the catch below handles it.
                    List<XElement> _mstXelements = _pagerXelement.Elements().Where(x => Convert.ToInt32(x.Attribute(CommonConstants.Inactive).Value)
                        == (int)InactiveValues.Not_Inactive && Convert.ToInt32(x.Attribute(CommonConstants.GroupId).Value) != (int)MstKeyMembers.Group).ToList();
                    if (_mstXelements != null && _mstXelements.Count > 0)
                    {
                        // Select is lazy, so these attribute reads run inside the ToList below; a
                        // missing Name, Code, Description or other attribute throws there, and
                        // _data keeps its empty list.
                        var _mstData = _mstXelements.Select(t => new CommonMstData()
                        {
                            Name = t.Attribute(CommonConstants.Name).Value,
                            Id = Convert.ToInt64(t.Attribute(CommonConstants.MstId).Value),
                            TypeId = Convert.ToInt32(t.Attribute(CommonConstants.TypeId).Value),
                            ParentId = Convert.ToInt64(t.Attribute(CommonConstants.ParentId).Value),
                            Code = t.Attribute(CommonConstants.Code).Value,
                            Description = t.Attribute(CommonConstants.Description).Value,
                            Inactive = Convert.ToInt32(t.Attribute(CommonConstants.Inactive).Value),
                            GroupId = Convert.ToInt32(t.Attribute(CommonConstants.GroupId).Value),
                        });

                        if (_mstData != null)
                        {
                            _data = _mstData.ToList();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, MessageType.Information.ToString());
            }
            return _data;
        }
        /// <summary>
        /// Asks GetReportDataList for the groups of a type, passing a blank CommonMstData as the
        /// row template. Cast throws InvalidCastException if any returned item is not a
        /// CommonMstData.
        /// </summary>
        public List<CommonMstData> GetMstGroupsListByGivenTypeId(int typeid)
        {
            XElement parameters = new XElement(CommonConstants.Mst,
                                new XAttribute(CommonConstants.TypeId, typeid));
            return new DataConnHelper().GetReportDataList(OldSPNames.aspsp_GetMulitpleIds.ToString(), parameters, OldTransTypes.aspTransType_GetMstGroupsBasedOnTypeId.ToString(),
                                    new CommonMstData()).Cast<CommonMstData>().ToList();
        }
        /// <summary>
        /// Accepts the parent ids as an object and uses them only when it is a List of long. Any
        /// other type, a null, or an empty list returns an empty list without contacting the
        /// database.
        /// </summary>
        public List<CommonMstData> GetMstListByGivenGroups(object parentsId, string str)
        {
            List<long> parentIdList = parentsId as List<long>;
            if (parentIdList != null && parentIdList.Count > 0)
            {
                // The string travels as the Name attribute of the request root next to one child
                // per parent id.
                XElement parameters = PrepareParentXelement(parentIdList, str);
                return new DataConnHelper().GetReportDataList(OldSPNames.aspsp_GetMulitpleIds.ToString(), parameters, OldTransTypes.aspSpTransType_GetAllMstsBasedOnGroupParentIdWithTotalMstName.ToString(),
                                        new CommonMstData()).Cast<CommonMstData>().ToList();
            }
            else
            {
                return new List<CommonMstData>();
            }
        }
        /// <summary>
        /// Builds one root carrying str as Name, with one child per id holding it as MstId; ids 4
        /// and 9 give two children in that order, and duplicates are sent twice.
        /// </summary>
        private XElement PrepareParentXelement(List<long> parentIdList, string str)
        {
            XElement returnXelement = new XElement(CommonConstants.Mst,
                                            new XAttribute(CommonConstants.Name, str));
            foreach (long id in parentIdList)
            {
                XElement mstData = new XElement(CommonConstants.MstData,
                        new XAttribute(CommonConstants.MstId, id));
                returnXelement.Add(mstData);
            }
            return returnXelement;
        }
        /// <summary>
        /// Overload taking a type id: it expects a List of SectionSelectionCommonMstData. When that
        /// list is absent or empty it falls back to querying every master of typeId, whereas the
        /// two-argument overload returns an empty list in that case.
        /// </summary>
        public List<CommonMstData> GetMstListByGivenGroups(object parentsId, string str, int typeId)
        {
            List<SectionSelectionCommonMstData> parentIdList = parentsId as List<SectionSelectionCommonMstData>;
            if (parentIdList != null && parentIdList.Count > 0)
            {
                XElement parameters = PrepareParentXelement(parentIdList, str);
                return new DataConnHelper().GetReportDataList(OldSPNames.aspsp_GetMulitpleIds.ToString(), parameters, OldTransTypes.aspSpTransType_GetAllMstsBasedOnGroupParentIdWithTotalMstName.ToString(),
                                        new CommonMstData()).Cast<CommonMstData>().ToList();
            }
            else
            {
                // An int argument selects the PrepareParentXelement overload that writes TypeId on
                // the root and adds no children.
                XElement parameters = PrepareParentXelement(typeId, str);
                return new DataConnHelper().GetReportDataList(OldSPNames.aspsp_GetMulitpleIds.ToString(), parameters, OldTransTypes.aspSpTransType_GetAllMstsBasedOnTypeIdWithTotalMstName.ToString(),
                                        new CommonMstData()).Cast<CommonMstData>().ToList();
            }
        }
        /// <summary>
        /// Produces a childless root with Name and TypeId attributes, used when no parent selection
        /// was given.
        /// </summary>
        private XElement PrepareParentXelement(int typeId, string str)
        {
            XElement returnXelement = new XElement(CommonConstants.Mst,
                                            new XAttribute(CommonConstants.Name, str),
                                            new XAttribute(CommonConstants.TypeId, typeId));
            return returnXelement;
        }
        /// <summary>
        /// Same shape as the List of long version, but takes each child's MstId from the
        /// selection's Id.
        /// </summary>
        private XElement PrepareParentXelement(List<SectionSelectionCommonMstData> parentIdList, string str)
        {
            XElement returnXelement = new XElement(CommonConstants.Mst,
                                            new XAttribute(CommonConstants.Name, str));
            foreach (var mst in parentIdList)
            {
                XElement mstData = new XElement(CommonConstants.MstData,
                        new XAttribute(CommonConstants.MstId, mst.Id));
                returnXelement.Add(mstData);
            }
            return returnXelement;
        }
        /// <summary>
        /// Delegates entirely to GetMstListHelper; nothing else happens here.
        /// </summary>
        public List<CommonMstData> GetUserRolesList()
        {
            GetMstListHelper _helper = new GetMstListHelper();
            return _helper.GetUserRolesList();
        }

        /// <summary>
        /// Copies the session's module list into a new list, so callers can change the result
        /// without touching LoginUserSession. AddRange throws ArgumentNullException if the session
        /// list is null.
        /// </summary>
        public List<string> GetModulesList()
        {
            List<string> _appModules = new List<string>();
            _appModules.AddRange(LoginUserSession._AppConfigModulesList);
            return _appModules;
        }
        /// <summary>
        /// Only the marital-status type id is handled; every other typeId returns an empty list.
        /// </summary>
        public List<CommonMstData> GetTotalEnumList(int typeId)
        {
            List<CommonMstData> _dataList = new List<CommonMstData>();
            if (typeId == (int)MstTypeId.MsTMaritalStatus)
            {
                _dataList = GetMaritalStatusList();
            }
            return _dataList;
        }
        /// <summary>
        /// Makes one entry per MaritalStatus value, in the order Enum.GetValues returns them, with
        /// the underlying integer as Id and the text from LoginUserSession.GetEnumDescription as
        /// Name.
        /// </summary>
        private List<CommonMstData> GetMaritalStatusList()
        {
            List<CommonMstData> _data = new List<CommonMstData>();
            Array _array = Enum.GetValues(typeof(MaritalStatus));
            foreach (MaritalStatus item in _array)
            {
                int _customerId = System.Convert.ToInt32(item);
                string _name = LoginUserSession.GetEnumDescription(item);
                CommonMstData data = new CommonMstData(_customerId, _name);
                _data.Add(data);
            }
            return _data;
        }
        /// <summary>
        /// Returns the class-structure masters of a branch; a branch id of zero or less returns an
        /// empty list with no database call. There is no catch here, so a malformed reply throws to
        /// the caller.
        /// </summary>
        public List<CommonMstData> GetClassesListBasedOnBranchId(long branchId)
        {
            List<CommonMstData> _data = new List<CommonMstData>();

            if (branchId > 0)
            {
                XElement mstXelement = new XElement(CommonConstants.Mst,
                new XElement(CommonConstants.MstData, new XAttribute(CommonConstants.BranchId, branchId),
                 new XAttribute(CommonConstants.TypeId, System.Convert.ToInt32(MstTypeId.ClassStructure))));

                DataConnHelper _helper = new DataConnHelper();
                string _pagerXelementStr = _helper.GetResultFromDataBase(OldSPNames.aspsp_MasterData.ToString(), mstXelement,
                                    OldTransTypes.aspTransType_GetClasslistbyBranch.ToString());

                if (!string.IsNullOrEmpty(_pagerXelementStr))
                {
                    XElement returnXelement = XElement.Parse(_pagerXelementStr);
                    foreach (XElement mstxElement in returnXelement.Elements())
                    {
                        MastersHelper _mctHelper = new MastersHelper();
                        // This overload converts the reply element itself, so no second lookup per
                        // class is made.
                        CommonMstData _mstData = _mctHelper.GetCommonMstData(mstxElement);
                        _data.Add(_mstData);
                    }
                }
            }

            return _data;
        }
        /// <summary>
        /// Sends one child per group id, each carrying it as ParentId, and resolves every returned
        /// MstId through GetMasterDataFromDataBaseUsingMstId. An empty id list still sends a root
        /// with no children; a null list throws in the loop and the empty catch returns an empty
        /// result.
        /// </summary>
        public List<CommonMstData> GetAllMastersBasedonGroupId(List<long> groupIdList)
        {
            List<CommonMstData> _returnPagerData = new List<CommonMstData>();

            try
            {
                List<XElement> _returnElements = new List<XElement>();
                XElement _parentIdsXelement = new XElement(CommonConstants.Header);
                foreach (var parentIdValue in groupIdList)
                {
                    XElement _parentXelement = new XElement(CommonConstants.HeaderData,
                                  new XAttribute(CommonConstants.ParentId, parentIdValue));
                    _parentIdsXelement.Add(_parentXelement);
                }
                DataConnHelper _helper = new DataConnHelper();
                string _resultDataFromServer = _helper.GetResultFromDataBase(OldSPNames.aspsp_MstFromDB.ToString(), _parentIdsXelement,
                               OldTransTypes.aspTransType_GetAllMstByParentsIds.ToString());
                if (!string.IsNullOrEmpty(_resultDataFromServer))
                {
                    _returnElements = XElement.Parse(_resultDataFromServer).Elements().ToList();
                }
                foreach (XElement locationXElement in _returnElements)
                {
                    MstListHelper _helper1 = new MstListHelper();
                    CommonMstData _data = _helper1.GetMasterDataFromDataBaseUsingMstId(locationXElement.Attribute(CommonConstants.MstId).Value);
                    _returnPagerData.Add(_data);
                }
            }
            catch
            {
            }
            return _returnPagerData;
        }
        /// <summary>
        /// Picks a MastersHelper query by product type. Customer and Employee share the plain
        /// master query, Product adds properties, Bom looks up by parentId and ignores text,
        /// FabricBatch searches by serial number, and the two item kinds differ only in the
        /// inventory flag passed. Any other MasterType leaves the empty list, and parentId matters
        /// only for Bom.
        /// </summary>
        private List<ItemMstData> GetItemMstDataListByItemMstDataFormat(MstTypeId mstType, MasterType productType,
                                                                               string text, long parentId)
        {
            MastersHelper _helper = new MastersHelper();
            List<ItemMstData> _data = new List<ItemMstData>();
            // The switch compares integers, so each case label is the enum value cast to int.
            switch (System.Convert.ToInt32(productType))
            {
                case (int)MasterType.Customer:
                    _data = _helper.GetCommonMasterListInItemMstDataFormat(mstType, productType, text);
                    break;
                case (int)MasterType.Product:
                    _data = _helper.GetItemMstListWithProperties(mstType, productType, text);
                    break;
                case (int)MasterType.Employee:
                    _data = _helper.GetCommonMasterListInItemMstDataFormat(mstType, productType, text);
                    break;
                case (int)MasterType.Bom:
                    _data = _helper.GetItemMstListByParentId(mstType, productType, parentId);
                    break;
                case (int)MasterType.FabricBatch:
                    _data = _helper.GetItemMstListBySerializedNo(mstType, productType, text);
                    break;
                case (int)MasterType.ServiceItem:
                    _data = _helper.GetItemMstListByIsInventory(mstType, productType, text, false);
                    break;
                case (int)MasterType.InventoryItem:
                    _data = _helper.GetItemMstListByIsInventory(mstType, productType, text, true);
                    break;
            }
            return _data;
        }

    }
}
