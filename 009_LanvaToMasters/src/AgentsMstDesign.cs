/*
 * Builds the field layout for an agent-style master entry form by appending column descriptors and
 * tab descriptors to a caller-supplied FMstFeaturesData, then returning it. The master type id
 * decides which tabs and columns appear. Customers and suppliers get General, Preferences,
 * Delivery Address and a branches grid. A salesman gets the same three tabs and no body grids.
 * Every other type also gets address, registration, web login, CRM, vehicle, store and product
 * sections. Within customer and supplier layouts, ZRAHelper's EFRISValidation and
 * ZRASmartInvoiceValidation results swap or relabel particular columns. Each section numbers its
 * columns with its own counter starting at 1 and tags them with the tab's address string, so the
 * order of Add calls fixes the number each column receives.
 */
using ZenviRex.Controls;
using ZenviRex.MastersData;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using System;
using FI_SessionLib.Constants;
using FI_DataLib;
using ZenviRex.Helpers;
using TellaDex.Helpers;

namespace LanvaTo.Masters
{
    /// <summary>
    /// Holds only the context menu handed to the constructor. Because this is a struct, a default
    /// instance leaves that field null, and that null is what the Delete menu item of the branches
    /// grid would then receive.
    /// </summary>
    public struct AgentsMstDesign
    {
        /// <summary>
        /// Context menu handler attached to the Delete entry of the Applicable Branches grid;
        /// nothing else in this struct reads it.
        /// </summary>
        IFContextMenu _icontextMenu;
        #region structor
        public AgentsMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
        #endregion
        /// <summary>
        /// Mutates configData by appending to its HeaderColsList, HfdList and BfdList, which must
        /// already exist, and then returns it. masterTypeId is compared against MasterModels values
        /// cast to int. Any id that is not salesman, customer or supplier falls into the broad
        /// layout with all optional tabs. Calling it twice on the same configData appends a second
        /// full set of entries instead of replacing the first.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            // Becomes true only for a customer or supplier when EFRISValidation passes. Each later
            // "&& alwaysFalse" test then picks the C-prefixed columns (CDescription, CTIN with
            // EFRISSearch, CContactNo, CAadhaar, CAgent, CDeCountry) over the Mst/FIMst ones. For
            // all other types it stays false.
            bool alwaysFalse = false;
            if (masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier))
            {
                // A fresh ZRAHelper is created here and again at each ZRASmartInvoiceValidation
                // check below, so each check is evaluated separately rather than cached.
                alwaysFalse = new ZRAHelper().EFRISValidation();
            }

            // General tab descriptor; its address string is passed to every column below that
            // belongs on this tab.
            MstHFD tabItem = new MstHFD(0);
            tabItem.RowDefinitions = 0;
            tabItem.address = FTabs.FGeneralDetails.ToString();
            tabItem.TabItemName = "General";
            tabItem.WPOrientation = Orientation.Vertical;
            tabItem.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto.ToString();
            tabItem.VerticalScrollBarVisibility = ScrollBarVisibility.Disabled.ToString();
            tabItem.SPMargin = new Thickness(5);
            // Running counter for General tab columns: ++j hands out 1, 2, 3 and so on in call
            // order. Inserting or removing a conditional Add shifts the number of every column
            // after it.
            int j = 0;
            configData.HeaderColsList.Add(new FIMstName(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++j, tabItem.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new MstVoucherseriestext(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++j, tabItem.address).colData);
            // The customer-or-supplier test is repeated alongside the EFRIS flag. For other types
            // alwaysFalse is already false, so the type check here gives the same outcome.
            if ((masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier)) && alwaysFalse)
            {
                configData.HeaderColsList.Add(new CDescription(++j, tabItem.address).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIMstDescription(++j, tabItem.address).colData);
            }
            // Example for a customer. With EFRIS on, CTIN gets 6 and EFRISSearch 7, so MstAddress1
            // gets 8. With EFRIS off and ZRA smart invoicing on, TIN 6 and GST 7 also leave
            // Address1 at 8. With both off, the four GST validation columns take 8 to 11 and
            // Address1 becomes 12.
            if ((masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier)) && alwaysFalse)
            {
                configData.HeaderColsList.Add(new CTIN(++j, tabItem.address).colData);
                configData.HeaderColsList.Add(new EFRISSearch(++j, tabItem.address).colData);
            }
            else
            {
                // In the non-EFRIS path the TIN column is built before it is added, so its Caption
                // and IsRequired can be changed first. Under ZRA smart invoicing for a customer or
                // supplier it becomes a required field captioned TPIN.
                FMstColumnPropertiesData tin = new MstTIN(++j, tabItem.address).colData;
                if (masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier))
                {
                    if (new ZRAHelper().ZRASmartInvoiceValidation())
                    {
                        tin.IsRequired = true;
                        tin.Caption = "TPIN";
                    }
                }
                configData.HeaderColsList.Add(tin);
                configData.HeaderColsList.Add(new MstGST(++j, tabItem.address, false).colData);
                if (masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier))
                {
                    // The GST validate, revalidate, valid and registration type columns appear
                    // only for customers or suppliers when ZRA smart invoicing is off; other
                    // master types never get them.
                    if (!new ZRAHelper().ZRASmartInvoiceValidation())
                    {
                        configData.HeaderColsList.Add(new MstGSTValidate(++j, tabItem.address).colData);
                        configData.HeaderColsList.Add(new MstGSTReValidate(++j, tabItem.address).colData);
                        configData.HeaderColsList.Add(new MstGSTValid(++j, tabItem.address).colData);
                        configData.HeaderColsList.Add(new MstGSTRegType(++j, tabItem.address).colData);
                    }
                }
            }

            // Address and contact block used by every master type; its numbers continue from
            // wherever the TIN/GST section left j.
            configData.HeaderColsList.Add(new MstAddress1(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstAddress2(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstAddress3(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstCity(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstState(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstCountry(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstPincode(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new FIMstContactPerson(++j, tabItem.address).colData);
            if ((masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier)) && alwaysFalse)
            {
                configData.HeaderColsList.Add(new CContactNo(++j, tabItem.address).colData);
            }
            else
            {
                // Contact number is made required only under ZRA smart invoicing for a customer or
                // supplier; otherwise it is added exactly as MstContactNo builds it.
                var setConNum = new MstContactNo(++j, tabItem.address).colData;
                if (masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier))
                {
                    if (new ZRAHelper().ZRASmartInvoiceValidation())
                    {
                        setConNum.IsRequired = true;
                    }
                }
                configData.HeaderColsList.Add(setConNum);
            }
            // The alternate mobile column stays in every layout, but under ZRA smart invoicing for
            // a customer or supplier its caption becomes BranchId.
            var setAltMobnum = new MstAltMobileNo(++j, tabItem.address).colData;
            if (masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier))
            {
                if (new ZRAHelper().ZRASmartInvoiceValidation())
                {
                    setAltMobnum.Caption = "BranchId";
                }
            }
            configData.HeaderColsList.Add(setAltMobnum);
            configData.HeaderColsList.Add(new MstOfficeNo(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstRecidenceNo(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstEmail(++j, tabItem.address).colData);
            // Under ZRA smart invoicing for a customer or supplier, the alternate email column is
            // captioned FaxNo and IsHidden is forced to false. In every other case its hidden
            // state is whatever FIMstAltEmail sets.
            var altMail = new FIMstAltEmail(++j, tabItem.address).colData;
            if (masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier))
            {
                if (new ZRAHelper().ZRASmartInvoiceValidation())
                {
                    altMail.Caption = "FaxNo";
                    altMail.IsHidden = false;
                }
            }
            configData.HeaderColsList.Add(altMail);
            configData.HeaderColsList.Add(new MstSameAsAddress(++j, tabItem.address).colData);
            // Transport mode, name, vehicle type and distance take four numbers only for customers
            // and suppliers. This shifts Aadhaar, PAN and the later columns up by four compared
            // with other types.
            if (masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier))
            {
                configData.HeaderColsList.Add(new MstTransportMode(++j, tabItem.address).colData);
                configData.HeaderColsList.Add(new MstTransportName(++j, tabItem.address).colData);
                configData.HeaderColsList.Add(new MstVehicleTypeId(++j, tabItem.address).colData);
                configData.HeaderColsList.Add(new MstDistance(++j, tabItem.address).colData);
            }
            // Aadhaar is the last EFRIS swap on this tab; PAN, CST, licence and CE columns follow
            // for every type.
            if ((masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier)) && alwaysFalse)
            {
                configData.HeaderColsList.Add(new CAadhaar(++j, tabItem.address).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIMstAadhaar(++j, tabItem.address).colData);
            }
            configData.HeaderColsList.Add(new MstPAN(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstCST(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstLicenseNo(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstCENo(++j, tabItem.address).colData);
            configData.HeaderColsList.Add(new MstCEDivision(++j, tabItem.address).colData);

            // The party-wise barcode price type column is for customers only and is also gated by
            // the logged-in user's feature flag. When present it is always the last General
            // column.
            if (masterTypeId.Equals((int)MasterModels.FCustomer) && LoginUserFeatures.EnablePartyWiseBarcodePriceType)
            {
                configData.HeaderColsList.Add(new MstPartyBasedBarcodePriceType(++j, tabItem.address).colData);
            }

            // Columns went into HeaderColsList while the tab goes into HfdList; within this
            // method, the address string given to each column is the only value tying the two
            // together.
            configData.HfdList.Add(tabItem);

            // Preferences tab, added for every master type and numbered with its own counter i
            // starting from 1.
            MstHFD pfd = new MstHFD(0);
            pfd.RowDefinitions = 1;
            pfd.address = FTabs.FPreferences.ToString();
            pfd.TabItemName = "Preferences";
            pfd.SPMargin = new Thickness(5);

            int i = 0;
            configData.HeaderColsList.Add(new MstReferedBy(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MstPriceList(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MSTExecutive(++i, pfd.address).colData);
            // EFRIS swap on this tab: CAgent takes slot 4 in place of MstAgent, and every other
            // number stays the same.
            if ((masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier)) && alwaysFalse)
            {
                configData.HeaderColsList.Add(new CAgent(++i, pfd.address).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new MstAgent(++i, pfd.address).colData);
            }
            configData.HeaderColsList.Add(new MstTransporter(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MstDiscStructure(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MstCurrency(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MstTaxClass(++i, pfd.address).colData);
            // Customer category appears only for customers. For a customer, CustCategory gets 9
            // and CreditLimit 10; for any other type CreditLimit takes 9 and each later
            // Preferences column is one lower.
            if (masterTypeId.Equals((int)MasterModels.FCustomer))
            {
                configData.HeaderColsList.Add(new MstCustCategory(++i, pfd.address).colData);
            }
            configData.HeaderColsList.Add(new MstCreditLimt(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MstCreditDays(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MstLeadDays(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MstBillDiscRate(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MstNonInventoryDisc(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MstInventoryDisc(++i, pfd.address).colData);
            configData.HeaderColsList.Add(new MstTCS(++i, pfd.address).colData);
            configData.HfdList.Add(pfd);

            // Separate Address tab only for types other than salesman, customer and supplier. It
            // repeats the General tab's address and contact columns under the FAlternateIdentity
            // address with its own counter k, placing the contact person after the phone numbers.
            if (!masterTypeId.Equals((int)MasterModels.FSalesMan) && !masterTypeId.Equals((int)MasterModels.FCustomer) && !masterTypeId.Equals((int)MasterModels.FSupplier))
            {
                MstHFD aiptab = new MstHFD(0);
                aiptab.RowDefinitions = 1;
                aiptab.ColumnDefinitions = 1;
                aiptab.TabItemName = "Address";
                aiptab.address = FTabs.FAlternateIdentity.ToString();

                int k = 0;
                configData.HeaderColsList.Add(new MstAddress1(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstAddress2(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstAddress3(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstCity(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstState(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstCountry(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstPincode(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstContactNo(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstAltMobileNo(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstOfficeNo(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstRecidenceNo(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new FIMstContactPerson(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new MstEmail(++k, aiptab.address).colData);
                configData.HeaderColsList.Add(new FIMstAltEmail(++k, aiptab.address).colData);
                configData.HfdList.Add(aiptab);
            }


            // Delivery Address tab is added for every master type, using the De-prefixed columns
            // and counter l.
            MstHFD deltab = new MstHFD(0);
            deltab.RowDefinitions = 1;
            deltab.ColumnDefinitions = 1;
            deltab.TabItemName = "Delivery Address";
            deltab.address = FTabs.FDeliveryAddress.ToString();

            int l = 0;
            configData.HeaderColsList.Add(new MstDeAddress1(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeAddress2(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeAddress3(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeCity(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeState(++l, deltab.address).colData);

            // The only EFRIS swap on this tab: CDeCountry takes slot 6 in place of MstDeCountry,
            // and every other number stays the same.
            if ((masterTypeId.Equals((int)MasterModels.FCustomer) || masterTypeId.Equals((int)MasterModels.FSupplier)) && alwaysFalse)
            {
                configData.HeaderColsList.Add(new CDeCountry(++l, deltab.address).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new MstDeCountry(++l, deltab.address).colData);
            }
            configData.HeaderColsList.Add(new MstDePincode(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeContactPerson(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeContactNo(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeAltMobileNo(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeOfficeNo(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeRecidenceNo(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeEmail(++l, deltab.address).colData);
            configData.HeaderColsList.Add(new MstDeAltEmail(++l, deltab.address).colData);
            configData.HfdList.Add(deltab);

            // Registration Info is added only for the broad types, with CADisableTcs at 1. It
            // repeats the Aadhaar, PAN, TIN, CST, licence and CE columns already on the General
            // tab, so those types get each of them twice under two different addresses.
            if (!masterTypeId.Equals((int)MasterModels.FSalesMan) && !masterTypeId.Equals((int)MasterModels.FCustomer) && !masterTypeId.Equals((int)MasterModels.FSupplier))
            {
                MstHFD stab = new MstHFD(0);
                stab.RowDefinitions = 1;
                stab.ColumnDefinitions = 1;
                stab.TabItemName = "Registration Info";
                stab.address = FTabs.FSecondaryDetails.ToString();

                int m = 0;
                configData.HeaderColsList.Add(new CADisableTcs(++m, stab.address).colData);
                configData.HeaderColsList.Add(new FIMstAadhaar(++m, stab.address).colData);
                configData.HeaderColsList.Add(new MstPAN(++m, stab.address).colData);
                configData.HeaderColsList.Add(new MstTIN(++m, stab.address).colData);
                configData.HeaderColsList.Add(new MstCST(++m, stab.address).colData);
                configData.HeaderColsList.Add(new MstLicenseNo(++m, stab.address).colData);
                configData.HeaderColsList.Add(new MstCENo(++m, stab.address).colData);
                configData.HeaderColsList.Add(new MstCEDivision(++m, stab.address).colData);
                configData.HfdList.Add(stab);
            }

            // Web Login Info tab for the broad types only, holding login name and password. Like
            // General, it sets RowDefinitions to 0 and leaves ColumnDefinitions unset.
            if (!masterTypeId.Equals((int)MasterModels.FSalesMan) && !masterTypeId.Equals((int)MasterModels.FCustomer) && !masterTypeId.Equals((int)MasterModels.FSupplier))
            {
                MstHFD weblogintxt = new MstHFD(0);
                weblogintxt.RowDefinitions = 0;
                weblogintxt.address = FTabs.WebLoginInfo.ToString();
                weblogintxt.TabItemName = "Web Login Info";
                weblogintxt.SPMargin = new Thickness(5);

                int f = 0;
                configData.HeaderColsList.Add(new MstLoginName(++f, weblogintxt.address).colData);
                configData.HeaderColsList.Add(new MstLoginPassword(++f, weblogintxt.address).colData);
                configData.HfdList.Add(weblogintxt);
            }

            // Customer CRM Info tab with date of birth, marital status, spouse and child date
            // columns; it is added only for the broad types.
            if (!masterTypeId.Equals((int)MasterModels.FSalesMan) && !masterTypeId.Equals((int)MasterModels.FCustomer) && !masterTypeId.Equals((int)MasterModels.FSupplier))
            {
                MstHFD CRM = new MstHFD(0);
                CRM.RowDefinitions = 1;
                CRM.ColumnDefinitions = 1;
                CRM.TabItemName = "Customer CRM Info";
                CRM.address = FTabs.FCustomerCRM.ToString();

                int n = 0;
                configData.HeaderColsList.Add(new MstDOB(++n, CRM.address).colData);
                configData.HeaderColsList.Add(new MstMartialStatus(++n, CRM.address).colData);
                configData.HeaderColsList.Add(new MstWifeorHusband(++n, CRM.address).colData);
                configData.HeaderColsList.Add(new MstWifeorHusbandDOB(++n, CRM.address).colData);
                configData.HeaderColsList.Add(new MstMarriageAnniversary(++n, CRM.address).colData);
                configData.HeaderColsList.Add(new MstChild1Dob(++n, CRM.address).colData);
                configData.HeaderColsList.Add(new MstChild2DOB(++n, CRM.address).colData);
                configData.HfdList.Add(CRM);
            }

            // The Vehicle tab and the Store body grid share one condition, so they are always
            // added or skipped together.
            if (!masterTypeId.Equals((int)MasterModels.FSalesMan) && !masterTypeId.Equals((int)MasterModels.FCustomer) && !masterTypeId.Equals((int)MasterModels.FSupplier))
            {
                MstHFD vehicletab = new MstHFD(0);
                vehicletab.RowDefinitions = 1;
                vehicletab.ColumnDefinitions = 1;
                vehicletab.TabItemName = "Vehicle";
                vehicletab.address = FTabs.Vehicle.ToString();

                int o = 0;
                configData.HeaderColsList.Add(new MstModel(++o, vehicletab.address).colData);
                configData.HeaderColsList.Add(new MstColour(++o, vehicletab.address).colData);
                configData.HeaderColsList.Add(new MstVehicleType(++o, vehicletab.address).colData);
                configData.HfdList.Add(vehicletab);

                // Body grids go into BfdList rather than HfdList and keep their columns in their
                // own bodyColsList, each with RequiredDefaultRow set to 1. Here p restarts at 1
                // for the grid's single BFDStore column.
                MstBFD srtb = new MstBFD(0);
                srtb.RowDefinitions = 1;
                srtb.ColumnDefinitions = 1;
                srtb.TabName = "Store";
                srtb.address = FTabs.FStore.ToString();
                srtb.RequiredDefaultRow = 1;

                int p = 0;
                srtb.bodyColsList.Add(new BFDStore(++p, srtb.address).colData);
                configData.BfdList.Add(srtb);
            }


            // Product grid with a single BFDProducts column, added for the broad types only.
            if (!masterTypeId.Equals((int)MasterModels.FSalesMan) && !masterTypeId.Equals((int)MasterModels.FCustomer) && !masterTypeId.Equals((int)MasterModels.FSupplier))
            {
                MstBFD prdtab = new MstBFD(0);
                prdtab.RowDefinitions = 1;
                prdtab.ColumnDefinitions = 1;
                prdtab.TabName = "Product";
                prdtab.address = FTabs.FProduct.ToString();
                prdtab.RequiredDefaultRow = 1;

                int r = 0;
                prdtab.bodyColsList.Add(new BFDProducts(++r, prdtab.address).colData);
                configData.BfdList.Add(prdtab);
            }


            // Applicable Branches is the only body grid for customers and suppliers, and it is
            // skipped only for salesmen. It is given the FProduct address, the same string the
            // Product grid uses for the broad types.
            if (!masterTypeId.Equals((int)MasterModels.FSalesMan))
            {
                MstBFD brntab = new MstBFD(0);
                brntab.RowDefinitions = 1;
                brntab.ColumnDefinitions = 1;
                brntab.TabName = "Applicable Branches";
                brntab.address = FTabs.FProduct.ToString();
                brntab.RequiredDefaultRow = 1;
                // Adds a Delete custom menu item wired to the context menu from the constructor;
                // this is the only place that field is used.
                brntab._customMenuItemsList.Add(new CustomSettings { Header = "Delete", _ifContextmenu = _icontextMenu });

                int t = 0;
                brntab.bodyColsList.Add(new BFDBranches(++t, brntab.address).colData);
                configData.BfdList.Add(brntab);
            }

            // The same configData that was passed in, now carrying the common and type-specific
            // entries; nothing was removed or reset before appending.
            return configData;
        }
    }
}
