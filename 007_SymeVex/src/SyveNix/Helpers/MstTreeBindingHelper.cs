/*
 * Turns master records received as XML into the tree-view items and data objects that the views
 * bind to, and turns lists of tree items back into XML. Each Get method reads attributes from one
 * element and then walks its child elements, sending each known child name to a smaller builder
 * such as the address, preferences, taxes or CRM readers. Related ids are resolved into
 * CommonMstData through the shared MstListHelper, through MastersHelper, or first from the lists
 * already loaded on an AccountsMstViewModel when one is passed. Required attributes are read
 * straight through .Value, so a missing attribute or a non-numeric id stops the whole build with
 * an exception.
 */
using CalroVio.Enums;
using TellaDex.Helpers;
using RalsaZa.DataModels;
using SyveNix.ViewModels;
using CalveRel.Constants;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Xml.Linq;

namespace SyveNix.Helpers
{
    public class MstTreeBindingHelper
    {
        /// <summary>
        /// Shared lookup helper created once per instance and used by most builders to resolve ids
        /// into CommonMstData; a few methods create their own MstListHelper instead of using this
        /// one.
        /// </summary>
        MstListHelper lh;

        public MstTreeBindingHelper()
        {
            // Every method that uses the shared helper depends on this assignment, so the helper
            // only works through an instance made by this constructor.
            lh = new MstListHelper();
        }

        /// <summary>
        /// Builds a generic tree item from an element whose MstId, Name, ParentId, Code,
        /// Description, Inactive and GroupId attributes must all be present. XElement.Attribute
        /// returns null for a missing name, so .Value then throws a NullReferenceException.
        /// Non-numeric text in the id fields makes Convert throw a FormatException.
        /// </summary>
        public LandevelMastersTreeViewItem GetLandevelMastersTreeViewItem(XElement mstXEle, int mstTypeId)
        {
            LandevelMastersTreeViewItem rmstTreeViewItem = new LandevelMastersTreeViewItem((Convert.ToInt64(mstXEle.Attribute("MstId").Value)), mstXEle.Attribute("Name").Value);
            {
                // The type id comes from the caller and not from the XML, so every item built in
                // one call gets the type the caller asked for.
                rmstTreeViewItem.BaseData.TypeId = mstTypeId;
                rmstTreeViewItem.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
                rmstTreeViewItem.BaseData.Code = mstXEle.Attribute("Code").Value;
                rmstTreeViewItem.BaseData.Description = mstXEle.Attribute("Description").Value;
                rmstTreeViewItem.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
                rmstTreeViewItem.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
                // RoleId and ChildCount are optional. When either is absent, its property keeps
                // whatever value the item's constructor gave it.
                if (mstXEle.Attribute("RoleId") != null)
                {
                    rmstTreeViewItem.BaseData.RoleId = Convert.ToInt32(mstXEle.Attribute("RoleId").Value);
                }

                if (mstXEle.Attribute("ChildCount") != null ){
                    rmstTreeViewItem.ChildCount = Convert.ToInt32(mstXEle.Attribute("ChildCount").Value);
                }
            };
            return rmstTreeViewItem;
        }

        /// <summary>
        /// Builds a currency item the same way as the generic builder, but it writes the base
        /// fields into CurrencyMstData.BaseData and then reads the symbol and country from nested
        /// elements.
        /// </summary>
        public CurrencyMstTreeViewItem GetCurrencyMstTreeViewItem(XElement mstXEle, int mstTypeId)
        {
            CurrencyMstTreeViewItem rmstTreeViewItem = new CurrencyMstTreeViewItem((Convert.ToInt64(mstXEle.Attribute("MstId").Value)), mstXEle.Attribute("Name").Value);
            {
                rmstTreeViewItem.CurrencyMstData.BaseData.TypeId = mstTypeId;
                rmstTreeViewItem.CurrencyMstData.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
                rmstTreeViewItem.CurrencyMstData.BaseData.Code = mstXEle.Attribute("Code").Value;
                rmstTreeViewItem.CurrencyMstData.BaseData.Description = mstXEle.Attribute("Description").Value;
                rmstTreeViewItem.CurrencyMstData.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
                rmstTreeViewItem.CurrencyMstData.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);

                if (mstXEle.Attribute("RoleId") != null)
                {
                    rmstTreeViewItem.CurrencyMstData.BaseData.RoleId = Convert.ToInt32(mstXEle.Attribute("RoleId").Value);
                }

                // The symbol and country sit two levels down, on the children of the record's
                // children. Each match overwrites the last one, so with two grandchildren the
                // values from the second are the ones kept.
                if (mstXEle.HasElements)
                {

                    foreach (XElement xele in mstXEle.Elements().Elements())
                    {
                        rmstTreeViewItem.CurrencyMstData.CurrencySymbol = xele.Attribute("CurrencySymbol").Value;
                        rmstTreeViewItem.CurrencyMstData.CurrencyCountry = xele.Attribute("CurrencyCountry").Value;
                    }
                }

            };
            return rmstTreeViewItem;
        }

        /// <summary>
        /// Builds a storage-bin item. GroupId is required, RoleId is optional, and the bin type,
        /// location and MRP flag are read from child elements recognised by their exact element
        /// name.
        /// </summary>
        public StorageBinsMstTreeViewItem GetStorageBinMstTreeViewItem(XElement mstXEle, int mstTypeId)
        {
            StorageBinsMstTreeViewItem rmstTreeViewItem = new StorageBinsMstTreeViewItem((Convert.ToInt64(mstXEle.Attribute("MstId").Value)), mstXEle.Attribute("Name").Value);
            {
                rmstTreeViewItem.StorageBinsData.BaseData.TypeId = mstTypeId;
                rmstTreeViewItem.StorageBinsData.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
                rmstTreeViewItem.StorageBinsData.BaseData.Code = mstXEle.Attribute("Code").Value;
                rmstTreeViewItem.StorageBinsData.BaseData.Description = mstXEle.Attribute("Description").Value;
                rmstTreeViewItem.StorageBinsData.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
                rmstTreeViewItem.StorageBinsData.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
                if (mstXEle.Attribute("RoleId") != null)
                {
                    rmstTreeViewItem.StorageBinsData.BaseData.RoleId = Convert.ToInt32(mstXEle.Attribute("RoleId").Value);
                }

                if (mstXEle.HasElements)
                {

                    foreach (XElement xele in mstXEle.Elements())
                    {
                        // A StorageBin child carries ids that the shared helper turns into full
                        // master records. Both BinTypeId and LocationId must be present and
                        // numeric.
                        if (xele.Name.ToString() == "StorageBin")
                        {
                            rmstTreeViewItem.StorageBinsData.BinType = lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("BinTypeId").Value));
                            rmstTreeViewItem.StorageBinsData.Location =lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("LocationId").Value));
                        }

                        if(xele.Name.ToString() == "ConsiderforMRP")
                        {
                            // The flag is stored as an integer string and goes through int into
                            // bool. "0" gives false, while "1" or any other non-zero number such
                            // as "2" gives true. A non-numeric value throws.
                            rmstTreeViewItem.StorageBinsData.ConsiderforMRP = Convert.ToBoolean(Convert.ToInt32(xele.Attribute("ConsiderforMRP").Value));
                        }
                    }
                }

            };
            return rmstTreeViewItem;
        }

        /// <summary>
        /// Builds the plain MstTreeViewItem with a real object initializer. It reads no GroupId,
        /// RoleId or child elements, and it takes the type id from the parameter.
        /// GetXElementByMstTreeViewItemList writes out the same set of attributes.
        /// </summary>
        public MstTreeViewItem GetMstTreeViewItem(XElement mstXEle, int mstTypeId)
        {
            MstTreeViewItem rtreeViewItem = new MstTreeViewItem((Convert.ToInt64(mstXEle.Attribute("MstId").Value)), mstXEle.Attribute("Name").Value)
            {
                TypeId = mstTypeId,
                ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value),
                Code = mstXEle.Attribute("Code").Value,
                Description = mstXEle.Attribute("Description").Value,
                Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value)
            };
            return rtreeViewItem;
        }

        /// <summary>
        /// Builds a base item. Unlike the builders above, GroupId is optional here as well as
        /// RoleId, so an element without GroupId still loads.
        /// </summary>
        public BaseMstTreeViewItem GetBaseMstTreeViewItem(XElement mstXEle, int mstTypeId)
        {
            BaseMstTreeViewItem tv = new BaseMstTreeViewItem((Convert.ToInt64(mstXEle.Attribute("MstId").Value)), mstXEle.Attribute("Name").Value);
             {
                tv.BaseData.TypeId = mstTypeId;
                tv.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
                tv.BaseData.Code = mstXEle.Attribute("Code").Value;
                tv.BaseData.Description = mstXEle.Attribute("Description").Value;
                tv.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
                if (mstXEle.Attribute("GroupId") != null)
                {
                    tv.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
                }
                if (mstXEle.Attribute("RoleId") != null)
                {
                    tv.BaseData.RoleId = Convert.ToInt32(mstXEle.Attribute("RoleId").Value);
                }
             };
            return tv;
        }

        /// <summary>
        /// Builds an account item whose TypeId comes from the element itself rather than from a
        /// parameter. The nested initializers assign into the PartyMstData and BaseData objects
        /// that already exist after construction; they do not create new ones, so those objects
        /// must not be null.
        /// </summary>
        public AccountMstTreeViewItem GetAccountMstTreeViewItem(XElement mstXEle)
        {
            AccountMstTreeViewItem tv = new AccountMstTreeViewItem((Convert.ToInt64(mstXEle.Attribute("MstId").Value)), mstXEle.Attribute("Name").Value)
            {   PartyMstData =
                {   BaseData =
                    {   TypeId = Convert.ToInt32(mstXEle.Attribute("TypeId").Value),
                        ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value),
                        Code = mstXEle.Attribute("Code").Value,
                        Description = mstXEle.Attribute("Description").Value,
                        Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value)
                    }
                }
            };
            return tv;
        }

        /// <summary>
        /// Builds a branch as an account item. It copies the base fields and reads only the Address
        /// and VoucherSeriesText children; RoleId and all other child names are ignored.
        /// </summary>
        public AccountMstTreeViewItem GetBrancheMstTreeViewItem(XElement mstXEle, int mstTypeId)
        {
            AccountMstTreeViewItem tv = new AccountMstTreeViewItem((Convert.ToInt64(mstXEle.Attribute("MstId").Value)), mstXEle.Attribute("Name").Value);
            {
                tv.PartyMstData.BaseData.TypeId = mstTypeId;
                tv.PartyMstData.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
                tv.PartyMstData.BaseData.Code = mstXEle.Attribute("Code").Value;
                tv.PartyMstData.BaseData.Description = mstXEle.Attribute("Description").Value;
                tv.PartyMstData.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
                tv.PartyMstData.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
                // Children are checked by exact element name, and children with unrecognised names
                // are skipped without error.
                if (mstXEle.HasElements)
                {
                    foreach (XElement xele in mstXEle.Elements())
                    {
                        if (xele.Name.ToString() == "Address")
                        {
                            // The address is read with the overload that takes no view model, so a
                            // numeric State is resolved against a fresh database query of all
                            // states.
                            tv.PartyMstData.AddressData = GetAccountAddressData(xele);
                        }
                        else if (xele.Name.ToString() == "VoucherSeriesText")
                        {
                            tv.PartyMstData.VoucherSeriesText = xele.Attribute("VoucherSeriesText").Value;
                        }
                    }
                }
            };
            return tv;
        }

        /// <summary>
        /// Builds a customer account item. It copies the base fields, then walks every child
        /// element and fills the matching part of PartyMstData. Names are compared exactly and
        /// case-sensitively, and any name not in the chain is ignored.
        /// </summary>
        public AccountMstTreeViewItem GetCustomerAccountMstTreeViewItem(XElement mstXEle, int mstTypeId)
        {
            AccountMstTreeViewItem tv = new AccountMstTreeViewItem((Convert.ToInt64(mstXEle.Attribute("MstId").Value)), mstXEle.Attribute("Name").Value);
            {
                tv.PartyMstData.BaseData.TypeId = mstTypeId;
                tv.PartyMstData.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
                tv.PartyMstData.BaseData.Code = mstXEle.Attribute("Code").Value;
                tv.PartyMstData.BaseData.Description = mstXEle.Attribute("Description").Value;
                tv.PartyMstData.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
                tv.PartyMstData.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
                if (mstXEle.Attribute("RoleId") != null)
                {
                    tv.PartyMstData.BaseData.RoleId = Convert.ToInt32(mstXEle.Attribute("RoleId").Value);
                }
                if (mstXEle.HasElements)
                {
                    foreach (XElement xele in mstXEle.Elements())
                    {
                        // Address is tested on its own. An Address child matches none of the names
                        // in the following chain, so it fills only the main address.
                        if (xele.Name.ToString() == "Address")
                        {
                            tv.PartyMstData.AddressData = GetAccountAddressData(xele);
                        }
                        if (xele.Name.ToString() == "DeliveryAddress")
                        {
                            tv.PartyMstData.DeliveryAddressData = GetAccountAddressData(xele);
                        }
                        else if (xele.Name.ToString() == "Preferences")
                        {
                            // Customers use the preferences reader that takes no view model, which
                            // maps PurchaseAccountId to TaxClass rather than CostCentre and also
                            // reads the discount and branch fields.
                            tv.PartyMstData.PreferencesData = GetAccountPreferencesDataforCustomerAccounts(xele);
                        }
                        else if (xele.Name.ToString() == "RegistrationInfo")
                        {
                            tv.PartyMstData.RegistrationInfoData = GetAccountRegistrationInfoData(xele);
                        }
                        else if (xele.Name.ToString() == "Vehicle")
                        {
                            tv.PartyMstData.VehicleData = GetAccountVehicleData(xele);
                        }
                        else if (xele.Name.ToString() == "PersonalInfo")
                        {
                            tv.PartyMstData.PersonalInfoData = GetAccountPersonalInfoData(xele);
                        }
                        else if (xele.Name.ToString() == "VoucherSeriesText")
                        {
                            tv.PartyMstData.VoucherSeriesText = xele.Attribute("VoucherSeriesText").Value;
                        }
                        else if (xele.Name.ToString() == "Alias")
                        {
                            // Here the alias is read from the Alias element's Code attribute,
                            // while the child-account builders read an attribute named Alias.
                            tv.PartyMstData.Alias = xele.Attribute("Code").Value;
                        }
                        else if (xele.Name.ToString() == "ApplicableVoucherTypes")
                        {
                            tv.PartyMstData.ApplicableVoucherTypeDataSource = GetApplicableVoucherTypesData(xele);
                        }
                        else if (xele.Name.ToString() == "WebLoginInfo")
                        {
                            // The login fields are written into the WebLoginInfoData object the
                            // item already holds, and either attribute may be missing without
                            // error.
                            if (xele.Attribute("LoginName") != null)
                            {
                                tv.PartyMstData.WebLoginInfoData.LoginName = xele.Attribute("LoginName").Value;
                            }
                            if (xele.Attribute("LoginPassword") != null)
                            {
                                tv.PartyMstData.WebLoginInfoData.LoginPassword = xele.Attribute("LoginPassword").Value;
                            }
                        }
                        else if (xele.Name.ToString() == "CustomerCRMInfo")
                        {
                            tv.PartyMstData.CustomerCRMInfoData = GetCustomerCRMInfoData(xele);
                        }
                        else if (xele.Name.ToString() == "PhotoData")
                        {
                            // A PhotoData element without a PhotoPath attribute leaves ImagePath
                            // unchanged.
                            if (xele.Attribute("PhotoPath") != null)
                            {
                                tv.PartyMstData.ImagePath = xele.Attribute("PhotoPath").Value;
                            }
                        }
                        else if (xele.Name.ToString() == "Stores")
                        {
                            // Stores, Products and ProductType children hold lists; their fill
                            // methods add entries to the item's collections instead of returning
                            // new objects.
                            FillStoresData(xele, tv);
                        }

                        else if (xele.Name.ToString() == "Products")
                        {
                            FillProductsData(xele, tv);
                        }
                        else if (xele.Name.ToString() == "ProductType")
                        {
                            FillProductTypeData(xele, tv);
                        }

                    }
                }
            };
            return tv;
        }

        /// <summary>
        /// Adds one products entry per child of the Products element. Each entry's product is
        /// loaded from the database by the child's PayModeId through a new MstListHelper made for
        /// that entry.
        /// </summary>
        private void FillProductsData(XElement xele, AccountMstTreeViewItem data)
        {
            foreach (XElement item in xele.Elements())
            {
                CustomerAccountsProductsData pdata = new CustomerAccountsProductsData()
                {
                    Product = new MstListHelper().GetMasterDataFromDataBaseUsingMstId(item.Attribute("PayModeId").Value)
                };
                data.partyMstData.ProductsDataSource.Add(pdata);
            }
        }

        /// <summary>
        /// Reads customer CRM details. MstId must be numeric, and every date attribute must be
        /// present but may be empty: an empty string leaves that date at its default. A non-empty
        /// string is parsed by Convert.ToDateTime with the current culture and throws if it cannot
        /// be parsed.
        /// </summary>
        private CustomerCRMInfoData GetCustomerCRMInfoData(XElement xele)
        {
            CustomerCRMInfoData customerCRMInfoData = new CustomerCRMInfoData
            {
                MstId = Convert.ToInt64(xele.Attribute("MstId").Value)
            };
            if (!string.IsNullOrEmpty(xele.Attribute("DOB").Value))
            {
                customerCRMInfoData.DOB = Convert.ToDateTime(xele.Attribute("DOB").Value);
            }
            // MartialStatus and WifeOrHusband are copied as raw strings, with no check, and must
            // still be present on the element.
            customerCRMInfoData.MartialStatus = xele.Attribute("MartialStatus").Value;
            customerCRMInfoData.WifeOrHusband = xele.Attribute("WifeOrHusband").Value;
            if (!string.IsNullOrEmpty(xele.Attribute("Child1DOB").Value))
            {
                customerCRMInfoData.Child1DOB = Convert.ToDateTime(xele.Attribute("Child1DOB").Value);
            }
            if (!string.IsNullOrEmpty(xele.Attribute("Child2DOB").Value))
            {
                customerCRMInfoData.Child2DOB = Convert.ToDateTime(xele.Attribute("Child2DOB").Value);
            }
            if (!string.IsNullOrEmpty(xele.Attribute("MarriageAnniversary").Value))
            {
                customerCRMInfoData.MarriageAnniversary = Convert.ToDateTime(xele.Attribute("MarriageAnniversary").Value);
            }
            if (!string.IsNullOrEmpty(xele.Attribute("WifeOrHusbandDOB").Value))
            {
                customerCRMInfoData.WifeOrHusbandDOB = Convert.ToDateTime(xele.Attribute("WifeOrHusbandDOB").Value);
            }
            return customerCRMInfoData;
        }

        /// <summary>
        /// Turns each child into one entry whose voucher type is resolved from VoucherTypeId,
        /// keeping document order. An element without children gives an empty collection, not null.
        /// </summary>
        public ObservableCollection<ApplicableVoucherTypeData> GetApplicableVoucherTypesData(XElement stdXEle)
        {
            ObservableCollection<ApplicableVoucherTypeData> applicableDefaultUnitsDataSource = new ObservableCollection<ApplicableVoucherTypeData>();
            foreach (XElement xele in stdXEle.Elements())
            {
                ApplicableVoucherTypeData data = new ApplicableVoucherTypeData
                {
                    VoucherType = lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("VoucherTypeId").Value))
                };
                applicableDefaultUnitsDataSource.Add(data);
            }
            return applicableDefaultUnitsDataSource;
        }

        /// <summary>
        /// Refills an account item that already exists instead of creating one, and returns the
        /// same instance it was given. Taxes, applicable branches and sub-ledgers are added to the
        /// collections the item already holds; nothing here clears them first, so calling it twice
        /// on one item puts their entries in twice.
        /// </summary>
        public AccountMstTreeViewItem GetAccountChildMstTreeViewItemForExisting(XElement mstXEle, int mstParentId, AccountsMstViewModel viewmodel, AccountMstTreeViewItem data)
        {
            data.PartyMstData.BaseData.TypeId = Convert.ToInt32(mstXEle.Attribute("TypeId").Value);
            data.PartyMstData.BaseData.TypeName = mstXEle.Attribute("TypeName").Value;
            // The Type object mirrors the base type id and name, so both views of the type stay
            // the same.
            data.PartyMstData.Type.Id = data.PartyMstData.BaseData.TypeId;
            data.PartyMstData.Type.Name = data.PartyMstData.BaseData.TypeName;
            data.PartyMstData.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
            // A ParentId of 0 is replaced by the caller's parent. For example, ParentId "0" with
            // mstParentId 15 gives a ParentId of 15, and Group.Id is then set to 15 as well,
            // because Group.Id is copied from the final ParentId.
            if (data.PartyMstData.BaseData.ParentId == 0)
            {
                data.PartyMstData.BaseData.ParentId = mstParentId;
            }
            data.PartyMstData.BaseData.Group.Id = data.PartyMstData.BaseData.ParentId;
            data.PartyMstData.BaseData.Code = mstXEle.Attribute("Code").Value;
            data.PartyMstData.BaseData.Description = mstXEle.Attribute("Description").Value;
            data.PartyMstData.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
            // GroupId is required and must be numeric. RoleId and HasChildrens are optional, so
            // when they are missing the item keeps its earlier values for them.
            data.PartyMstData.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
            if (mstXEle.Attribute("RoleId") != null)
            {
                data.PartyMstData.BaseData.RoleId = Convert.ToInt32(mstXEle.Attribute("RoleId").Value);
            }
            if (mstXEle.Attribute("HasChildrens") != null)
            {
                data.HasChildrenMst = Convert.ToInt64(mstXEle.Attribute("HasChildrens").Value);
            }
            if (mstXEle.HasElements)
            {
                foreach (XElement xele in mstXEle.Elements())
                {
                    if (xele.Name.ToString() == "Address")
                    {
                        // The view model is passed on so the state, currency and list lookups can
                        // use the lists already loaded before going to the database.
                        data.PartyMstData.AddressData = GetAccountAddressData(xele, viewmodel);
                    }
                    else if (xele.Name.ToString() == "MstBaseUnit")
                    {
                        // An MstBaseUnit child supplies the HSN record through its HSN attribute,
                        // looked up with the string-id overload of the shared helper.
                        data.PartyMstData.HSN = lh.GetCommonMstData(xele.Attribute("HSN").Value);
                    }
                    else if (xele.Name.ToString() == "DeliveryAddress")
                    {
                        data.PartyMstData.DeliveryAddressData = GetAccountAddressData(xele, viewmodel);
                    }
                    else if (xele.Name.ToString() == "Preferences")
                    {
                        data.PartyMstData.PreferencesData = GetAccountPreferencesData(xele, viewmodel);
                    }
                    else if (xele.Name.ToString() == "RegistrationInfo")
                    {
                        data.PartyMstData.RegistrationInfoData = GetAccountRegistrationInfoData(xele);
                    }
                    else if (xele.Name.ToString() == "VoucherSeriesText")
                    {
                        data.PartyMstData.VoucherSeriesText = xele.Attribute("VoucherSeriesText").Value;
                    }
                    else if (xele.Name.ToString() == "Alias")
                    {
                        data.PartyMstData.Alias = xele.Attribute("Alias").Value;
                    }
                    else if (xele.Name.ToString() == "AssessType")
                    {
                        // The assessment type is looked up through a new MstListHelper rather than
                        // the shared field; AssessTypeId must be numeric.
                        data.PartyMstData.AssessType = new MstListHelper().GetCommonMstData(Convert.ToInt64(xele.Attribute("AssessTypeId").Value));

                    }
                    else if (xele.Name.ToString() == "Taxes")
                    {
                        // Each Taxes, ApplicableBranches or ApplicableSubLedgers child is one row,
                        // so repeated children of those names build up the list.
                        data.PartyMstData.TaxesDataSource.Add(GetTaxesData(xele, viewmodel));
                    }
                    else if (xele.Name.ToString() == "ApplicableBranches")
                    {
                        data.PartyMstData.ApplicableBranchesDataSource.Add(GetApplicableBranchesData(xele, viewmodel));
                    }
                    else if (xele.Name.ToString() == "ApplicableSubLedgers")
                    {
                        data.PartyMstData.ApplicableSubLedgersDataSource.Add(GetApplicableSubLedgersData(xele, viewmodel));
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Builds a new child account item using the same rules as
        /// GetAccountChildMstTreeViewItemForExisting, but starting from an item made from MstId and
        /// Name, so its collections hold only what this element supplies.
        /// </summary>
        public AccountMstTreeViewItem GetAccountChildMstTreeViewItem(XElement mstXEle, int mstParentId, AccountsMstViewModel viewmodel)
        {
            AccountMstTreeViewItem rmstTreeViewItem = new AccountMstTreeViewItem((Convert.ToInt64(mstXEle.Attribute("MstId").Value)), mstXEle.Attribute("Name").Value);
            {
                rmstTreeViewItem.PartyMstData.BaseData.TypeId = Convert.ToInt32(mstXEle.Attribute("TypeId").Value);
                rmstTreeViewItem.PartyMstData.BaseData.TypeName = mstXEle.Attribute("TypeName").Value;
                rmstTreeViewItem.PartyMstData.Type.Id = rmstTreeViewItem.PartyMstData.BaseData.TypeId;
                rmstTreeViewItem.PartyMstData.Type.Name = rmstTreeViewItem.PartyMstData.BaseData.TypeName;
                rmstTreeViewItem.PartyMstData.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);
                // A ParentId of 0 falls back to mstParentId, and the group id then follows the
                // final parent.
                if (rmstTreeViewItem.PartyMstData.BaseData.ParentId == 0)
                {
                    rmstTreeViewItem.PartyMstData.BaseData.ParentId = mstParentId;
                }
                rmstTreeViewItem.PartyMstData.BaseData.Group.Id = rmstTreeViewItem.PartyMstData.BaseData.ParentId;
                rmstTreeViewItem.PartyMstData.BaseData.Code = mstXEle.Attribute("Code").Value;
                rmstTreeViewItem.PartyMstData.BaseData.Description = mstXEle.Attribute("Description").Value;
                rmstTreeViewItem.PartyMstData.BaseData.Inactive = Convert.ToInt32(mstXEle.Attribute("Inactive").Value);
                rmstTreeViewItem.PartyMstData.BaseData.GroupId = Convert.ToInt32(mstXEle.Attribute("GroupId").Value);
                if (mstXEle.Attribute("RoleId") != null)
                {
                    rmstTreeViewItem.PartyMstData.BaseData.RoleId = Convert.ToInt32(mstXEle.Attribute("RoleId").Value);
                }
                if (mstXEle.Attribute("HasChildrens") != null)
                {
                    rmstTreeViewItem.HasChildrenMst = Convert.ToInt64(mstXEle.Attribute("HasChildrens").Value);
                }
                if (mstXEle.HasElements)
                {
                    foreach (XElement xele in mstXEle.Elements())
                    {
                        if (xele.Name.ToString() == "Address")
                        {
                            rmstTreeViewItem.PartyMstData.AddressData = GetAccountAddressData(xele, viewmodel);
                        }
                        else if (xele.Name.ToString() == "MstBaseUnit")
                        {
                            rmstTreeViewItem.PartyMstData.HSN = lh.GetCommonMstData(xele.Attribute("HSN").Value);
                        }
                        else if (xele.Name.ToString() == "DeliveryAddress")
                        {
                            rmstTreeViewItem.PartyMstData.DeliveryAddressData = GetAccountAddressData(xele, viewmodel);
                        }
                        else if (xele.Name.ToString() == "Preferences")
                        {
                            rmstTreeViewItem.PartyMstData.PreferencesData = GetAccountPreferencesData(xele, viewmodel);
                        }
                        else if (xele.Name.ToString() == "RegistrationInfo")
                        {
                            rmstTreeViewItem.PartyMstData.RegistrationInfoData = GetAccountRegistrationInfoData(xele);
                        }
                        else if (xele.Name.ToString() == "VoucherSeriesText")
                        {
                            rmstTreeViewItem.PartyMstData.VoucherSeriesText = xele.Attribute("VoucherSeriesText").Value;
                        }
                        else if (xele.Name.ToString() == "Alias")
                        {
                            rmstTreeViewItem.PartyMstData.Alias = xele.Attribute("Alias").Value;
                        }
                        else if (xele.Name.ToString() == "AssessType")
                        {
                            rmstTreeViewItem.PartyMstData.AssessType = new MstListHelper().GetCommonMstData(Convert.ToInt64(xele.Attribute("AssessTypeId").Value));

                        }
                        else if (xele.Name.ToString() == "Taxes")
                        {
                            rmstTreeViewItem.PartyMstData.TaxesDataSource.Add(GetTaxesData(xele, viewmodel));
                        }
                        else if (xele.Name.ToString() == "ApplicableBranches")
                        {
                            rmstTreeViewItem.PartyMstData.ApplicableBranchesDataSource.Add(GetApplicableBranchesData(xele, viewmodel));
                        }
                        else if (xele.Name.ToString() == "ApplicableSubLedgers")
                        {
                            rmstTreeViewItem.PartyMstData.ApplicableSubLedgersDataSource.Add(GetApplicableSubLedgersData(xele, viewmodel));
                        }
                    }
                }
            };
            return rmstTreeViewItem;
        }

        /// <summary>
        /// Resolves one sub-ledger row. It first searches the view model's SubLedgerList and, when
        /// there is no match or no view model, loads the party record through MastersHelper and
        /// keeps its BaseData.
        /// </summary>
        public ApplicableSubLedgersData GetApplicableSubLedgersData(XElement dataXEle, AccountsMstViewModel viewmodel)
        {
            ApplicableSubLedgersData data = new ApplicableSubLedgersData();
            if (viewmodel != null)
            {
                // The match compares each Id printed as a string with the raw attribute text. An
                // Id of 12 prints as "12", so an attribute "012" does not match and the lookup
                // goes to the database instead.
                CommonMstData cmmData = viewmodel.SubLedgerList.Where(x => x.Id.ToString().Equals(dataXEle.Attribute("SubLedgerId").Value)).FirstOrDefault();

                if (cmmData != null)
                {
                    data.SubLedger = cmmData;
                }
                else
                {
                    data.SubLedger = new MastersHelper().GetPartyMstData(dataXEle.Attribute("SubLedgerId").Value).BaseData;
                }
            }
            else
            {
                data.SubLedger = new MastersHelper().GetPartyMstData(dataXEle.Attribute("SubLedgerId").Value).BaseData;
            }           
            return data;
        }

        /// <summary>
        /// Builds one tax row. EffectiveFrom is parsed first, so a bad date throws before any
        /// lookup runs. The tax class and tax rate are each resolved from the view model's list if
        /// they are there, and from the shared helper if not.
        /// </summary>
        public ProductTaxesData GetTaxesData(XElement dataXEle, AccountsMstViewModel viewmodel)
        {
            ProductTaxesData data = new ProductTaxesData();
            data.EffectiveFrom = Convert.ToDateTime(dataXEle.Attribute("EffectiveFrom").Value);
            if (viewmodel != null)
            {
                CommonMstData ctax = viewmodel.TaxClassList.Where(x => x.Id.ToString().Equals(dataXEle.Attribute("TaxClassId").Value)).FirstOrDefault();

                if (ctax != null)
                {
                    data.TaxClass = ctax;
                }
                else
                {
                    data.TaxClass = lh.GetCommonMstData(dataXEle.Attribute("TaxClassId").Value);
                }

                // The rate is looked up on its own, so a class found in the cached list can be
                // paired with a rate loaded from the database, or the other way round.
                CommonMstData cratetax = viewmodel.TaxRateList.Where(x => x.Id.ToString().Equals(dataXEle.Attribute("TaxRateId").Value)).FirstOrDefault();

                if (cratetax != null)
                {
                    data.TaxRate = cratetax;
                }
                else
                {
                    data.TaxRate = lh.GetCommonMstData(dataXEle.Attribute("TaxRateId").Value);
                }
            }
            else
            {
                data.TaxClass = lh.GetCommonMstData(dataXEle.Attribute("TaxClassId").Value);
                data.TaxRate = lh.GetCommonMstData(dataXEle.Attribute("TaxRateId").Value);
            }
            return data;
        }

        /// <summary>
        /// Resolves one applicable-branch row, taking it from the view model's BranchList when the
        /// BranchId text matches and otherwise from the party record loaded through MastersHelper.
        /// </summary>
        public AccountsMstApplicableBranchesData GetApplicableBranchesData(XElement dataXEle, AccountsMstViewModel viewmodel)
        {
            AccountsMstApplicableBranchesData data = new AccountsMstApplicableBranchesData();
            if (viewmodel != null)
            {
                CommonMstData cmmData = viewmodel.BranchList.Where(x => x.Id.ToString().Equals(dataXEle.Attribute("BranchId").Value)).FirstOrDefault();
                if (cmmData != null)
                {
                    data.Branch = cmmData;
                }
                else
                {
                    data.Branch = new MastersHelper().GetPartyMstData(dataXEle.Attribute("BranchId").Value).BaseData;
                }
            }
            else
            {
                data.Branch = new MastersHelper().GetPartyMstData(dataXEle.Attribute("BranchId").Value).BaseData;
            }
            return data;
        }

        /// <summary>
        /// Adds one stores entry per child, taking the store record from the child's FeeComponentId
        /// attribute through the shared helper; every child must have that attribute.
        /// </summary>
        private void FillStoresData(XElement dataXEle, AccountMstTreeViewItem data)
        {
            foreach (XElement item in dataXEle.Elements())
            {
                CustomerAccountsStoresData sdata = new CustomerAccountsStoresData()
                {
                    Store = lh.GetCommonMstData(item.Attribute("FeeComponentId").Value)
                };
                data.PartyMstData.StoresDataSource.Add(sdata);
            }
        }

        /// <summary>
        /// Splits product-type children by their AcademicYearId. The value 1 sets the item's All
        /// marker instead of adding a row; any other value adds a row. Children with no
        /// AcademicYearId are skipped.
        /// </summary>
        private void FillProductTypeData(XElement dataXEle, AccountMstTreeViewItem data)
        {
            foreach (XElement item in dataXEle.Elements())
            {
                CustomerAccountsProductTypeData pdata = new CustomerAccountsProductTypeData();

                if (item.Attribute("AcademicYearId") != null)
                {
                    // Example: children with AcademicYearId 1 and 7 give All = 1 and one row whose
                    // ProductType is record 7.
                    if (Convert.ToInt64(item.Attribute("AcademicYearId").Value) == 1)
                    {
                        data.PartyMstData.ProductTypeData.All = Convert.ToInt32(item.Attribute("AcademicYearId").Value);
                    }
                    else
                    {
                        if (item.Attribute("AcademicYearId") != null)
                        {
                            pdata.ProductType = lh.GetCommonMstData(item.Attribute("AcademicYearId").Value);
                        }
                        if (item.Attribute("FeeComponentId") != null)
                        {
                            // Select holds the numeric FeeComponentId when it is present, and
                            // keeps the row's default otherwise.
                            pdata.Select = Convert.ToInt32(item.Attribute("FeeComponentId").Value);
                        }
                        data.PartyMstData.ProductTypeDataSource.Add(pdata);
                    }
                }
            }
        }

        /// <summary>
        /// Reads an address and keeps State as its raw text. When that text parses as a positive
        /// whole number, it also resolves MstState, first from the view model's StatesList and then
        /// from a database query of all states. All the other attributes are required.
        /// </summary>
        public AccountAddressData GetAccountAddressData(XElement xele, AccountsMstViewModel viewmodel)
        {
            AccountAddressData ad = new AccountAddressData()
            {
                MstId = Convert.ToInt64(xele.Attribute("MstId").Value),
                Address1 = xele.Attribute("Address1").Value,
                Address2 = xele.Attribute("Address2").Value,
                Address3 = xele.Attribute("Address3").Value,
                City = xele.Attribute("City").Value,
                State = xele.Attribute("State").Value
            };

            long result = 0;

            // Example: State "27" parses to 27, and MstState becomes the state with Id 27 if one
            // exists. State "abc" does not parse and State "0" is not positive, so in both cases
            // MstState stays unset and only the text is kept.
            if (long.TryParse(xele.Attribute("State").Value.ToString(), out result))
            {

                if (result > 0)
                {
                    if (viewmodel != null)
                    {
                        CommonMstData cmtData = viewmodel.StatesList.Where(x => x.Id.Equals(result)).FirstOrDefault();
                        if (cmtData != null)
                        {
                            ad.MstState = cmtData;
                        }
                        else
                        {
                            // The fallback loads the full state list and takes the first entry
                            // with the matching id. If nothing matches, MstState stays unset.
                            List<CommonMstData> list = new List<CommonMstData>();
                            list = GetStatesList().Where(x => x.Id.Equals(result)).ToList();
                            if (list != null && list.Count > 0)
                            {
                                ad.MstState = list[0];
                            }
                        }
                    }
                    else
                    {
                        List<CommonMstData> list = new List<CommonMstData>();
                        list = GetStatesList().Where(x => x.Id.Equals(result)).ToList();
                        if (list != null && list.Count > 0)
                        {
                            ad.MstState = list[0];
                        }
                    }
                }
            }

            // These attributes are read after the state lookup, so a missing one throws only after
            // that database work has already run.
            ad.Country = xele.Attribute("Country").Value;
            ad.PIN = xele.Attribute("PIN").Value;
            ad.MobileNo = xele.Attribute("MobileNo").Value;
            ad.AltMobileNo = xele.Attribute("AltMobileNo").Value;
            ad.OfficeNo = xele.Attribute("OfficeNo").Value;
            ad.ResidenceNo = xele.Attribute("ResidenceNo").Value;
            ad.ContactPerson = xele.Attribute("ContactPerson").Value;
            ad.Email = xele.Attribute("Email").Value;
            ad.AltEmail = xele.Attribute("AltEmail").Value;
            return ad;
        }

        /// <summary>
        /// Same address reader as the overload above, but with no view model, so a positive numeric
        /// State is always resolved by querying the database.
        /// </summary>
        public AccountAddressData GetAccountAddressData(XElement xele)
        {
            AccountAddressData ad = new AccountAddressData()
            {
                MstId = Convert.ToInt64(xele.Attribute("MstId").Value),
                Address1 = xele.Attribute("Address1").Value,
                Address2 = xele.Attribute("Address2").Value,
                Address3 = xele.Attribute("Address3").Value,
                City = xele.Attribute("City").Value,
                State = xele.Attribute("State").Value
            };

            long result = 0;

            if(long.TryParse(xele.Attribute("State").Value.ToString(), out result))
            {
                if (result > 0)
                {
                    List<CommonMstData> list = new List<CommonMstData>();
                    list = GetStatesList().Where(x => x.Id.Equals(result)).ToList();
                    if (list != null && list.Count > 0)
                    {
                        ad.MstState = list[0];
                    }
                }
            }
            ad.Country = xele.Attribute("Country").Value;
            ad.PIN = xele.Attribute("PIN").Value;
            ad.MobileNo = xele.Attribute("MobileNo").Value;
            ad.AltMobileNo = xele.Attribute("AltMobileNo").Value;
            ad.OfficeNo = xele.Attribute("OfficeNo").Value;
            ad.ResidenceNo = xele.Attribute("ResidenceNo").Value;
            ad.ContactPerson = xele.Attribute("ContactPerson").Value;
            ad.Email = xele.Attribute("Email").Value;
            ad.AltEmail = xele.Attribute("AltEmail").Value;
            return ad;
        }

        /// <summary>
        /// Loads every master row of the State type with a new query on each call, and maps each
        /// row to CommonMstData. A null or empty result gives an empty list. An MstId that does not
        /// parse becomes 0.
        /// </summary>
        private static List<CommonMstData> GetStatesList()
        {
            List<CommonMstData> StatesList = new List<CommonMstData>();
            // The only variable part of the query is the integer value of MstTypeId.State,
            // concatenated into the SQL text.
            string query = " select MstId,Name,Code,Description from dbo.Mst where TypeId = " + Convert.ToInt32(MstTypeId.State).ToString();
            DataTable dataTable = new BelveLin.Helpers.GetDataBaseResultHelper().GetDataTableByQuery(query);
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    CommonMstData sdata = new CommonMstData();
                    long mistId = 0;
                    long.TryParse(dataTable.Rows[i]["MstId"].ToString(), out mistId);
                    sdata.Id = mistId;
                    sdata.Name = dataTable.Rows[i]["Name"].ToString();
                    sdata.Code = dataTable.Rows[i]["Code"].ToString();
                    sdata.Description = dataTable.Rows[i]["Description"].ToString();
                    StatesList.Add(sdata);
                }
            }
            return StatesList;
        }

        /// <summary>
        /// Reads account preferences for child accounts. The local helper hides the shared field.
        /// PriceListId, AgentId, TransporterId and ExecutiveId are required and numeric, while the
        /// referrer, cost centre, discount structure and currency are optional.
        /// </summary>
        public AccountPreferencesData GetAccountPreferencesData(XElement xele, AccountsMstViewModel viewmodel)
        {
            MstListHelper lh = new MstListHelper();
            AccountPreferencesData ad = new AccountPreferencesData()
            {
                MstId = Convert.ToInt64(xele.Attribute("MstId").Value)
            };
            if (xele.Attribute("SalesUnitId") != null)
            {
                // The SalesUnitId attribute holds the party that referred the account, loaded as a
                // party record through MastersHelper.
                ad.ReferedBy = new MastersHelper().GetPartyMstData(xele.Attribute("SalesUnitId").Value).BaseData;
            }
            ad.PriceList = lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("PriceListId").Value));
            ad.Agent = lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("AgentId").Value));
            ad.Transporter = lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("TransporterId").Value));
            ad.Executive = lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("ExecutiveId").Value));
            if (xele.Attribute("PurchaseAccountId") != null)
            {
                // In this reader PurchaseAccountId fills CostCentre and PurchaseUnitId fills
                // DiscStructure; the customer reader maps PurchaseAccountId to TaxClass instead.
                ad.CostCentre = lh.GetCommonMstData(xele.Attribute("PurchaseAccountId").Value);
            }
            if (xele.Attribute("PurchaseUnitId") != null)
            {
                ad.DiscStructure = lh.GetCommonMstData(xele.Attribute("PurchaseUnitId").Value);
            }
            if (xele.Attribute("CurrencyId") != null)
            {
                if (viewmodel != null)
                {
                    // The currency is taken from the view model's CurrencyList when the CurrencyId
                    // text equals an Id printed as a string, and is loaded from the database
                    // otherwise.
                    CommonMstData cmmData = viewmodel.CurrencyList.Where(x => x.Id.ToString().Equals(xele.Attribute("CurrencyId").Value)).FirstOrDefault();

                    if (cmmData!=null)
                    {
                            ad.Currency = cmmData;
                    }
                    else
                    {
                        ad.Currency = lh.GetCommonMstData(xele.Attribute("CurrencyId").Value);
                    }
                }
                else
                {
                    ad.Currency = lh.GetCommonMstData(xele.Attribute("CurrencyId").Value);
                }

            }
            // The numbers are parsed with the current culture. The bill discount rate is read from
            // the SalesQty attribute.
            ad.CreditLimit = Convert.ToDecimal(xele.Attribute("CreditLimit").Value);
            ad.DueDays = Convert.ToInt32(xele.Attribute("DueDays").Value);
            ad.LeadDays = Convert.ToInt32(xele.Attribute("LeadDays").Value);
            ad.BillDiscRate = Convert.ToDecimal(xele.Attribute("SalesQty").Value);
            return ad;
        }

        /// <summary>
        /// Reads customer preferences without a view model, so every id is resolved through the
        /// database. Compared with the account reader, it adds the two discount rates and the
        /// branch id.
        /// </summary>
        public AccountPreferencesData GetAccountPreferencesDataforCustomerAccounts(XElement xele)
        {
            MstListHelper lh = new MstListHelper();
            AccountPreferencesData ad = new AccountPreferencesData
            {
                MstId = Convert.ToInt64(xele.Attribute("MstId").Value)
            };
            if (xele.Attribute("SalesUnitId") != null)
            {
                ad.ReferedBy = new MastersHelper().GetPartyMstData(xele.Attribute("SalesUnitId").Value).BaseData;
            }
            ad.PriceList = lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("PriceListId").Value));
            ad.Agent = lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("AgentId").Value));
            ad.Transporter = lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("TransporterId").Value));
            ad.Executive = lh.GetCommonMstData(Convert.ToInt64(xele.Attribute("ExecutiveId").Value));
            if (xele.Attribute("PurchaseAccountId") != null)
            {
                ad.TaxClass = lh.GetCommonMstData(xele.Attribute("PurchaseAccountId").Value);
            }
            if (xele.Attribute("PurchaseUnitId") != null)
            {
                ad.DiscStructure = lh.GetCommonMstData(xele.Attribute("PurchaseUnitId").Value);
            }
            if (xele.Attribute("CurrencyId") != null)
            {
                ad.Currency = lh.GetCommonMstData(xele.Attribute("CurrencyId").Value);
            }
            ad.CreditLimit = Convert.ToDecimal(xele.Attribute("CreditLimit").Value);
            ad.DueDays = Convert.ToInt32(xele.Attribute("DueDays").Value);
            ad.LeadDays = Convert.ToInt32(xele.Attribute("LeadDays").Value);
            ad.BillDiscRate = Convert.ToDecimal(xele.Attribute("SalesQty").Value);
            // The non-inventory discount comes from SalesRate and the inventory discount from
            // PurchaseRate; both are required and must be decimal numbers.
            ad.NonInventoryDisc = Convert.ToDecimal(xele.Attribute("SalesRate").Value);
            ad.InventoryDisc = Convert.ToDecimal(xele.Attribute("PurchaseRate").Value);
            if (xele.Attribute("SalesAccountId") != null)
            {
                int salesBranchId = 0;
                // BranchId is set only when SalesAccountId parses as an int, and it is stored as
                // that int's text again. For example, "05" becomes "5", while "x" leaves BranchId
                // unchanged.
                if (int.TryParse(xele.Attribute("SalesAccountId").Value, out salesBranchId))
                {
                    ad.BranchId = salesBranchId.ToString();
                }
            }
            return ad;
        }

        /// <summary>
        /// Copies the registration numbers as strings. The eight attributes in the initializer are
        /// required, while Aadhaar and DisableTCS are optional and, when missing, keep their
        /// defaults.
        /// </summary>
        public AccountRegistrationInfoData GetAccountRegistrationInfoData(XElement xele)
        {
            AccountRegistrationInfoData rd = new AccountRegistrationInfoData()
            {
                MstId = Convert.ToInt64(xele.Attribute("MstId").Value),
                PAN = xele.Attribute("PAN").Value,
                TIN = xele.Attribute("TIN").Value,
                GST = xele.Attribute("GST").Value,
                CST = xele.Attribute("CST").Value,
                LicenceNo = xele.Attribute("LicenceNo").Value,
                CENo = xele.Attribute("CENo").Value,
                CEDivision = xele.Attribute("CEDivision").Value
            };

            if (xele.Attribute("Aadhaar") != null)
            {
                rd.Aadhaar = xele.Attribute("Aadhaar").Value;
            }
             if (xele.Attribute("DisableTCS") != null)
            {
                rd.DisableTCS = Convert.ToInt32(xele.Attribute("DisableTCS").Value);
            }
            return rd;
        }

        /// <summary>
        /// Resolves the vehicle model, variant and colour through the shared helper; the variant
        /// comes from the VehicleTypeId attribute. All three attributes must be present.
        /// </summary>
        public AccountVehicleData GetAccountVehicleData(XElement xele)
        {
            AccountVehicleData vd = new AccountVehicleData()
            {
                MstId = Convert.ToInt64(xele.Attribute("MstId").Value),
                Model = lh.GetCommonMstData(xele.Attribute("ModelId").Value),
                Variant = lh.GetCommonMstData(xele.Attribute("VehicleTypeId").Value),
                Color = lh.GetCommonMstData(xele.Attribute("ColorId").Value)
            };
            return vd;
        }

        /// <summary>
        /// DOB and DOM are required and must parse as dates. Unlike the CRM reader, an empty string
        /// here throws rather than being skipped.
        /// </summary>
        public AccountPersonalInfoData GetAccountPersonalInfoData(XElement xele)
        {
            AccountPersonalInfoData pd = new AccountPersonalInfoData()
            {
                MstId = Convert.ToInt64(xele.Attribute("MstId").Value),
                DOB = Convert.ToDateTime(xele.Attribute("DOB").Value),
                DOM = Convert.ToDateTime(xele.Attribute("DOM").Value)
            };
            return pd;
        }

        /// <summary>
        /// Builds a tree node keyed by TreeId instead of MstId. ParentId is stored twice, as the
        /// long base parent id and as the int tree parent id, so a value above the int range fails
        /// at the second conversion.
        /// </summary>
        public AccountMstTreeViewItem GetAccountTreeMstTreeViewItem(XElement mstXEle, int mstTypeId)
        {
            AccountMstTreeViewItem tv = new AccountMstTreeViewItem((Convert.ToInt64(mstXEle.Attribute("TreeId").Value)), mstXEle.Attribute("Name").Value);
            {
                tv.PartyMstData.BaseData.TypeId = mstTypeId;
                tv.PartyMstData.BaseData.ParentId = Convert.ToInt64(mstXEle.Attribute("ParentId").Value);

                tv.TreeId = Convert.ToInt32(mstXEle.Attribute("TreeId").Value);
                tv.TreeTypeId = Convert.ToInt32(mstXEle.Attribute("TreeTypeId").Value);
                tv.TreeParentId = Convert.ToInt32(mstXEle.Attribute("ParentId").Value);
                if (mstXEle.Attribute("TreeParentTypeId") != null)
                {
                    tv.TreeParentTypeId = Convert.ToInt32(mstXEle.Attribute("TreeParentTypeId").Value);
                }
                if (mstXEle.Attribute("HasChildrens") != null)
                {
                    tv.HasChildrenMst = Convert.ToInt64(mstXEle.Attribute("HasChildrens").Value);
                }
            };
            return tv;
        }

        /// <summary>
        /// Writes each item as a MstData element under one Mst root, in list order, using the
        /// attribute names that GetMstTreeViewItem reads back. An empty list gives an empty Mst
        /// element. XAttribute throws on a null value, so Code, Description and Name must not be
        /// null.
        /// </summary>
        public XElement GetXElementByMstTreeViewItemList(List<MstTreeViewItem> list)
        {
            XElement mstTreeXEle = new XElement("Mst");
            foreach (var data in list)
            {
                XElement mstXEle = new XElement("MstData",
                    new XAttribute("MstId", data.MstId),
                    new XAttribute("Name", data.MstName),
                    new XAttribute("TypeId", data.TypeId),
                    new XAttribute("ParentId", data.ParentId),
                    new XAttribute("Code", data.Code),
                    new XAttribute("Description", data.Description),
                    new XAttribute("Inactive", data.Inactive)
                    );
                mstTreeXEle.Add(mstXEle);
            }
            return mstTreeXEle;
        }

        /// <summary>
        /// Writes account items in the same MstData layout, taking the id, name and other fields
        /// from PartyMstData.BaseData instead of from the tree item itself.
        /// </summary>
        public XElement GetXElementByAccountMstTreeViewItemList(List<AccountMstTreeViewItem> list)
        {
            XElement mstTreeXEle = new XElement("Mst");
            foreach (var data in list)
            {
                XElement mstXEle = new XElement("MstData",
                    new XAttribute("MstId", data.PartyMstData.BaseData.Id),
                    new XAttribute("Name", data.PartyMstData.BaseData.Name),
                    new XAttribute("TypeId", data.PartyMstData.BaseData.TypeId),
                    new XAttribute("ParentId", data.PartyMstData.BaseData.ParentId),
                    new XAttribute("Code", data.PartyMstData.BaseData.Code),
                    new XAttribute("Description", data.PartyMstData.BaseData.Description),
                    new XAttribute("Inactive", data.PartyMstData.BaseData.Inactive)
                    );
                mstTreeXEle.Add(mstXEle);
            }
            return mstTreeXEle;
        }

        /// <summary>
        /// Builds one tax row per child, keeping document order and resolving class and rate
        /// through the shared helper only. Unlike GetTaxesData, it also reads each row's MstId.
        /// </summary>
        public ObservableCollection<ProductTaxesData> GetItemTaxesData(XElement xele)
        {
            ObservableCollection<ProductTaxesData> ids = new ObservableCollection<ProductTaxesData>();

            foreach (XElement item in xele.Elements())
            {
                ProductTaxesData td = new ProductTaxesData
                {
                    MstId = Convert.ToInt64(item.Attribute("MstId").Value),
                    EffectiveFrom = Convert.ToDateTime(item.Attribute("EffectiveFrom").Value),
                    TaxClass = lh.GetCommonMstData(item.Attribute("TaxClassId").Value),
                    TaxRate = lh.GetCommonMstData(item.Attribute("TaxRateId").Value),
                };
                ids.Add(td);
            }
            return ids;
        }

        /// <summary>
        /// Returns the base unit from the last child that has one, since each child overwrites the
        /// previous result. An element with no children gives the new, empty CommonMstData created
        /// at the start.
        /// </summary>
        public CommonMstData GetItemBaseUnitId(XElement xele)
        {
            CommonMstData cmd = new CommonMstData();
            foreach (XElement item in xele.Elements())
            {
                cmd = lh.GetCommonMstData(item.Attribute("BaseUnitId").Value);
            }
            return cmd;
        }
    }
}
