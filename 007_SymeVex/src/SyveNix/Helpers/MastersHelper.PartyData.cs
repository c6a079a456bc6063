/*
 * Builds XML request elements for master-data stored procedures, sends them through
 * DataConnHelper, and turns the XML text that comes back into party, item, tax, voucher-type,
 * branch and common master objects. Each lookup follows one path: wrap the parameters in an
 * XElement, call GetResultFromDataBase with a procedure name and transaction type taken from
 * OldSPNames and OldTransTypes, parse the returned string, then hand each result element to a
 * mapper such as GetPartyMstData or GetCommonMstData. The lookups that loop over result elements
 * keep only the last mapped one. When nothing usable comes back, they return a freshly constructed
 * default object. The methods keep no results between calls, and each database lookup creates its
 * own DataConnHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using BelveLin.Helpers;
using TellaDex.Helpers;
using CalveRel.Constants;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using RalsaZa.DataModels;
using DevExpress.Xpf.Grid;
using System.Windows.Controls;

namespace SyveNix.Helpers
{
    public partial struct MastersHelper
    {
        #region PartyMst
        /// <summary>
        /// Fetches one party master by its id. The request has the shape
        /// &lt;PartyMst&gt;&lt;PartyMstData MstId="id"/&gt;&lt;/PartyMst&gt; and goes to the
        /// MstInsUpdDel procedure with the GetMstDataWRTMstId transaction type.
        /// </summary>
        public PartyMstData GetPartyMstDataById(long id)
        {
            // Starts as a default PartyMstData, so an empty reply, an unparsable reply or one with
            // no child elements all return this default object rather than null.
            PartyMstData data = new PartyMstData();
            XElement xEleParams = new XElement("PartyMst", new XElement("PartyMstData", new XAttribute("MstId", id)));
            // Any exception thrown by the database call is not caught here and reaches the caller.
            string sqlOut = new DataConnHelper().GetResultFromDataBase(OldSPNames.MstInsUpdDel.ToString(), xEleParams, OldTransTypes.GetMstDataWRTMstId.ToString());
            if (!string.IsNullOrEmpty(sqlOut))
            {
                XElement resultXEle; CommonHelper _Common = new CommonHelper();
                // Parsing goes through CommonHelper.ConvertStringToXElement, whose null result is
                // checked on the next line, unlike GetPDCAccount, which uses XElement.Parse
                // directly.
                resultXEle = _Common.ConvertStringToXElement(sqlOut);
                if (resultXEle != null && resultXEle.HasElements)
                {
                    // Each child element is mapped, but data is overwritten on each pass, so if
                    // the procedure returns several rows only the last one is returned.
                    foreach (XElement item in resultXEle.Elements())
                    {
                        data = GetPartyMstData(item);
                    }
                }
            }
            return data;
        }
        /// <summary>
        /// Same flow as GetPartyMstDataById, but it matches by name through the
        /// MST_SP_INSSELUPDDELMst procedure and the GetMstDataWRTMstName transaction type.
        /// </summary>
        public PartyMstData GetPartyMstDataByName(string name)
        {
            PartyMstData data = new PartyMstData();
            // A null or empty name skips the database entirely and returns the default
            // PartyMstData.
            if (!string.IsNullOrEmpty(name))
            {
                XElement xEleParams = new XElement("PartyMst", new XElement("PartyMstData", new XAttribute("Name", name)));
                string sqlOut = new DataConnHelper().GetResultFromDataBase(OldSPNames.MST_SP_INSSELUPDDELMst.ToString(), xEleParams, OldTransTypes.GetMstDataWRTMstName.ToString());
                if (!string.IsNullOrEmpty(sqlOut))
                {
                    XElement resultXEle; CommonHelper _Common = new CommonHelper();
                    resultXEle = _Common.ConvertStringToXElement(sqlOut);
                    if (resultXEle != null && resultXEle.HasElements)
                    {
                        // As in the id lookup, later rows overwrite earlier ones, so the last
                        // matching element wins.
                        foreach (XElement item in resultXEle.Elements())
                        {
                            data = GetPartyMstData(item);
                        }
                    }
                }
            }
            return data;
        }
        /// <summary>
        /// Looks up the default PDC account: it asks MST_SP_SELForMST with transaction
        /// GetDefaultPDCAccount and an empty &lt;Mst/&gt; element, reads a PDCAccountId attribute
        /// from the reply, and loads that account's party data.
        /// </summary>
        public PartyMstData GetPDCAccount()
        {
            PartyMstData data = new PartyMstData();
            // Everything sits in a try with an empty catch, so a database error, malformed XML or
            // a missing PDCAccountId attribute all end with the default PartyMstData being
            // returned.
            try
            {
                XElement xEleParams = new XElement("Mst");
                string sqlOut = new DataConnHelper().GetResultFromDataBase(OldSPNames.MST_SP_SELForMST.ToString(), xEleParams, OldTransTypes.GetDefaultPDCAccount.ToString());
                if (!string.IsNullOrEmpty(sqlOut))
                {
                    // XElement.Parse throws on malformed text; that exception is swallowed by the
                    // surrounding catch.
                    XElement resultXEle = XElement.Parse(sqlOut);
                    foreach (XElement item in resultXEle.Elements())
                    {
                        // Only elements with at least one attribute are used. Such an element must
                        // carry PDCAccountId, otherwise .Value on the null attribute throws and
                        // the catch returns whatever data held at that point.
                        if (item.HasAttributes)
                        {
                            // The id text is passed to the string overload of GetPartyMstData, not
                            // the XElement overload below. With several qualifying elements, the
                            // last one decides the result.
                            data = GetPartyMstData(item.Attribute("PDCAccountId").Value);
                        }
                    }
                }
            }
            catch { }
            return data;
        }
        /// <summary>
        /// Maps one party XML element onto a PartyMstData. It reads the base attributes first, then
        /// walks every child element and dispatches on its name to fill preferences, addresses,
        /// registration, bank, balance, CRM, photo and list data.
        /// </summary>
        public PartyMstData GetPartyMstData(XElement typeXEle)
        {
            PartyMstData psData = new PartyMstData();
            // A null element yields a default PartyMstData instead of throwing.
            if (typeXEle != null)
            {
                // MstId, Name, TypeId, TypeName, Code, Description, Inactive, ParentId and GroupId
                // are required. A missing one makes .Value throw NullReferenceException, and a
                // non-numeric value in a converted one throws FormatException.
                psData.BaseData.Id = Convert.ToInt64(typeXEle.Attribute("MstId").Value);
                psData.BaseData.Name = typeXEle.Attribute("Name").Value;
                psData.BaseData.TypeId = Convert.ToInt32(typeXEle.Attribute("TypeId").Value);
                psData.BaseData.TypeName = typeXEle.Attribute("TypeName").Value;
                // VoucherSeriesText, RoleId, ParentName and ConsiderForMRP are optional; when
                // absent, the matching property keeps its default.
                if (typeXEle.Attribute("VoucherSeriesText") != null)
                {
                    psData.VoucherSeriesText = typeXEle.Attribute("VoucherSeriesText").Value;
                }
                psData.BaseData.Code = typeXEle.Attribute("Code").Value;
                psData.BaseData.Description = typeXEle.Attribute("Description").Value;
                psData.BaseData.Inactive = Convert.ToInt32(typeXEle.Attribute("Inactive").Value);
                psData.BaseData.ParentId = Convert.ToInt64(typeXEle.Attribute("ParentId").Value);
                psData.BaseData.GroupId = Convert.ToInt32(typeXEle.Attribute("GroupId").Value);
                if (typeXEle.Attribute("RoleId") != null)
                {
                    psData.BaseData.RoleId = Convert.ToInt32(typeXEle.Attribute("RoleId").Value);
                }
                // A GroupId of 0 makes the code build a Group object from ParentId, plus
                // ParentName when present. Any other GroupId leaves BaseData.Group untouched.
                if (psData.BaseData.GroupId == 0)
                {
                    MstType mstType = new MstType();
                    mstType.Id = psData.BaseData.ParentId;
                    if (typeXEle.Attribute("ParentName") != null)
                    {
                        mstType.Name = typeXEle.Attribute("ParentName").Value;
                    }

                    psData.BaseData.Group = mstType;
                }

                if (typeXEle.Attribute("ConsiderForMRP") != null)
                {
                    // The flag is stored as a number, so it goes through Int32 first. For example
                    // "1" becomes 1 and then true, and "0" becomes false; text like "true" would
                    // throw FormatException at the Int32 step.
                    psData.ConsiderforMRP = Convert.ToBoolean(Convert.ToInt32(typeXEle.Attribute("ConsiderForMRP").Value));
                }

                if (typeXEle.HasElements)
                {
                    foreach (XElement item in typeXEle.Elements())
                    {
                        // Child elements are matched by exact, case-sensitive name. Any other name
                        // is ignored. Repeated TaxesData, MstApplicableVoucherTypesData and
                        // ApplicableBranchesData elements are appended to their lists, while
                        // repeats of the other kinds overwrite the earlier values.
                        if (item.Name.ToString().Equals("PreferencesData"))
                        {
                            // The id attributes inside PreferencesData are each optional.
                            // SalesUnitId fills ReferedBy (with SaleUnitName as its name when
                            // given), PurchaseAccountId fills CostCentre, and PurchaseUnitId fills
                            // DiscStructure, so the attribute names differ from the property names
                            // they land in.
                            if (item.Attribute("SalesUnitId") != null)
                            {
                                CommonMstData referedBy = new CommonMstData();
                                referedBy.Id = Convert.ToInt64(item.Attribute("SalesUnitId").Value);
                                if (item.Attribute("SaleUnitName") != null)
                                {
                                    referedBy.Name = item.Attribute("SaleUnitName").Value;
                                }

                                psData.PreferencesData.ReferedBy = referedBy;
                            }
                            if (item.Attribute("PriceListId") != null)
                            {
                                psData.PreferencesData.PriceList = _mh.GetCommonMstData(item.Attribute("PriceListId").Value);
                            }
                            if (item.Attribute("AgentId") != null)
                            {
                                psData.PreferencesData.Agent = _mh.GetCommonMstData(item.Attribute("AgentId").Value);
                            }
                            if (item.Attribute("TransporterId") != null)
                            {
                                psData.PreferencesData.Transporter = _mh.GetCommonMstData(item.Attribute("TransporterId").Value);
                            }
                            if (item.Attribute("ExecutiveId") != null)
                            {
                                psData.PreferencesData.Executive = _mh.GetCommonMstData(item.Attribute("ExecutiveId").Value);
                            }
                            if (item.Attribute("PurchaseAccountId") != null)
                            {
                                psData.PreferencesData.CostCentre = _mh.GetCommonMstData(item.Attribute("PurchaseAccountId").Value);
                            }
                            if (item.Attribute("PurchaseUnitId") != null)
                            {
                                psData.PreferencesData.DiscStructure = _mh.GetCommonMstData(item.Attribute("PurchaseUnitId").Value);
                            }
                            if (item.Attribute("CurrencyId") != null)
                            {
                                psData.PreferencesData.Currency = _mh.GetCommonMstData(item.Attribute("CurrencyId").Value);
                            }
                            // Unlike the ids above, CreditLimit, DueDays and LeadDays must be
                            // present and numeric in every PreferencesData element, or the whole
                            // mapping throws.
                            psData.PreferencesData.CreditLimit = Convert.ToDecimal(item.Attribute("CreditLimit").Value);
                            psData.PreferencesData.DueDays = Convert.ToInt32(item.Attribute("DueDays").Value);
                            psData.PreferencesData.LeadDays = Convert.ToInt32(item.Attribute("LeadDays").Value);
                        }
                        else if (item.Name.ToString().Equals("AddressData"))
                        {
                            // Every address attribute is required, including empty ones; the
                            // delivery address below follows the same rule with the same attribute
                            // names.
                            psData.AddressData.Address1 = item.Attribute("Address1").Value;
                            psData.AddressData.Address2 = item.Attribute("Address2").Value;
                            psData.AddressData.Address3 = item.Attribute("Address3").Value;
                            psData.AddressData.City = item.Attribute("City").Value;
                            psData.AddressData.State = item.Attribute("State").Value;
                            psData.AddressData.Country = item.Attribute("Country").Value;
                            psData.AddressData.PIN = item.Attribute("PIN").Value;
                            psData.AddressData.MobileNo = item.Attribute("MobileNo").Value;
                            psData.AddressData.AltMobileNo = item.Attribute("AltMobileNo").Value;
                            psData.AddressData.OfficeNo = item.Attribute("OfficeNo").Value;
                            psData.AddressData.ResidenceNo = item.Attribute("ResidenceNo").Value;
                            psData.AddressData.ContactPerson = item.Attribute("ContactPerson").Value;
                            psData.AddressData.Email = item.Attribute("Email").Value;
                            psData.AddressData.AltEmail = item.Attribute("AltEmail").Value;
                        }
                        else if (item.Name.ToString().Equals("DeliveryAddressData"))
                        {
                            psData.DeliveryAddressData.Address1 = item.Attribute("Address1").Value;
                            psData.DeliveryAddressData.Address2 = item.Attribute("Address2").Value;
                            psData.DeliveryAddressData.Address3 = item.Attribute("Address3").Value;
                            psData.DeliveryAddressData.City = item.Attribute("City").Value;
                            psData.DeliveryAddressData.State = item.Attribute("State").Value;
                            psData.DeliveryAddressData.Country = item.Attribute("Country").Value;
                            psData.DeliveryAddressData.PIN = item.Attribute("PIN").Value;
                            psData.DeliveryAddressData.MobileNo = item.Attribute("MobileNo").Value;
                            psData.DeliveryAddressData.AltMobileNo = item.Attribute("AltMobileNo").Value;
                            psData.DeliveryAddressData.OfficeNo = item.Attribute("OfficeNo").Value;
                            psData.DeliveryAddressData.ResidenceNo = item.Attribute("ResidenceNo").Value;
                            psData.DeliveryAddressData.ContactPerson = item.Attribute("ContactPerson").Value;
                            psData.DeliveryAddressData.Email = item.Attribute("Email").Value;
                            psData.DeliveryAddressData.AltEmail = item.Attribute("AltEmail").Value;
                        }
                        else if (item.Name.ToString().Equals("RegistrationInfoData"))
                        {
                            // All seven registration attributes are required and copied as raw
                            // text without validation.
                            psData.RegistrationInfoData.PAN = item.Attribute("PAN").Value;
                            psData.RegistrationInfoData.TIN = item.Attribute("TIN").Value;
                            psData.RegistrationInfoData.GST = item.Attribute("GST").Value;
                            psData.RegistrationInfoData.CST = item.Attribute("CST").Value;
                            psData.RegistrationInfoData.LicenceNo = item.Attribute("LicenceNo").Value;
                            psData.RegistrationInfoData.CENo = item.Attribute("CENo").Value;
                            psData.RegistrationInfoData.CEDivision = item.Attribute("CEDivision").Value;
                        }
                        else if (item.Name.ToString().Equals("BranchZonesData"))
                        {
                            // BranchZoneId is required. Its raw text is passed to
                            // _mh.GetCommonMstData.
                            psData.BranchZone = _mh.GetCommonMstData(item.Attribute("BranchZoneId").Value);
                        }
                        else if (item.Name.ToString().Equals("TaxesData"))
                        {
                            psData.TaxesDataSource.Add(GetTaxesData(item));
                        }
                        else if (item.Name.ToString().Equals("MstApplicableVoucherTypesData"))
                        {
                            psData.ApplicableVoucherTypeDataSource.Add(GetApplicableVoucherTypesData(item));
                        }
                        else if (item.Name.ToString().Equals("ApplicableBranchesData"))
                        {
                            psData.ApplicableBranchesDataSource.Add(GetApplicableBranchesData(item));
                        }
                        else if (item.Name.ToString().Equals("BankInfoData"))
                        {
                            // Bank data carries three fixed account slots. All ten attributes,
                            // MstId included, must be present, and MstId must be numeric.
                            psData.BankInfoData.MstId = Convert.ToInt64(item.Attribute("MstId").Value);
                            psData.BankInfoData.AccountNo1 = item.Attribute("AccountNo1").Value;
                            psData.BankInfoData.BankName1 = item.Attribute("BankName1").Value;
                            psData.BankInfoData.BranchDetails1 = item.Attribute("BranchDetails1").Value;
                            psData.BankInfoData.AccountNo2 = item.Attribute("AccountNo2").Value;
                            psData.BankInfoData.BankName2 = item.Attribute("BankName2").Value;
                            psData.BankInfoData.BranchDetails2 = item.Attribute("BranchDetails2").Value;
                            psData.BankInfoData.AccountNo3 = item.Attribute("AccountNo3").Value;
                            psData.BankInfoData.BankName3 = item.Attribute("BankName3").Value;
                            psData.BankInfoData.BranchDetails3 = item.Attribute("BranchDetails3").Value;
                        }
                        else if (item.Name.ToString().Equals("BalanceData"))
                        {
                            // A BalanceData element without a Balance attribute is skipped,
                            // leaving Balance at its default.
                            if (item.Attribute("Balance") != null)
                            {
                                psData.Balance = Convert.ToDecimal(item.Attribute("Balance").Value);
                            }
                        }
                        else if (item.Name.ToString().Equals("CustomerCRMInfoData"))
                        {
                            // Each CRM date attribute must exist, but an empty value skips the
                            // conversion and leaves the date at its default. Non-empty values are
                            // parsed by Convert.ToDateTime using the current culture, so the
                            // stored format must match it.
                            if (!string.IsNullOrEmpty(item.Attribute("DOB").Value))
                            {
                                psData.CustomerCRMInfoData.DOB = Convert.ToDateTime(item.Attribute("DOB").Value);
                            }
                            // MartialStatus and WifeOrHusband are required attributes, copied as
                            // text even when empty.
                            psData.CustomerCRMInfoData.MartialStatus = item.Attribute("MartialStatus").Value;
                            psData.CustomerCRMInfoData.WifeOrHusband = item.Attribute("WifeOrHusband").Value;
                            if (!string.IsNullOrEmpty(item.Attribute("WifeOrHusbandDOB").Value))
                            {
                                psData.CustomerCRMInfoData.WifeOrHusbandDOB = Convert.ToDateTime(item.Attribute("WifeOrHusbandDOB").Value);
                            }
                            if (!string.IsNullOrEmpty(item.Attribute("MarriageAnniversary").Value))
                            {
                                psData.CustomerCRMInfoData.MarriageAnniversary = Convert.ToDateTime(item.Attribute("MarriageAnniversary").Value);
                            }
                            if (!string.IsNullOrEmpty(item.Attribute("Child1DOB").Value))
                            {
                                psData.CustomerCRMInfoData.Child1DOB = Convert.ToDateTime(item.Attribute("Child1DOB").Value);
                            }
                            if (!string.IsNullOrEmpty(item.Attribute("Child2DOB").Value))
                            {
                                psData.CustomerCRMInfoData.Child2DOB = Convert.ToDateTime(item.Attribute("Child2DOB").Value);
                            }
                        }
                        else if (item.Name.ToString().Equals("PhotoData") && item.Attribute("PhotoPath") != null)
                        {
                            psData.ImagePath = item.Attribute("PhotoPath").Value;
                        }
                    }
                }
            }
            return psData;
        }
        /// <summary>
        /// Builds one tax row. EffectiveFrom, TaxClassId and TaxRateId are all required. The ids
        /// are passed as text to _mh.GetCommonMstData, and the date is parsed with the current
        /// culture.
        /// </summary>
        public ProductTaxesData GetTaxesData(XElement dataXEle)
        {
            return new ProductTaxesData()
            {
                EffectiveFrom = Convert.ToDateTime(dataXEle.Attribute("EffectiveFrom").Value),
                TaxClass = _mh.GetCommonMstData(dataXEle.Attribute("TaxClassId").Value),
                TaxRate = _mh.GetCommonMstData(dataXEle.Attribute("TaxRateId").Value),
            };
        }
        /// <summary>
        /// Builds one applicable voucher type row from a required VoucherTypeId attribute.
        /// </summary>
        public ApplicableVoucherTypeData GetApplicableVoucherTypesData(XElement dataXEle)
        {
            return new ApplicableVoucherTypeData()
            {
                VoucherType = _mh.GetCommonMstData(dataXEle.Attribute("VoucherTypeId").Value)
            };
        }
        /// <summary>
        /// Builds one applicable branch row. BranchId and BranchName are each optional, so a bare
        /// element yields a row whose Branch keeps its default id and name.
        /// </summary>
        public AccountsMstApplicableBranchesData GetApplicableBranchesData(XElement dataXEle)
        {
            AccountsMstApplicableBranchesData singleData = new AccountsMstApplicableBranchesData();
            if (dataXEle.Attribute("BranchId") != null)
            {
                singleData.Branch.Id = Convert.ToInt64(dataXEle.Attribute("BranchId").Value);
            }
            if (dataXEle.Attribute("BranchName") != null)
            {
                singleData.Branch.Name = dataXEle.Attribute("BranchName").Value;
            }

            return singleData;
        }
        #endregion

        #region XMLParsingHelpers

        /// <summary>
        /// Method returns the XElement for MstList Type List and Products Type
        /// </summary>
        /// <param name="mstTypeList">MstList of which thier data needed</param>
        /// <param name="productsType">Products type, decides the GroupId and IsInventory filters added</param>
        /// <returns></returns>
        private XElement GetInputXElementForTop50Masters(List<int> mstTypeList, int productsType)
        {
            // Builds the request for the master list procedures. Each requested type id becomes
            // its own <MstData TypeId="n"/> child, and one or two GroupId or IsInventory filter
            // elements follow, chosen by productsType. An empty mstTypeList leaves only the filter
            // elements.
            XElement mstXEle = new XElement("Mst");
            foreach (var item in mstTypeList)
            {
                XElement xele = new XElement("MstData");
                xele.Add(new XAttribute("TypeId", item));
                mstXEle.Add(xele);
            }
            XElement productXele = new XElement("MstData");
            // Mapping as coded: 0 and 10 give GroupId 1; 1, 9, 18 and any unlisted value give
            // GroupId 0; 2 and 11 give GroupId 0 plus an extra GroupId 1 element; 5 and 6 give
            // IsInventory 0 or 1 with GroupId 0.
            switch (productsType)
            {
                case 0:
                    productXele.Add(new XAttribute("GroupId", 1));
                    break;
                case 10:
                    productXele.Add(new XAttribute("GroupId", 1));
                    break;
                case 1:
                    productXele.Add(new XAttribute("GroupId", 0));
                    break;
                case 9:
                    productXele.Add(new XAttribute("GroupId", 0));
                    break;
                // Example: mstTypeList [3, 7] with productsType 2 yields <Mst><MstData
                // TypeId="3"/><MstData TypeId="7"/><MstData GroupId="1"/><MstData
                // GroupId="0"/></Mst>. The extra element is added before productXele, which is
                // appended last.
                case 2:
                    productXele.Add(new XAttribute("GroupId", 0));
                    XElement derivativesXEle = new XElement("MstData");
                    derivativesXEle.Add(new XAttribute("GroupId", 1));
                    mstXEle.Add(derivativesXEle);
                    break;
                case 11:
                    productXele.Add(new XAttribute("GroupId", 0));
                    XElement derivativesXEleForActive = new XElement("MstData");
                    derivativesXEleForActive.Add(new XAttribute("GroupId", 1));
                    mstXEle.Add(derivativesXEleForActive);
                    break;
                case 5:
                    productXele.Add(new XAttribute("IsInventory", 0));
                    // productXele was created just above with no attributes, so this check always
                    // finds GroupId missing and adds GroupId 0 next to IsInventory. The same holds
                    // for case 6.
                    if (productXele.Attribute("GroupId") == null)
                    {
                        productXele.Add(new XAttribute("GroupId", 0));
                    }
                    break;
                case 6:
                    productXele.Add(new XAttribute("IsInventory", 1));
                    if (productXele.Attribute("GroupId") == null)
                    {
                        productXele.Add(new XAttribute("GroupId", 0));
                    }
                    break;
                case 18:
                    productXele.Add(new XAttribute("GroupId", 0));
                    break;
                default:
                    productXele.Add(new XAttribute("GroupId", 0));
                    break;
            }
            mstXEle.Add(productXele);
            return mstXEle;
        }

        /// <summary>
        /// Method returns the CommonMstData from the XElement.
        /// </summary>
        /// <param name="mstXEle">XElement of Mst.</param>
        /// <returns></returns>
        public CommonMstData GetCommonMstData(XElement mstXEle)
        {
            // MstId, Name and TypeId are required, and MstId and TypeId must be numeric. TypeName,
            // ParentId, Code, Description, Inactive and GroupId are each read only when present
            // and otherwise keep the defaults from the constructor.
            CommonMstData data = new CommonMstData(Convert.ToInt64(mstXEle.Attribute("MstId").Value), mstXEle.Attribute("Name").Value);
            data.TypeId = Convert.ToInt32(mstXEle.Attribute("TypeId").Value);
            if (mstXEle.Attribute("TypeName") != null)
            {
                data.TypeName = mstXEle.Attribute("TypeName").Value;
            }
            if (mstXEle.Attribute("ParentId") != null)
            {
                data.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
            }
            if (mstXEle.Attribute("Code") != null)
            {
                data.Code = mstXEle.Attribute("Code").Value;
            }
            if (mstXEle.Attribute("Description") != null)
            {
                data.Description = mstXEle.Attribute("Description").Value;
            }
            if (mstXEle.Attribute("Inactive") != null)
            {
                data.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
            }
            if (mstXEle.Attribute("GroupId") != null)
            {
                data.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
            }
            return data;
        }
        #endregion

        #region ItemMst
        /// <summary>
        /// Method Returns list of ItemMstData for Finished goods with Type.
        /// </summary>
        /// <param name="Type">Type id from Xml.MstTypeIdEnums</param>
        /// <returns></returns>
        public List<ItemMstData> GetTop50UnScrapedFinishedGoodsItemMstDataList(MstTypeId Type)
        {
            // Returns an empty list without touching the database when
            // LoginUserOptions.GetProductsOnDemand is set.
            List<ItemMstData> mstDataList = new List<ItemMstData>();
            if (!LoginUserOptions.GetProductsOnDemand)
            {
                XElement mstXEle = new XElement("Mst");
                // Request shape sent to MST_SP_SelMstItemsWithOutBOM: a Name filter, two
                // ProductData elements carrying the MstIdsEnum serial-number product ids as Int64,
                // a GroupData with GroupId 0, and a GroupData with the requested type as Int32.
                mstXEle.Add(new XElement("MstData", new XAttribute("Name", "%")));
                mstXEle.Add(new XElement("ProductData", new XAttribute("IsSerialNoProductId", Convert.ToInt64(MstIdsEnum.BonoIdSerialNo))));
                mstXEle.Add(new XElement("ProductData", new XAttribute("IsSerialNoProductId", Convert.ToInt64(MstIdsEnum.BarcodeIdSerialNo))));
                mstXEle.Add(new XElement("GroupData", new XAttribute("GroupId", 0)));
                mstXEle.Add(new XElement("GroupData", new XAttribute("TypeId", Convert.ToInt32(Type))));
                string sqlOut = new DataConnHelper().GetResultFromDataBase(OldSPNames.MST_SP_SelMstItemsWithOutBOM.ToString()
                    , mstXEle, OldTransTypes.GetMstItemsWithOutBOM.ToString());
                // Each returned element is mapped by GetItemMstData and appended in the order
                // received, so duplicates in the reply stay duplicates. Malformed XML throws from
                // XElement.Parse, since this method has no catch.
                if (!string.IsNullOrEmpty(sqlOut))
                {
                    foreach (var item in XElement.Parse(sqlOut).Elements())
                    {
                        ItemMstData itemData = GetItemMstData(item);
                        mstDataList.Add(itemData);
                    }
                }
            }
            return mstDataList;
        }

        #endregion
        /// <summary>
        /// Looks up a master by name within one type or a named group of types. It expands typeId
        /// into a list of type ids, sends the name plus one TypeIdData per id to
        /// MST_SP_SelMstTypeData with ApproxMstDataFrmTypeId, and maps the reply.
        /// </summary>
        public CommonMstData GetMasterDataFromDataBaseUsingName(string name, int typeId)
        {
            CommonMstData mstData = new CommonMstData();
            // The empty catch means any failure, including a null name (XAttribute rejects a null
            // value), returns the default CommonMstData, or the last element mapped before the
            // failure.
            try
            {
                List<int> mstTypeIdList = new List<int>();
                // Group ids map to the type lists held by MstTypeGroup. A typeId that matches no
                // group is treated as a single type and sent alone.
                if (typeId == (int)MstTypeId.AllAccountsWithPartyBalances)
                {
                    mstTypeIdList = new MstTypeGroup().AccountsGroup;
                }
                else if (typeId == (int)MstTypeId.AllPartiesWithPartyBalances)
                {
                    mstTypeIdList = new MstTypeGroup().PartiesGroup;
                }
                else if (typeId == (int)MstTypeId.AllNonPartyAccountsWithPartyBalances)
                {
                    mstTypeIdList = new MstTypeGroup().NonPartiesAccountsGroup;
                }
                else if (typeId == (int)MstTypeId.AllTaxAccountsWithPartyBalances)
                {
                    mstTypeIdList = new MstTypeGroup().TaxAccountsGroup;
                }
                else if (typeId == (int)MstTypeId.AllPartiesWithCashBankOD)
                {
                    mstTypeIdList = new MstTypeGroup().PartiesGroupWithCashBankODAccounts;
                }
                else if (typeId == (int)MstTypeId.AllCashBankOD)
                {
                    mstTypeIdList = new MstTypeGroup().CashBankODAccountsGroup;
                }
                else if (typeId == (int)MstTypeId.AllIncomeAccountsWithPartyBalances)
                {
                    mstTypeIdList = new MstTypeGroup().IncomesAccountsGroup;
                }
                else if (typeId == (int)MstTypeId.AllCustomerAccountsWithCashBankODAccounts)
                {
                    mstTypeIdList = new MstTypeGroup().CustomerAccountsWithCashBankODAccounts;
                }
                else if (typeId == (int)MstTypeId.AllSupplierAccountsWithCashBankODAccounts)
                {
                    mstTypeIdList = new MstTypeGroup().SupplierAccountsWithCashBankODAccounts;
                }
                else if (typeId == (int)MstTypeId.ALlBankODAccountsWithPartyBalances)
                {
                    mstTypeIdList = new MstTypeGroup().BankODAssetsAccountsGroup;
                }
                else if (typeId == (int)MstTypeId.AllControlAccountsWithPartyBalances)
                {
                    mstTypeIdList = new MstTypeGroup().ControlAccountsGroup;
                }
                else if (typeId == (int)MstTypeId.AllPurchaseAccountsWithInventoryWithPartyBalances)
                {
                    mstTypeIdList = new MstTypeGroup().PurchaseAccountsWithInventoryGroup;
                }
                else if (typeId == (int)MstTypeId.AllAccounts)
                {
                    // AllAccounts uses the AccountsGroup list and appends the Sales type to the
                    // list just returned, so the request covers every accounts type plus Sales.
                    mstTypeIdList = new MstTypeGroup().AccountsGroup;
                    mstTypeIdList.Add((int)MstTypeId.Sales);
                }
                else
                {
                    mstTypeIdList.Add(typeId);
                }
                // Example: name "Cash" with a single type 5 sends <Mst Name="Cash"><TypeIdData
                // TypeId="5"/></Mst>.
                XElement xEleParams = new XElement("Mst", new XAttribute("Name", name));
                foreach (var item in mstTypeIdList)
                {
                    xEleParams.Add(new XElement("TypeIdData",
                        new XAttribute("TypeId", item)));
                }
                string sqlOut = new DataConnHelper().GetResultFromDataBase(OldSPNames.MST_SP_SelMstTypeData.ToString(), xEleParams, OldTransTypes.ApproxMstDataFrmTypeId.ToString());
                if (!string.IsNullOrEmpty(sqlOut))
                {
                    XElement resultXEle = XElement.Parse(sqlOut);
                    if (resultXEle != null && resultXEle.HasElements)
                    {
                        // Each reply element overwrites mstData, so with several matches only the
                        // last one comes back.
                        foreach (var item in resultXEle.Elements())
                        {
                            mstData = _mh.GetCommonMstDataByGivenXElement(item);
                        }
                    }
                }
            }
            catch { }
            return mstData;
        }
    }
}
