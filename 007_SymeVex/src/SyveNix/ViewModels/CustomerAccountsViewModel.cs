/*
 * Holds one customer account record for a data-entry screen, fills the lookup lists its pickers
 * offer, and turns the record into an XML tree for saving. The constructor loads the lookups and
 * seeds one blank row into each grid data source, and ClearingValues puts the record back into
 * that same state. The Entered...IsValid checks test which optional sections hold data, and
 * PrepareCustomerAccountMstDataXElement takes such flags and calls the Prepare...XElement builders
 * in a fixed order under a single Mst root. The Master...AddtoList methods copy a section out of
 * _partyMstData into a separate object, and the EditMaster...ToControls methods copy such an
 * object back in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RalsaZa.DataModels;
using System.Data;
using CalveRel.Constants;
using SyveNix.Helpers;
using FI_FaceDetectionLib;
using FI_SessionLib.Constants;
using BelveLin.Helpers;
using TellaDex.Helpers;
using CalroVio.Enums;

namespace SyveNix.ViewModels
{
    /// <summary>
    /// Every method reads or writes the shared _partyMstData record, so one instance has to live
    /// for the whole edit; the builder methods pass nothing to each other except through that
    /// record.
    /// </summary>
    public class CustomerAccountsViewModel
    {
        /// <summary>
        /// The record being edited. The Prepare builders and the Entered checks read it;
        /// ClearingValues and the EditMaster methods overwrite its sections in place.
        /// </summary>
        public PartyMstData _partyMstData;
        MstListHelper lh;
        public List<MstType> GroupList;
        public List<CommonMstData> PriceListList;
        public List<CommonMstData> AgentList;
        public List<CommonMstData> TransporterList;
        public List<CommonMstData> ExecutiveList;
        public List<CommonMstData> GenderList;
        public List<CommonMstData> VoucherTypeList;
        public List<CommonMstData> DiscStructueList;
        public List<CommonMstData> CurrencyList;
        /// <summary>
        /// Blank voucher-type row added to ApplicableVoucherTypeDataSource by the constructor.
        /// ClearingValues adds a new blank row instead of reusing this one.
        /// </summary>
        ApplicableVoucherTypeData _applicableVoucherTypeData;
        /// <summary>
        /// Holds the two fixed strings from GetMartialStatusList. The CRM builder writes whatever
        /// string the record holds and does not check it against this list.
        /// </summary>
        public List<string> MartialStatusList;
        public List<CommonMstData> ModelList;
        public List<CommonMstData> ReferedByCustomersList;
        public List<CommonMstData> ProductList;
        public List<CommonMstData> ColorList;
        public List<CommonMstData> VariantList;
        public List<CommonMstData> TaxClassList;
        /// <summary>
        /// Filled once, by GetStatesList. The EditMaster address methods look state ids up here, so
        /// a state missing from this list leaves MstState unchanged when a row is loaded back.
        /// </summary>
        public List<CommonMstData> StatesList;

        public CustomerAccountsViewModel()
        {
            // The record and its nested sections must exist before the blank grid rows below are
            // added to its data sources.
            _partyMstData = new PartyMstData();
            GroupList = new List<MstType>();
            ProductList = new List<CommonMstData>();
            // The product and referred-by pickers are filled through MastersHelper, unlike the
            // other lookups, which come from the list helper field.
            ProductList = new MastersHelper().GetTop50MastersFromDataBase(MstTypeId.Product, MasterType.Accounts);
            ReferedByCustomersList = new MastersHelper().GetTop50MastersFromDataBase(MstTypeId.Party, MasterType.Accounts);
            PriceListList = lh.GetCommonMstDataList(MstTypeId.PriceList);
            AgentList = lh.GetCommonMstDataList(MstTypeId.Agent);
            TransporterList = lh.GetCommonMstDataList(MstTypeId.Transporter);
            ExecutiveList = lh.GetCommonMstDataList(MstTypeId.Executive);
            GenderList = lh.GetCommonMstDataList(MstTypeId.Gender);
            VoucherTypeList= lh.GetCommonMstDataList(MstTypeId.VoucherType);
            DiscStructueList = lh.GetCommonMstDataList(MstTypeId.DiscStructure);
            CurrencyList = lh.GetCommonMstDataList(MstTypeId.Currency);
            _applicableVoucherTypeData = new ApplicableVoucherTypeData();
            // Each grid source starts with exactly one blank row. The voucher-type, store and
            // product builders stop one entry short of the list count, so this trailing blank row
            // is never written; with only this row present, they produce an empty parent element.
            _partyMstData.ApplicableVoucherTypeDataSource.Add(_applicableVoucherTypeData);
            _partyMstData.StoresDataSource.Add(new CustomerAccountsStoresData());
            _partyMstData.ProductsDataSource.Add(new CustomerAccountsProductsData());
            MartialStatusList = GetMartialStatusList();
            ModelList = lh.GetCommonMstDataList(MstTypeId.Model);
            ColorList = lh.GetCommonMstDataList(MstTypeId.Color);
            VariantList = lh.GetCommonMstDataList(MstTypeId.VariantVehicle);
            TaxClassList = lh.GetCommonMstDataList(MstTypeId.TaxClass);
            // States come from a direct query in GetStatesList rather than from the list helper
            // used for the lookups above.
            StatesList = GetStatesList();
        }
        /// <summary>
        /// Reads every row of dbo.Mst whose TypeId equals the integer value of MstTypeId.States and
        /// maps MstId, Name, Code and Description into CommonMstData, in the order the rows come
        /// back. A null table or a table with zero rows gives an empty list, never null, so callers
        /// can use StatesList without a null check.
        /// </summary>
        static List<CommonMstData> GetStatesList()
        {
            List<CommonMstData> StatesList=new List< CommonMstData>();
            string StatesDataSource = "";
            // The only value concatenated into the query text is the enum converted to int, so the
            // query is the same on every call.
            StatesDataSource = " select MstId,Name,Code,Description from dbo.Mst where TypeId = " + Convert.ToInt32(MstTypeId.States).ToString();
            DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(StatesDataSource);
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        CommonMstData stateData = new CommonMstData();
                        long mstId = 0;
                        // A MstId that does not parse leaves the id at 0 instead of throwing. A
                        // database NULL also ends up as 0, because its string form is empty.
                        long.TryParse(dt.Rows[i]["MstId"].ToString(), out mstId);
                        stateData.Id = mstId;
                        // These cells go through ToString, so a database NULL becomes an empty
                        // string rather than null.
                        stateData.Name = dt.Rows[i]["Name"].ToString();
                        stateData.Code = dt.Rows[i]["Code"].ToString();
                        stateData.Description = dt.Rows[i]["Description"].ToString();
                        StatesList.Add(stateData);
                    }
                }
            }
            return StatesList;
        }
        /// <summary>
        /// The two strings are fixed. A record whose MartialStatus holds any other text is still
        /// written unchanged by the CRM builder.
        /// </summary>
        List<string> GetMartialStatusList()
        {
            return new List<string>() { "Married", "UnMarried" };
        }
        /// <summary>
        /// This Function Preparing Mst and Child Tables Data to XElement Variable
        /// </summary>
        /// <param name="preferencesDataIsValid"></param>
        /// <param name="addressDataIsValid"></param>
        /// <param name="registrationInfoDataIsValid"></param>
        /// <param name="deliveryAddressDataIsValid"></param>
        /// <param name="customerCRMInfoDataIsValid"></param>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareCustomerAccountMstDataXElement(bool preferencesDataIsValid, bool addressDataIsValid, bool registrationInfoDataIsValid, bool deliveryAddressDataIsValid, bool customerCRMInfoDataIsValid) 
        {
            ///<summary>
            ///Preparing Mst Table Data to XElement Variable
            ///Each Child Tables Data Also a Part of Mst Table Data
            /// </summary>
            XElement XmlMstDataDef = new XElement("Mst");
            // The element returned by GetMasterDataXElement is the container for every section.
            // The result has the form Mst > base element > VoucherSeriesText, Alias, WebLoginInfo,
            // AssessType, Preferences, Address, DeliveryAddress, RegistrationInfo,
            // CustomerCRMInfo, Photo, MstApplicableVoucherTypes, Vehicle, Stores, ProductType,
            // Product, with optional sections left out.
            MastersHelper hlp = new MastersHelper();
            XElement mstData = hlp.GetMasterDataXElement(_partyMstData.BaseData);

            // Trim runs before the emptiness test, so VoucherSeriesText must not be null. A value
            // of only spaces counts as empty and the section is left out.
            if (string.IsNullOrEmpty(_partyMstData.VoucherSeriesText.Trim()) == false)
            {
                XElement voucherSeriesData = PrepareVoucherSeriesTextDataXElement();
                mstData.Add(voucherSeriesData);
            }
            // Unlike the voucher series test, the alias is not trimmed here, so an alias made only
            // of spaces is still written.
            if (string.IsNullOrEmpty(_partyMstData.Alias) == false)
            {
                XElement alias = PrepareAliasDataXElement();
                mstData.Add(alias);
            }
            // The WebLoginInfo section is written only when both the login name and the password
            // are non-blank; if either is missing, the section is dropped. Both must also be
            // non-null, because Trim runs before IsNullOrWhiteSpace.
            if (string.IsNullOrWhiteSpace(_partyMstData.WebLoginInfoData.LoginName.Trim()) == false
                && string.IsNullOrWhiteSpace(_partyMstData.WebLoginInfoData.LoginPassword.Trim()) == false)
            {
                XElement webLoginInfoData = PrepareWebLoginInfoDataXElement();
                mstData.Add(webLoginInfoData);
            }
            // AssessType is null after ClearingValues, so it is checked before its Id is read. An
            // id of 0 means nothing was chosen.
            if (_partyMstData.AssessType != null && _partyMstData.AssessType.Id > 0)
            {
                XElement assessTypeData = PrepareAssessTypeDataXElement();
                mstData.Add(assessTypeData);
            }
            // The five flags are supplied by the caller, for example from the Entered...IsValid
            // checks below. This method does not recheck the section contents, so passing true for
            // an empty section still writes it with blank or zero values, and the builder called
            // for that section must find its nested objects non-null.
            if(preferencesDataIsValid)
            {
                XElement preferencesData = PreparePreferencesDataXElement();
                mstData.Add(preferencesData);
            }
            if(addressDataIsValid)
            {
                XElement addressData=PrepareAddressDataXElement();
                mstData.Add(addressData);
            }
            if(deliveryAddressDataIsValid)
            {
                XElement deliveryAddressData = PrepareDeliveryAddressDataXElement();
                mstData.Add(deliveryAddressData);
            }
            if(registrationInfoDataIsValid)
            {
                XElement registrationInfoData = PrepareRegistrationInfoDataXElement();
                mstData.Add(registrationInfoData);
            }
            if(customerCRMInfoDataIsValid)
            {
                XElement customerCRMInfoData = PrepareCustomerCRMInfoDataXElement();
                mstData.Add(customerCRMInfoData);

            }
            // The photo is included only when an image path is set. PreparePhotoDataXElement
            // repeats the same test, so calling it directly with no path returns an empty Photo
            // element.
            if(string.IsNullOrEmpty(_partyMstData.ImagePath) == false)
            {
                XElement photoData = PreparePhotoDataXElement();
                mstData.Add(photoData);
            }
            // The voucher types and the vehicle are always written. With only the blank grid row
            // and no pickers set, they give an empty MstApplicableVoucherTypes element and a
            // VehicleData row full of zeros.
            XElement voucherType = PrepareVoucherTypeDataXElement();
            mstData.Add(voucherType);
            XElement vehicleInfoData = PrepareVehicleInfoDataXElement();
            mstData.Add(vehicleInfoData);

            // The base element is placed under the root before the last three sections are
            // appended to it. Children appear in the order of the Add calls, so Stores,
            // ProductType and Product come after Vehicle.
            XmlMstDataDef.Add(mstData);

            XElement storesData = PrepareStoresDataXElement();
            mstData.Add(storesData);
            XElement productTypeData = PrepareProductTypeDataXElement();
            mstData.Add(productTypeData);
            XElement productsData = PrepareProductsDataXElement();
            mstData.Add(productsData);


            // Only the Mst root is returned. Its sole child is the base element, which carries all
            // the sections.
            return XmlMstDataDef;
        }
        /// <summary>
        /// This Function Preparing Products Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareProductsDataXElement()
        {
            // Builds one ProductData row per product entry. TypeId fills both MenuItemId and
            // TransId, the product id is written under the attribute PayModeId, and AccountId is
            // always 0.
            XElement productData = new XElement("Product");
            int i = 0;
            foreach (var doc in _partyMstData.ProductsDataSource)
            {
                i++;
                // RNo counts from 1 in list order, and the test i < Count skips the final entry.
                // For example, with three entries, rows 1 and 2 are written and the third, which
                // is the trailing blank row in normal use, is not. Each entry that is written must
                // have a non-null Product.
                if (i < _partyMstData.ProductsDataSource.Count)
                {
                    XElement xmlFeeDetailsData = new XElement("ProductData",
                        new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                        new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                        new XAttribute("RNo", i),
                        new XAttribute("MstId", _partyMstData.BaseData.Id),
                        new XAttribute("PayModeId", doc.Product.Id),
                        new XAttribute("AccountId", 0.00m)
                        );
                    productData.Add(xmlFeeDetailsData);
                }
            }
            return productData;
        }
        /// <summary>
        /// This Function Preparing Stores Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareStoresDataXElement()
        {
            // Same rule as products: with N entries, only the first N-1 become StoresData rows,
            // numbered 1 to N-1. The store id goes into FeeComponentId, while Description, DueDate
            // (LoginUserSession._defaultDate) and Amount are fixed values that do not depend on
            // the entry.
            XElement storesDataDef = new XElement("Stores");
            int i = 0;
            foreach (var doc in _partyMstData.StoresDataSource)
            {
                i++;
                if (i < _partyMstData.StoresDataSource.Count)
                {
                    XElement xmlsalesDetailsDef = new XElement("StoresData",
                        new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                        new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                        new XAttribute("MstId", _partyMstData.BaseData.Id),
                        new XAttribute("RNo", i),
                        new XAttribute("FeeComponentId", doc.Store.Id),
                        new XAttribute("Description", string.Empty),
                        new XAttribute("DueDate", LoginUserSession._defaultDate),
                        new XAttribute("Amount", 0.00m)
                        );
                    storesDataDef.Add(xmlsalesDetailsDef);
                }
            }

            return storesDataDef;
        }
        /// <summary>
        /// This Function Preparing Photo Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PreparePhotoDataXElement()
        {
            // Returns a Photo wrapper holding at most one PhotoData row, and no row when ImagePath
            // is null or empty.
            string PhotoPath = string.Empty;
            XElement photoDataDef = new XElement("Photo");
            if (string.IsNullOrEmpty(_partyMstData.ImagePath) == false)
            {
                string DirectoryPath = AppDomain.CurrentDomain.BaseDirectory;
                // Strips the application base directory from the front of the image path by length
                // alone; the prefix itself is not compared. For example, a base of "C:\App\" (7
                // characters) and a path of "C:\App\Images\p.jpg" give "Images\p.jpg". A path
                // shorter than the base directory makes Remove throw ArgumentOutOfRangeException.
                PhotoPath = _partyMstData.ImagePath.Remove(0, DirectoryPath.Length);
                // TransId here is the constant 1, where the other sections copy TypeId. The Photo
                // attribute is always an empty string, so only the relative path is stored.
                XElement xmlfeeDetailsDef = new XElement("PhotoData",
                                new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                                new XAttribute("TransId", 1),
                                new XAttribute("MstId", _partyMstData.BaseData.Id),
                                new XAttribute("PhotoPath", PhotoPath),
                                new XAttribute("Photo", "")
                                );
                photoDataDef.Add(xmlfeeDetailsDef);
            }
            return photoDataDef;
        }
        /// <summary>
        /// This Function Preparing Vehicle Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        XElement PrepareVehicleInfoDataXElement()
        {
            // Exactly one VehicleData row is always built. Model, Variant and Color may be null
            // (ClearingValues nulls them), and a null one is written as 0. The variant id goes
            // into VehicleTypeId. Engine, chassis, manufacturer and the text details are fixed
            // zeros or empty strings. DateOfRegistration is the local date at the moment of the
            // call, formatted yyyy-MM-dd.
            XElement vehicleData = new XElement("Vehicle",
                new XElement("VehicleData",
                        new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                        new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                        new XAttribute("MstId", _partyMstData.BaseData.Id),
                        new XAttribute("VehicleTypeId", _partyMstData.VehicleData.Variant != null ? _partyMstData.VehicleData.Variant.Id : 0),
                        new XAttribute("EngNo", 0),
                        new XAttribute("ChassisNo", 0),
                        new XAttribute("ManufacturerId", 0),
                        new XAttribute("ModelId", _partyMstData.VehicleData.Model != null ? _partyMstData.VehicleData.Model.Id : 0),
                        new XAttribute("CustomerId", 0),
                        new XAttribute("SubName", string.Empty),
                        new XAttribute("ColorId", _partyMstData.VehicleData.Color != null ? _partyMstData.VehicleData.Color.Id : 0),
                        new XAttribute("YearOfManufacture", 0),
                        new XAttribute("LocationOfRTA", string.Empty),
                        new XAttribute("VehicleKey", string.Empty),
                        new XAttribute("Hypothecation", string.Empty),
                        new XAttribute("CubicCapacity", string.Empty),
                        new XAttribute("FuelUsed", string.Empty),
                        new XAttribute("DateOfRegistration", DateTime.Now.ToString("yyyy-MM-dd"))
                        )
                        );
            return vehicleData;
        }
        /// <summary>
        /// This Function Preparing General Info Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareGeneralDataXElement()
        {
            // Builds a single MstData element from BaseData, with no wrapper element around it.
            // Name, Code and Description are trimmed, so none of them may be null.
            XElement generalData = new XElement("MstData",
                                new XAttribute("MstId", _partyMstData.BaseData.Id),
                                new XAttribute("Name", _partyMstData.BaseData.Name.Trim()),
                                new XAttribute("TypeId", _partyMstData.BaseData.TypeId),
                                new XAttribute("ParentId", _partyMstData.BaseData.ParentId),
                                new XAttribute("Code", _partyMstData.BaseData.Code.Trim()),
                                new XAttribute("Description", _partyMstData.BaseData.Description.Trim()),
                                new XAttribute("Inactive", _partyMstData.BaseData.Inactive),
                                new XAttribute("GroupId", _partyMstData.BaseData.GroupId)
                                );
            return generalData;
        }
        /// <summary>
        /// This Function Preparing Voucher Type Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareVoucherTypeDataXElement()
        {
            // Voucher-type rows follow the same last-entry rule as stores and products: a list of
            // one entry gives no rows, and a list of three gives rows with RNo 1 and 2. Each entry
            // that is written must have a non-null VoucherType.
            XElement vehicleInfoDataDef = new XElement("MstApplicableVoucherTypes");
            int i = 0;
            foreach (var doc in _partyMstData.ApplicableVoucherTypeDataSource)
            {
                i++;
                if (i < _partyMstData.ApplicableVoucherTypeDataSource.Count)
                {
                    XElement xmlfeeDetailsDef = new XElement("MstApplicableVoucherTypesData",
                    new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                    new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                    new XAttribute("RNo", i),
                    new XAttribute("MstId", _partyMstData.BaseData.Id),
                    new XAttribute("VoucherTypeId", doc.VoucherType.Id)
                    );
                    vehicleInfoDataDef.Add(xmlfeeDetailsDef);
                }
            }
            return vehicleInfoDataDef;
        }
        /// <summary>
        /// This Function Preparing Voucher Series Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareVoucherSeriesTextDataXElement()
        {
            // The text is trimmed again here, so the method needs a non-null VoucherSeriesText
            // even when called directly. The caller adds this section only when the trimmed text
            // is non-empty.
            XElement voucherSeriesTecxtDataDef = new XElement("VoucherSeriesText",
                            new XElement("VoucherSeriesTextData",
                            new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                            new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                            new XAttribute("MstId", _partyMstData.BaseData.Id),
                            new XAttribute("VoucherSeriesText", _partyMstData.VoucherSeriesText.Trim())
                            )
                            );
            return voucherSeriesTecxtDataDef;
        }

        /// <summary>
        /// This Function Preparing Alias tabl Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareAliasDataXElement()
        {
            // The alias is written under the attribute Code, together with the base RoleId. It is
            // not trimmed, which matches the caller's untrimmed emptiness check.
            XElement voucherSeriesTecxtDataDef = new XElement("Alias",
                            new XElement("AliasData",
                            new XAttribute("MstId", _partyMstData.BaseData.Id),
                            new XAttribute("TypeId", _partyMstData.BaseData.TypeId),
                            new XAttribute("RoleId", _partyMstData.BaseData.RoleId),
                            new XAttribute("Code", _partyMstData.Alias)
                            )
                            );
            return voucherSeriesTecxtDataDef;
        }
        /// <summary>
        /// This Function Preparing Web Login Info Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareWebLoginInfoDataXElement()
        {
            // Both login values are trimmed before they are written, so both must be non-null. The
            // caller adds this section only when both are non-blank.
            XElement voucherSeriesTecxtDataDef = new XElement("WebLoginInfo",
                            new XElement("WebLoginInfoData",
                            new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                            new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                            new XAttribute("MstId", _partyMstData.BaseData.Id),
                            new XAttribute("LoginName", _partyMstData.WebLoginInfoData.LoginName.Trim()),
                            new XAttribute("LoginPassword", _partyMstData.WebLoginInfoData.LoginPassword.Trim())
                            )
                            );
            return voucherSeriesTecxtDataDef;
        }
        /// <summary>
        /// This Function Preparing Assess Type Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        XElement PrepareAssessTypeDataXElement()
        {
            // Reads AssessType.Id directly, so AssessType must be non-null. The caller makes sure
            // of this with its own check before calling.
            XElement assessTypeData = new XElement("AssessType",
                            new XElement("AssessTypeData",
                            new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                            new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                            new XAttribute("MstId", _partyMstData.BaseData.Id),
                            new XAttribute("AssessTypeId", _partyMstData.AssessType.Id)
                            )
                            );
            return assessTypeData;
        }
        /// <summary>
        /// This Function Preparing Preferences Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PreparePreferencesDataXElement()
        {
            // Every lookup is dereferenced (PriceList, Agent, Transporter, Executive, TaxClass,
            // ReferedBy, DiscStructure, Currency), so all must be non-null. Several values are
            // written under other attribute names: BranchId under SalesAccountId, the TaxClass id
            // under PurchaseAccountId, the ReferedBy id under SalesUnitId, the DiscStructure id
            // under PurchaseUnitId, BillDiscRate under SalesQty, NonInventoryDisc under SalesRate
            // and InventoryDisc under PurchaseRate. PurchaseQty and MRP are always 0.
            XElement preferenceData = new XElement("Preferences",
                            new XElement("PreferencesData",
                            new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                            new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                            new XAttribute("MstId", _partyMstData.BaseData.Id),
                            new XAttribute("PriceListId", _partyMstData.PreferencesData.PriceList.Id),
                            new XAttribute("AgentId", _partyMstData.PreferencesData.Agent.Id),
                            new XAttribute("TransporterId", _partyMstData.PreferencesData.Transporter.Id),
                            new XAttribute("ExecutiveId", _partyMstData.PreferencesData.Executive.Id),
                            new XAttribute("CreditLimit", _partyMstData.PreferencesData.CreditLimit),
                            new XAttribute("DueDays", _partyMstData.PreferencesData.DueDays),
                            new XAttribute("LeadDays", _partyMstData.PreferencesData.LeadDays),
                            new XAttribute("SalesAccountId", _partyMstData.PreferencesData.BranchId),
                            new XAttribute("PurchaseAccountId", _partyMstData.PreferencesData.TaxClass.Id),
                            new XAttribute("SalesUnitId", _partyMstData.PreferencesData.ReferedBy.Id),
                            new XAttribute("PurchaseUnitId", _partyMstData.PreferencesData.DiscStructure.Id),
                            new XAttribute("SalesQty", _partyMstData.PreferencesData.BillDiscRate),
                            new XAttribute("PurchaseQty", 0),
                            new XAttribute("SalesRate", _partyMstData.PreferencesData.NonInventoryDisc),
                            new XAttribute("PurchaseRate", _partyMstData.PreferencesData.InventoryDisc),
                            new XAttribute("MRP", 0),
                            new XAttribute("CurrencyId", _partyMstData.PreferencesData.Currency.Id)
                            )
                            );
            return preferenceData;
        }
        /// <summary>
        /// This Function Preparing Address Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareAddressDataXElement()
        {
            // Every text field is trimmed, so each must be non-null. State is written from
            // MstState.Id, so MstState must be set even when no state was picked; the string State
            // field of the record is not written at all.
            XElement addressData = new XElement("Address",
                            new XElement("AddressData",
                            new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                            new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                            new XAttribute("MstId", _partyMstData.BaseData.Id),
                            new XAttribute("Address1", _partyMstData.AddressData.Address1.Trim()),
                            new XAttribute("Address2", _partyMstData.AddressData.Address2.Trim()),
                            new XAttribute("Address3", _partyMstData.AddressData.Address3.Trim()),
                            new XAttribute("City", _partyMstData.AddressData.City.Trim()),
                            new XAttribute("State", _partyMstData.AddressData.MstState.Id),
                            new XAttribute("Country", _partyMstData.AddressData.Country.Trim()),
                            new XAttribute("PIN", _partyMstData.AddressData.PIN.Trim()),
                            new XAttribute("MobileNo", _partyMstData.AddressData.MobileNo.Trim()),
                            new XAttribute("AltMobileNo", _partyMstData.AddressData.AltMobileNo.Trim()),
                            new XAttribute("OfficeNo", _partyMstData.AddressData.OfficeNo.Trim()),
                            new XAttribute("ResidenceNo", _partyMstData.AddressData.ResidenceNo.Trim()),
                            new XAttribute("ContactPerson", _partyMstData.AddressData.ContactPerson.Trim()),
                            new XAttribute("Email", _partyMstData.AddressData.Email.Trim()),
                            new XAttribute("AltEmail", _partyMstData.AddressData.AltEmail.Trim())
                            )
                            );
            return addressData;
        }
        /// <summary>
        /// This Function Preparing Delivery Address Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareDeliveryAddressDataXElement()
        {
            // Same layout and preconditions as the main address, read from DeliveryAddressData and
            // wrapped in a DeliveryAddress element.
            XElement deliveryAddress = new XElement("DeliveryAddress",
                            new XElement("DeliveryAddressData",
                            new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                            new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                            new XAttribute("MstId", _partyMstData.BaseData.Id),
                            new XAttribute("Address1", _partyMstData.DeliveryAddressData.Address1.Trim()),
                            new XAttribute("Address2", _partyMstData.DeliveryAddressData.Address2.Trim()),
                            new XAttribute("Address3", _partyMstData.DeliveryAddressData.Address3.Trim()),
                            new XAttribute("City", _partyMstData.DeliveryAddressData.City.Trim()),
                            new XAttribute("State", _partyMstData.DeliveryAddressData.MstState.Id),
                            new XAttribute("Country", _partyMstData.DeliveryAddressData.Country.Trim()),
                            new XAttribute("PIN", _partyMstData.DeliveryAddressData.PIN.Trim()),
                            new XAttribute("MobileNo", _partyMstData.DeliveryAddressData.MobileNo.Trim()),
                            new XAttribute("AltMobileNo", _partyMstData.DeliveryAddressData.AltMobileNo.Trim()),
                            new XAttribute("OfficeNo", _partyMstData.DeliveryAddressData.OfficeNo.Trim()),
                            new XAttribute("ResidenceNo", _partyMstData.DeliveryAddressData.ResidenceNo.Trim()),
                            new XAttribute("ContactPerson", _partyMstData.DeliveryAddressData.ContactPerson.Trim()),
                            new XAttribute("Email", _partyMstData.DeliveryAddressData.Email.Trim()),
                            new XAttribute("AltEmail", _partyMstData.DeliveryAddressData.AltEmail.Trim())
                            )
                            );
            return deliveryAddress;
        }
        /// <summary>
        /// This Function Preparing Registration Info Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareRegistrationInfoDataXElement()
        {
            // Every text field is trimmed and must be non-null, while DisableTCS is written as
            // stored. EnteredRegistrationInfoDataIsValid tests these same fields, so it can decide
            // whether this section is included.
            XElement registrationInfoData = new XElement("RegistrationInfo",
                            new XElement("RegistrationInfoData",
                            new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                            new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                            new XAttribute("MstId", _partyMstData.BaseData.Id),
                            new XAttribute("PAN", _partyMstData.RegistrationInfoData.PAN.Trim()),
                            new XAttribute("TIN", _partyMstData.RegistrationInfoData.TIN.Trim()),
                            new XAttribute("GST", _partyMstData.RegistrationInfoData.GST.Trim()),
                            new XAttribute("CST", _partyMstData.RegistrationInfoData.CST.Trim()),
                            new XAttribute("LicenceNo", _partyMstData.RegistrationInfoData.LicenceNo.Trim()),
                            new XAttribute("CENo", _partyMstData.RegistrationInfoData.CENo.Trim()),
                            new XAttribute("CEDivision", _partyMstData.RegistrationInfoData.CEDivision.Trim()),
                            new XAttribute("Aadhaar", _partyMstData.RegistrationInfoData.Aadhaar.Trim()),
                            new XAttribute("DisableTCS", _partyMstData.RegistrationInfoData.DisableTCS)
                            )
                            );
            return registrationInfoData;
        }
        /// <summary>
        /// This Function Preparing Personal Info Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        XElement PreparePersonalInfoDataXElement()
        {
            // Only DOB and DOM come from the record, through its yyyyMMdd-formatted properties.
            // Gender, parentage, nationality, religion, the identity numbers and Age are always
            // fixed empty or zero values.
            XElement personalInfoData = new XElement("PersonalInfo",
                            new XElement("PersonalInfoData",
                            new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                            new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                            new XAttribute("MstId", _partyMstData.BaseData.Id),
                            new XAttribute("DOB", _partyMstData.PersonalInfoData.DOBAsyyyyMMdd),
                            new XAttribute("DOM", _partyMstData.PersonalInfoData.DOMAsyyyyMMdd),
                            new XAttribute("Gender", string.Empty),
                            new XAttribute("SonOf", string.Empty),
                            new XAttribute("Nationality", string.Empty),
                            new XAttribute("Religion", string.Empty),
                            new XAttribute("PANNo", string.Empty),
                            new XAttribute("PassportNo", string.Empty),
                            new XAttribute("AadharCardNo", string.Empty),
                            new XAttribute("Age", 0)
                            )
                            );
            return personalInfoData;
        }
        /// <summary>
        /// This Function Preparing Customer CRM Info Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareCustomerCRMInfoDataXElement()
        {
            // Each CRM date becomes a string only when its date part differs from today's date; a
            // date equal to today counts as not entered. This matches ClearingValues, which resets
            // these dates to DateTime.Now. For example, a Child1DOB set to today is written as an
            // empty string, while one set to yesterday is written in the form given by
            // Child1DOBAsyyyyMMdd.
            string DOB=string.Empty;
            string martialStatus = string.Empty;
            string marriageanniversary = string.Empty;
            string wifeorhusbanddob = string.Empty;
            string child1dob = string.Empty;
            string child2dob = string.Empty;

            if (_partyMstData.CustomerCRMInfoData.DOB.Date != DateTime.Now.Date)
            {
                DOB = _partyMstData.CustomerCRMInfoData.DOBAsyyyyMMdd;
            }
            // Null and empty both leave martialStatus as an empty string, so the attribute is
            // never given a null value.
            if (_partyMstData.CustomerCRMInfoData.MartialStatus != null)
            {
                if (string.IsNullOrEmpty(_partyMstData.CustomerCRMInfoData.MartialStatus) == false)
                {
                    martialStatus = _partyMstData.CustomerCRMInfoData.MartialStatus;
                }
            }
            if (_partyMstData.CustomerCRMInfoData.MarriageAnniversary.Date != DateTime.Now.Date)
            {
                marriageanniversary = _partyMstData.CustomerCRMInfoData.MarriageAnniversaryAsyyyyMMdd;
            }
            if (_partyMstData.CustomerCRMInfoData.WifeOrHusbandDOB.Date != DateTime.Now.Date)
            {
                wifeorhusbanddob = _partyMstData.CustomerCRMInfoData.WifeOrHusbandDOBAsyyyyMMdd;
            }
            if (_partyMstData.CustomerCRMInfoData.Child1DOB.Date != DateTime.Now.Date)
            {
                child1dob = _partyMstData.CustomerCRMInfoData.Child1DOBAsyyyyMMdd;
            }
            if (_partyMstData.CustomerCRMInfoData.Child2DOB.Date != DateTime.Now.Date)
            {
                child2dob = _partyMstData.CustomerCRMInfoData.Child2DOBAsyyyyMMdd;
            }
            // The CustomerCRMInfo wrapper is always returned, but the data row is added only if at
            // least one of the six values above survived its check. An all-default CRM section
            // therefore gives an empty wrapper.
            XElement customerCRMInfoData = new XElement("CustomerCRMInfo");
            if (!string.IsNullOrEmpty(DOB) || !string.IsNullOrEmpty(martialStatus) || !string.IsNullOrEmpty(marriageanniversary) || !string.IsNullOrEmpty(wifeorhusbanddob) || !string.IsNullOrEmpty(child1dob) || !string.IsNullOrEmpty(child2dob))
            {
                // WifeOrHusband is written as stored even though it plays no part in the test
                // above, so it is lost whenever all six tested values are empty.
                XElement customerCRMInfoDataDef = new XElement("CustomerCRMInfoData",
                                new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                                new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                                new XAttribute("MstId", _partyMstData.BaseData.Id),
                                new XAttribute("DOB", DOB),
                                new XAttribute("MartialStatus", martialStatus),
                                new XAttribute("MarriageAnniversary", marriageanniversary),
                                new XAttribute("WifeOrHusband", _partyMstData.CustomerCRMInfoData.WifeOrHusband),
                                new XAttribute("WifeOrHusbandDOB", wifeorhusbanddob),
                                new XAttribute("Child1DOB", child1dob),
                                new XAttribute("Child2DOB", child2dob)
                                );

                customerCRMInfoData.Add(customerCRMInfoDataDef);
            }
            return customerCRMInfoData;
        }
        /// <summary>
        /// This Function Preparing Preferences Table Data Field Value to DataSource
        /// </summary>
        /// <returns>Preferences Tagle Data Model</returns>
        public AccountPreferencesData MasterPreferencesDataAddtoList()
        {
            // Copies the preferences into a new AccountPreferencesData. Nested braces such as
            // ReferedBy = { Id = ..., Name = ... } set properties on the objects the new instance
            // already holds after its constructor runs; they do not create new objects, so
            // AccountPreferencesData must create them itself. All names are trimmed except
            // ReferedBy's, and TaxClass is assigned whole rather than field by field. Every source
            // lookup must be non-null.
            AccountPreferencesData data=new AccountPreferencesData()
            {
                MstId=_partyMstData.BaseData.Id,
                ReferedBy={Id=_partyMstData.PreferencesData.ReferedBy.Id,Name= _partyMstData.PreferencesData.ReferedBy.Name},
                PriceList ={ Id=_partyMstData.PreferencesData.PriceList.Id,Name= _partyMstData.PreferencesData.PriceList.Name.Trim()},
                Agent ={ Id=_partyMstData.PreferencesData.Agent.Id,Name=_partyMstData.PreferencesData.Agent.Name.Trim()},
                Transporter ={ Id=_partyMstData.PreferencesData.Transporter.Id,Name= _partyMstData.PreferencesData.Transporter.Name.Trim()},
                DiscStructure={Id=_partyMstData.PreferencesData.DiscStructure.Id,Name= _partyMstData.PreferencesData.DiscStructure.Name.Trim()},
                Currency ={ Id=_partyMstData.PreferencesData.Currency.Id,Name=_partyMstData.PreferencesData.Currency.Name.Trim()},
                Executive={Id=_partyMstData.PreferencesData.Executive.Id,Name= _partyMstData.PreferencesData.Executive.Name.Trim()},
                CreditLimit=_partyMstData.PreferencesData.CreditLimit,
                DueDays=_partyMstData.PreferencesData.DueDays,
                LeadDays=_partyMstData.PreferencesData.LeadDays,
                BillDiscRate=_partyMstData.PreferencesData.BillDiscRate,
                NonInventoryDisc = _partyMstData.PreferencesData.NonInventoryDisc,
                InventoryDisc=_partyMstData.PreferencesData.InventoryDisc,
                BranchId= _partyMstData.PreferencesData.BranchId,
                TaxClass= _partyMstData.PreferencesData.TaxClass
            };
            return data;
        }
        /// <summary>
        /// This Function Preparing Address Table Data Field Value to DataSource
        /// </summary>
        /// <returns>Address Tagle Data Model</returns>
        public AccountAddressData MasterAddressDataAddtoList(AccountAddressData data)
        {
            // Builds a trimmed copy of the given address and stamps it with the MstId of the
            // current record. State text is filled only when a state is picked: a MstState.Id of
            // 29 gives "29", while 0 leaves State at whatever AccountAddressData's constructor
            // set. data.MstState and every text field must be non-null.
            AccountAddressData accountAddressData = new AccountAddressData();
            accountAddressData.MstId = _partyMstData.BaseData.Id;
            accountAddressData.Address1 = data.Address1.Trim();
            accountAddressData.Address2 = data.Address2.Trim();
            accountAddressData.Address3 = data.Address3.Trim();
            accountAddressData.City = data.City.Trim();
            if (data.MstState.Id > 0)
            {
                accountAddressData.State = Convert.ToString(data.MstState.Id);
            }
            accountAddressData.MstState = data.MstState;
            accountAddressData.Country = data.Country.Trim();
            accountAddressData.PIN = data.PIN.Trim();
            accountAddressData.MobileNo = data.MobileNo.Trim();
            accountAddressData.AltMobileNo = data.AltMobileNo.Trim();
            accountAddressData.OfficeNo = data.OfficeNo.Trim();
            accountAddressData.ResidenceNo = data.ResidenceNo.Trim();
            accountAddressData.ContactPerson = data.ContactPerson.Trim();
            accountAddressData.Email = data.Email.Trim();
            accountAddressData.AltEmail = data.AltEmail.Trim();
            return accountAddressData;
        }
        /// <summary>
        /// This Function Preparing Vehicle Table Data Field Value to DataSource
        /// </summary>
        /// <returns>Vehicle Tagle Data Model</returns>
        public AccountVehicleData MasterVehicleDataAddtoList()
        {
            // Carries only MstId and the three vehicle pickers, any of which may be null.
            AccountVehicleData data = new AccountVehicleData()
            {
                MstId = _partyMstData.BaseData.Id,
                Model=_partyMstData.VehicleData.Model,
                Variant=_partyMstData.VehicleData.Variant,
                Color=_partyMstData.VehicleData.Color
            };
            return data;
        }
        /// <summary>
        /// This Function Preparing Registration Info Table Data Field Value to DataSource
        /// </summary>
        /// <returns>Registration Info Tagle Data Model</returns>
        public AccountRegistrationInfoData MasterRegistrationInfoDataAddtoList()
        {
            // Makes a trimmed copy of the registration fields, so PAN, TIN, GST, CST, LicenceNo,
            // CENo, CEDivision and Aadhaar must all be non-null. DisableTCS is copied as it is.
            AccountRegistrationInfoData data = new AccountRegistrationInfoData()
            {
                MstId = _partyMstData.BaseData.Id,
                PAN = _partyMstData.RegistrationInfoData.PAN.Trim(),
                TIN= _partyMstData.RegistrationInfoData.TIN.Trim(),
                GST=_partyMstData.RegistrationInfoData.GST.Trim(),
                CST=_partyMstData.RegistrationInfoData.CST.Trim(),
                LicenceNo=_partyMstData.RegistrationInfoData.LicenceNo.Trim(),
                CENo= _partyMstData.RegistrationInfoData.CENo.Trim(),
                CEDivision= _partyMstData.RegistrationInfoData.CEDivision.Trim(),
                DisableTCS=_partyMstData.RegistrationInfoData.DisableTCS,
                Aadhaar = _partyMstData.RegistrationInfoData.Aadhaar.Trim()
            };
            return data;
        }
        /// <summary>
        /// This Function Preparing Customer CRM Info Table Data Field Value to DataSource
        /// </summary>
        /// <returns>Customer CRM Info Tagle Data Model</returns>
        public CustomerCRMInfoData MasterCustomerCRMInfoDataAddtoList()
        {
            // Copies the CRM values unchanged, including dates equal to today, which the XML
            // builder later treats as not entered.
            CustomerCRMInfoData data = new CustomerCRMInfoData()
            {
                MstId = _partyMstData.BaseData.Id,
                MartialStatus=_partyMstData.CustomerCRMInfoData.MartialStatus,
                WifeOrHusband=_partyMstData.CustomerCRMInfoData.WifeOrHusband,
                WifeOrHusbandDOB = _partyMstData.CustomerCRMInfoData.WifeOrHusbandDOB,
                DOB=_partyMstData.CustomerCRMInfoData.DOB,
                Child1DOB=_partyMstData.CustomerCRMInfoData.Child1DOB,
                Child2DOB=_partyMstData.CustomerCRMInfoData.Child2DOB, 
                MarriageAnniversary=_partyMstData.CustomerCRMInfoData.MarriageAnniversary
            };
            return data;
        }
        /// <summary>
        /// This Function Edit Preferences Data Into the Controls
        /// </summary>
        /// <param name="data"></param>
        public void EditMasterPreferencesDataListToControls(AccountPreferencesData data)
        {
            // Writes a stored preferences object back into the record the screen edits. MstId is
            // not copied, so the record keeps its own id.
            _partyMstData.PreferencesData.PriceList = data.PriceList;
            _partyMstData.PreferencesData.Agent = data.Agent;
            _partyMstData.PreferencesData.Transporter = data.Transporter;
            _partyMstData.PreferencesData.Executive = data.Executive;
            _partyMstData.PreferencesData.Currency = data.Currency;
            _partyMstData.PreferencesData.TaxClass = data.TaxClass;
            _partyMstData.PreferencesData.CreditLimit = data.CreditLimit;
            _partyMstData.PreferencesData.DueDays = data.DueDays;
            _partyMstData.PreferencesData.LeadDays = data.LeadDays;
            _partyMstData.PreferencesData.BillDiscRate = data.BillDiscRate;
            _partyMstData.PreferencesData.ReferedBy = data.ReferedBy;
            _partyMstData.PreferencesData.DiscStructure = data.DiscStructure;
            _partyMstData.PreferencesData.NonInventoryDisc = data.NonInventoryDisc;
            _partyMstData.PreferencesData.InventoryDisc = data.InventoryDisc;
            _partyMstData.PreferencesData.BranchId = data.BranchId;
        }
        /// <summary>
        /// This Function Edit Address Data Into the Controls
        /// </summary>
        /// <param name="data"></param>
        public void EditMasterAddressDataListToControls(AccountAddressData data)
        {
            // Copies an address row back into the main address without trimming.
            _partyMstData.AddressData.Address1 = data.Address1;
            _partyMstData.AddressData.Address2 = data.Address2;
            _partyMstData.AddressData.Address3 = data.Address3;
            _partyMstData.AddressData.City = data.City;
            long state = 0;
            // The State text selects the picker value only when it parses as a positive long and
            // matches an entry in StatesList; otherwise MstState keeps whatever it held before,
            // while the State text is still copied below. For example, "12" with a state of id 12
            // in the list selects that state, and an empty string leaves MstState untouched.
            if (long.TryParse(data.State, out state) && state > 0)
            {
                List<CommonMstData> States = new List<CommonMstData>();
                States = StatesList.Where(x => x.Id.Equals(state)).ToList();
                if (States != null)
                {
                    if (States.Count > 0)
                    {
                        _partyMstData.AddressData.MstState = States[0];
                    }
                }
            }
            _partyMstData.AddressData.State = data.State;
            _partyMstData.AddressData.Country = data.Country;
            _partyMstData.AddressData.PIN = data.PIN;
            _partyMstData.AddressData.MobileNo = data.MobileNo;
            _partyMstData.AddressData.AltMobileNo = data.AltMobileNo;
            _partyMstData.AddressData.OfficeNo = data.OfficeNo;
            _partyMstData.AddressData.ResidenceNo = data.ResidenceNo;
            _partyMstData.AddressData.ContactPerson = data.ContactPerson;
            _partyMstData.AddressData.Email = data.Email;
            _partyMstData.AddressData.AltEmail = data.AltEmail;

        }
        /// <summary>
        /// This Function Edit Delivery Address Data Into the Controls
        /// </summary>
        /// <param name="data"></param>
        public void EditMasterDeliveryAddressDataListToControls(AccountAddressData data)
        {
            // Copies an address row back into the delivery address, in the same way as the main
            // address.
            _partyMstData.DeliveryAddressData.Address1 = data.Address1;
            _partyMstData.DeliveryAddressData.Address2 = data.Address2;
            _partyMstData.DeliveryAddressData.Address3 = data.Address3;
            _partyMstData.DeliveryAddressData.City = data.City;
            // The state text is parsed as int here, not long, so a value above int.MaxValue fails
            // the parse and leaves MstState unchanged. The parsed value is widened to long so that
            // Equals compares it with CommonMstData.Id as the same type.
            int state = 0;
            if (int.TryParse(data.State, out state) && state > 0)
            {
                List<CommonMstData> States = new List<CommonMstData>();
                States = StatesList.Where(x => x.Id.Equals((long)state)).ToList();
                if (States != null)
                {
                    if (States.Count > 0)
                    {
                        _partyMstData.DeliveryAddressData.MstState = States[0];
                    }
                }
            }
            _partyMstData.DeliveryAddressData.State = data.State;
            _partyMstData.DeliveryAddressData.Country = data.Country;
            _partyMstData.DeliveryAddressData.PIN = data.PIN;
            _partyMstData.DeliveryAddressData.MobileNo = data.MobileNo;
            _partyMstData.DeliveryAddressData.AltMobileNo = data.AltMobileNo;
            _partyMstData.DeliveryAddressData.OfficeNo = data.OfficeNo;
            _partyMstData.DeliveryAddressData.ResidenceNo = data.ResidenceNo;
            _partyMstData.DeliveryAddressData.ContactPerson = data.ContactPerson;
            _partyMstData.DeliveryAddressData.Email = data.Email;
            _partyMstData.DeliveryAddressData.AltEmail = data.AltEmail;

        }
        /// <summary>
        /// This Function Edit Registration Data Into the Controls
        /// </summary>
        /// <param name="data"></param>
        public void EditMasterRegistrationInfoDataListToControls(AccountRegistrationInfoData data)
        {
            // Copies every registration field, including Aadhaar and DisableTCS, as given, without
            // trimming.
            _partyMstData.RegistrationInfoData.PAN = data.PAN;
            _partyMstData.RegistrationInfoData.TIN = data.TIN;
            _partyMstData.RegistrationInfoData.GST = data.GST;
            _partyMstData.RegistrationInfoData.CST = data.CST;
            _partyMstData.RegistrationInfoData.LicenceNo = data.LicenceNo;
            _partyMstData.RegistrationInfoData.CENo = data.CENo;
            _partyMstData.RegistrationInfoData.CEDivision = data.CEDivision;
            _partyMstData.RegistrationInfoData.Aadhaar = data.Aadhaar;
            _partyMstData.RegistrationInfoData.DisableTCS = data.DisableTCS;
        }
        /// <summary>
        /// This Function Edit Personal Data Into the Controls
        /// </summary>
        /// <param name="data"></param>
        public void EditMasterPersonalInfoDataListToControls(AccountPersonalInfoData data)
        {
            // Only DOB and DOM are carried over into the personal info.
            _partyMstData.PersonalInfoData.DOB = data.DOB;
            _partyMstData.PersonalInfoData.DOM = data.DOM;

        }
        /// <summary>
        /// This Function Edit CRM  Info data Into the Controls
        /// </summary>
        /// <param name="data"></param>
        public void EditMasterCustomerCRMInfoDataListToControls(CustomerCRMInfoData data)
        {
            
            // All CRM values are copied as given. A date equal to today will later be written as
            // empty by PrepareCustomerCRMInfoDataXElement.
            _partyMstData.CustomerCRMInfoData.WifeOrHusband = data.WifeOrHusband;
            _partyMstData.CustomerCRMInfoData.DOB = data.DOB;
            _partyMstData.CustomerCRMInfoData.WifeOrHusbandDOB = data.WifeOrHusbandDOB;
            _partyMstData.CustomerCRMInfoData.MartialStatus = data.MartialStatus;
            _partyMstData.CustomerCRMInfoData.MarriageAnniversary = data.MarriageAnniversary;
            _partyMstData.CustomerCRMInfoData.Child1DOB = data.Child1DOB;
            _partyMstData.CustomerCRMInfoData.Child2DOB = data.Child2DOB;
        }
        /// <summary>
        /// This Function Clearing Values
        /// </summary>
        public void ClearingValues()
        {
            // Resets the record for a new entry. Text fields become empty strings rather than
            // null, so the Trim calls in the builders still work on them. The preference lookups,
            // AssessType, both MstState values and the vehicle pickers become null.
            _partyMstData.BaseData.Name = string.Empty;
            _partyMstData.VoucherSeriesText = string.Empty;
            _partyMstData.BaseData.Code = string.Empty;
            _partyMstData.BaseData.Description = string.Empty;
            _partyMstData.AssessType = null;
            _partyMstData.Alias = string.Empty;
            _partyMstData.PreferencesData.ReferedBy = null;
            _partyMstData.PreferencesData.PriceList = null;
            _partyMstData.PreferencesData.Agent = null;
            _partyMstData.PreferencesData.Transporter = null;
            _partyMstData.PreferencesData.Executive = null;
            _partyMstData.PreferencesData.DiscStructure = null;
            _partyMstData.PreferencesData.Currency = null;
            _partyMstData.PreferencesData.TaxClass = null;
            _partyMstData.PreferencesData.CreditLimit = 0.00m;
            _partyMstData.PreferencesData.DueDays = 0;
            _partyMstData.PreferencesData.LeadDays = 0;
            _partyMstData.PreferencesData.BillDiscRate = 0.00m;
            _partyMstData.PreferencesData.NonInventoryDisc = 0.00m;
            _partyMstData.PreferencesData.InventoryDisc = 0.00m;
            _partyMstData.PreferencesData.BranchId = string.Empty;
            _partyMstData.AddressData.Address1 = string.Empty;
            _partyMstData.AddressData.Address2 = string.Empty;
            _partyMstData.AddressData.Address3 = string.Empty;
            _partyMstData.AddressData.City = string.Empty;
            _partyMstData.AddressData.State = string.Empty;
            _partyMstData.AddressData.MstState = null;
            _partyMstData.AddressData.Country = string.Empty;
            _partyMstData.AddressData.PIN = string.Empty;
            _partyMstData.AddressData.MobileNo = string.Empty;
            _partyMstData.AddressData.AltMobileNo = string.Empty;
            _partyMstData.AddressData.OfficeNo = string.Empty;
            _partyMstData.AddressData.ResidenceNo = string.Empty;
            _partyMstData.AddressData.ContactPerson = string.Empty;
            _partyMstData.AddressData.Email = string.Empty;
            _partyMstData.AddressData.AltEmail = string.Empty;
            _partyMstData.DeliveryAddressData.Address1 = string.Empty;
            _partyMstData.DeliveryAddressData.Address2 = string.Empty;
            _partyMstData.DeliveryAddressData.Address3 = string.Empty;
            _partyMstData.DeliveryAddressData.City = string.Empty;
            _partyMstData.DeliveryAddressData.MstState = null;
            _partyMstData.DeliveryAddressData.State = string.Empty;
            _partyMstData.DeliveryAddressData.Country = string.Empty;
            _partyMstData.DeliveryAddressData.PIN = string.Empty;
            _partyMstData.DeliveryAddressData.MobileNo = string.Empty;
            _partyMstData.DeliveryAddressData.AltMobileNo = string.Empty;
            _partyMstData.DeliveryAddressData.OfficeNo = string.Empty;
            _partyMstData.DeliveryAddressData.ResidenceNo = string.Empty;
            _partyMstData.DeliveryAddressData.ContactPerson = string.Empty;
            _partyMstData.DeliveryAddressData.Email = string.Empty;
            _partyMstData.DeliveryAddressData.AltEmail = string.Empty;
            _partyMstData.RegistrationInfoData.PAN = string.Empty;
            _partyMstData.RegistrationInfoData.TIN = string.Empty;
            _partyMstData.RegistrationInfoData.GST = string.Empty;
            _partyMstData.RegistrationInfoData.CST = string.Empty;
            _partyMstData.RegistrationInfoData.LicenceNo = string.Empty;
            _partyMstData.RegistrationInfoData.CENo = string.Empty;
            _partyMstData.RegistrationInfoData.CEDivision = string.Empty;
            // Dates are reset to the current moment, which the CRM builder reads as not entered
            // because the date part equals today.
            _partyMstData.PersonalInfoData.DOB = DateTime.Now;
            _partyMstData.PersonalInfoData.DOM = DateTime.Now;
            _partyMstData.WebLoginInfoData.LoginName = string.Empty;
            _partyMstData.WebLoginInfoData.LoginPassword = string.Empty;
            // The voucher-type source is cleared and given one new blank row, which restores the
            // state the constructor left it in.
            _partyMstData.ApplicableVoucherTypeDataSource.Clear();
            _partyMstData.ApplicableVoucherTypeDataSource.Add(new ApplicableVoucherTypeData());
            _partyMstData.CustomerCRMInfoData.DOB = DateTime.Now;
            _partyMstData.CustomerCRMInfoData.Child1DOB = DateTime.Now;
            _partyMstData.CustomerCRMInfoData.Child2DOB = DateTime.Now;
            _partyMstData.CustomerCRMInfoData.MarriageAnniversary = DateTime.Now;
            _partyMstData.CustomerCRMInfoData.MartialStatus = string.Empty;
            _partyMstData.CustomerCRMInfoData.WifeOrHusband = string.Empty;
            _partyMstData.CustomerCRMInfoData.WifeOrHusbandDOB = DateTime.Now;
            _partyMstData.VehicleData.Model = null;
            _partyMstData.VehicleData.Color = null;
            _partyMstData.VehicleData.Variant = null;
            // Stores and products are reset the same way: one blank row each. The last-entry skip
            // in their builders then drops only this placeholder.
            _partyMstData.StoresDataSource.Clear();
            _partyMstData.StoresDataSource.Add(new CustomerAccountsStoresData());
            _partyMstData.ProductsDataSource.Clear();
            _partyMstData.ProductsDataSource.Add(new CustomerAccountsProductsData());

            // All = 0 makes PrepareProductTypeDataXElement take the per-entry path. With the list
            // now empty, it writes an empty ProductType element.
            _partyMstData.ProductTypeData.All = 0;
            _partyMstData.ProductTypeDataSource.Clear();
            _partyMstData.RegistrationInfoData.DisableTCS = 0;
            _partyMstData.RegistrationInfoData.Aadhaar = string.Empty;
        }
        /// <summary>
        /// This Function  Checks Preferences Data is valid or Not
        /// </summary>
        /// <returns></returns>
        public bool EnteredPreferencesDataIsValid() 
        {
            // Returns true as soon as any preference has a value: a picked lookup (Id > 0), a
            // positive amount, rate or day count, or a non-empty BranchId. Negative numbers count
            // as not entered. The || chain stops at the first true term, so a null lookup is only
            // reached when every earlier term is false.
            if( _partyMstData.PreferencesData.ReferedBy.Id>0
                || _partyMstData.PreferencesData.PriceList.Id>0
                || _partyMstData.PreferencesData.Agent.Id>0
                || _partyMstData.PreferencesData.Transporter.Id>0
                || _partyMstData.PreferencesData.Executive.Id>0
                || _partyMstData.PreferencesData.CreditLimit>0
                || _partyMstData.PreferencesData.DueDays>0
                || _partyMstData.PreferencesData.LeadDays>0
                || _partyMstData.PreferencesData.BillDiscRate>0
                || _partyMstData.PreferencesData.DiscStructure.Id>0
                || _partyMstData.PreferencesData.Currency.Id>0
                || _partyMstData.PreferencesData.TaxClass.Id>0
                || _partyMstData.PreferencesData.NonInventoryDisc>0
                || _partyMstData.PreferencesData.InventoryDisc>0
                || string.IsNullOrEmpty(_partyMstData.PreferencesData.BranchId)==false
                )
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This Function  Checks Address Data is valid or Not
        /// </summary>
        /// <returns></returns>
        public bool EnteredAddressDataIsValid(AccountAddressData data)
        {
            // The address counts as entered if any text field is non-blank after trimming, or if a
            // state is picked. Every text field and MstState must be non-null, because Trim and Id
            // are read on them.
            if(string.IsNullOrEmpty(data.Address1.Trim())==false || string.IsNullOrEmpty(data.Address2.Trim()) == false || string.IsNullOrEmpty(data.City.Trim()) == false
                || string.IsNullOrEmpty(data.PIN.Trim()) == false || string.IsNullOrEmpty(data.MobileNo.Trim()) == false || string.IsNullOrEmpty(data.AltMobileNo.Trim()) == false
                || string.IsNullOrEmpty(data.OfficeNo.Trim()) == false || string.IsNullOrEmpty(data.ResidenceNo.Trim()) == false || string.IsNullOrEmpty(data.ContactPerson.Trim()) == false
                || string.IsNullOrEmpty(data.Email.Trim()) == false || string.IsNullOrEmpty(data.AltEmail.Trim()) == false 
                || string.IsNullOrEmpty(data.Address3.Trim()) == false || data.MstState.Id > 0 || string.IsNullOrEmpty(data.Country.Trim()) == false)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This Function  Checks Registration Data is valid or Not
        /// </summary>
        /// <returns></returns>
        public bool EnteredRegistrationInfoDataIsValid()
        {
            // Any registration field that is non-blank after trimming, or a DisableTCS above 0,
            // makes this section count as entered. The text fields must be non-null because Trim
            // runs first.
            if(string.IsNullOrEmpty(_partyMstData.RegistrationInfoData.PAN.Trim())==false || string.IsNullOrEmpty(_partyMstData.RegistrationInfoData.TIN.Trim()) == false || string.IsNullOrEmpty(_partyMstData.RegistrationInfoData.GST.Trim()) == false
                || string.IsNullOrEmpty(_partyMstData.RegistrationInfoData.CST.Trim()) == false || string.IsNullOrEmpty(_partyMstData.RegistrationInfoData.LicenceNo.Trim()) == false || string.IsNullOrEmpty(_partyMstData.RegistrationInfoData.CENo.Trim()) == false
                || string.IsNullOrEmpty(_partyMstData.RegistrationInfoData.CEDivision.Trim()) == false || string.IsNullOrEmpty(_partyMstData.RegistrationInfoData.Aadhaar.Trim()) == false || _partyMstData.RegistrationInfoData.DisableTCS>0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// This Function  Checks CRM Data is valid or Not
        /// </summary>
        /// <returns></returns>
        public bool EnteredCustomerCRMInfoDataIsValid()
        {
            if ((string.IsNullOrEmpty(_partyMstData.CustomerCRMInfoData.MartialStatus.Trim())  ||_partyMstData.CustomerCRMInfoData.DOB != null))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This Function Preparing Product Type Table Data to XElement Variable
        /// </summary>
        /// <returns>Xelement Variable</returns>
        public XElement PrepareProductTypeDataXElement()
        {
            // ProductTypeData.All picks one of two modes. A value of 1 writes a single row with
            // RNo 1 and the value 1 in both AcademicYearId and FeeComponentId; any other value
            // writes one row per entry in ProductTypeDataSource.
            XElement productTypeDataDef = new XElement("ProductType");
            if (_partyMstData.ProductTypeData.All == 1)
            {
                XElement xmlProductTypeDataDef = new XElement("ProductTypeData",
                        new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                        new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                        new XAttribute("MstId", _partyMstData.BaseData.Id),
                        new XAttribute("RNo", 1),
                        new XAttribute("AcademicYearId", _partyMstData.ProductTypeData.All),
                        new XAttribute("FeeComponentId", _partyMstData.ProductTypeData.All),
                        new XAttribute("Amount", 0.00m),
                        new XAttribute("PaymentDate", LoginUserSession._defaultDate)
                        );
                productTypeDataDef.Add(xmlProductTypeDataDef);
            }
            else
            {
                int i = 0;
                foreach (var doc in _partyMstData.ProductTypeDataSource)
                {
                    i++;
                    // Unlike the store and product lists, this test i <= Count holds for every
                    // entry, so the last entry is written too; three entries give RNo 1, 2 and 3.
                    // The product type id goes into AcademicYearId and the entry's Select value
                    // into FeeComponentId, so each entry must have a non-null ProductType.
                    if (i <= _partyMstData.ProductTypeDataSource.Count)
                    {
                        XElement xmlProductTypeDataDef = new XElement("ProductTypeData",
                        new XAttribute("MenuItemId", _partyMstData.BaseData.TypeId),
                        new XAttribute("TransId", _partyMstData.BaseData.TypeId),
                        new XAttribute("MstId", _partyMstData.BaseData.Id),
                        new XAttribute("RNo", i),
                        new XAttribute("AcademicYearId", doc.ProductType.Id),
                        new XAttribute("FeeComponentId", doc.Select),
                        new XAttribute("Amount", 0.00m),
                        new XAttribute("PaymentDate", LoginUserSession._defaultDate)
                        );
                        productTypeDataDef.Add(xmlProductTypeDataDef);
                    }
                }
            }
            return productTypeDataDef;
        }
    }
}
