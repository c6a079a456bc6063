/*
 * Fills the FMstFeaturesData passed in with the tab layout and column list for an accounts master
 * form, shaped by the master type id. Each header tab is an MstHFD added to HfdList. Its columns
 * go into the shared HeaderColsList, each tagged with the tab's address string and a 1-based
 * position that restarts at 1 for every tab. Body tabs are MstBFD objects that hold their own
 * bodyColsList and go into BfdList. For supplier and customer accounts, one EFRISValidation
 * result, read at the start, swaps several columns for their C-prefixed counterparts and adds an
 * EFRISSearch column. Agents, supplier accounts and customer accounts get only the General,
 * Preferences and Delivery Address tabs and no body tabs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using FI_DataLib;
using TellaDex;

namespace LanvaTo.Masters
{
    /// <summary>
    /// Holds only the context menu reference. GetSystemDefinedColumns reads no instance state, so a
    /// default-constructed value gives the same result as one built with a menu.
    /// </summary>
    public struct AccountsMstDesign
    {
        IFContextMenu _icontextMenu;
        public AccountsMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }
       /// <summary>
       /// Appends to configData and returns the same instance, so the caller must supply an object
       /// whose HeaderColsList, HfdList and BfdList already exist. Calling it twice on one object
       /// adds every tab and column twice.
       /// </summary>
       public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
       {
            // Stays false for every other master type, so the helper is only consulted for
            // supplier and customer accounts. Every later C-variant branch tests both the type and
            // this flag.
            bool isEFrisValidated = false;
            if (masterTypeId.Equals((int)MstTypeId.SupplierAccounts) || masterTypeId.Equals((int)MstTypeId.CustomerAccounts))
            {
                ZRAHelper helper = new ZRAHelper();
                // The result is read once here and reused by every branch below, so all swaps in
                // one call agree with each other.
                isEFrisValidated = helper.EFRISValidation();
            }

            // General tab, the only tab built for every type with a margin and zero row
            // definitions.
            MstHFD hFDefinition = new MstHFD(0);
            hFDefinition.RowDefinitions = 0;
            hFDefinition.address = FTabs.TabGeneralInfo.ToString();
            hFDefinition.TabItemName = "General";
            hFDefinition.SPMargin = new Thickness(5);
            // The pre-increment makes MstAccount position 1, MstEdit 2, and so on through
            // FIMstCode 7 and the description column 8.
            int hfindex = 0;
            configData.HeaderColsList.Add(new MstAccount(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstEdit(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new FIMstName(++hfindex, hFDefinition.address).colData);
            // This is the only column in the method whose constructor also receives masterTypeId.
            configData.HeaderColsList.Add(new FIMstParentGroup(++hfindex, hFDefinition.address, masterTypeId).colData);
            configData.HeaderColsList.Add(new MstVoucherseriestext(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstAlias(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++hfindex, hFDefinition.address).colData);
            // Both branches consume one index, so the description stays at position 8 and Address1
            // lands on 9 in either case.
            if ((masterTypeId.Equals((int)MstTypeId.SupplierAccounts) || masterTypeId.Equals((int)MstTypeId.CustomerAccounts)) && isEFrisValidated)
            {
                configData.HeaderColsList.Add(new CDescription(++hfindex, hFDefinition.address).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIMstDescription(++hfindex, hFDefinition.address).colData);
            }
            // These address and contact columns appear here for every type. For types other than
            // agents, supplier and customer accounts, they appear again on the Address tab under a
            // different address string.
            configData.HeaderColsList.Add(new MstAddress1(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstAddress2(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstAddress3(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstCity(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstState(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstCountry(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstPincode(++hfindex, hFDefinition.address).colData);
            // The contact number takes position 16 in either branch.
            if ((masterTypeId.Equals((int)MstTypeId.SupplierAccounts) || masterTypeId.Equals((int)MstTypeId.CustomerAccounts)) && isEFrisValidated)
            {
                configData.HeaderColsList.Add(new CContactNo(++hfindex, hFDefinition.address).colData);
            }
            else
            {
               configData.HeaderColsList.Add(new MstContactNo(++hfindex, hFDefinition.address).colData);
            }
            
            configData.HeaderColsList.Add(new MstAltMobileNo(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstOfficeNo(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstRecidenceNo(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new FIMstContactPerson(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstEmail(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new FIMstAltEmail(++hfindex, hFDefinition.address).colData);
            // The Aadhaar column takes position 23 in either branch. MstPAN follows at 24.
            if ((masterTypeId.Equals((int)MstTypeId.SupplierAccounts) || masterTypeId.Equals((int)MstTypeId.CustomerAccounts)) && isEFrisValidated)
            {
                configData.HeaderColsList.Add(new CAadhaar(++hfindex, hFDefinition.address).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new FIMstAadhaar(++hfindex, hFDefinition.address).colData);
            }
            
            configData.HeaderColsList.Add(new MstPAN(++hfindex, hFDefinition.address).colData);
            // This branch is the only one that consumes two indices: CTIN takes 25 and EFRISSearch
            // takes 26.
            if ((masterTypeId.Equals((int)MstTypeId.SupplierAccounts) || masterTypeId.Equals((int)MstTypeId.CustomerAccounts)) && isEFrisValidated)
            {
                configData.HeaderColsList.Add(new CTIN(++hfindex, hFDefinition.address).colData);
                // Because of this extra column, every later General position shifts by one. MstGST
                // is 27 instead of 26, and MstCEDivision is 31 instead of 30.
                configData.HeaderColsList.Add(new EFRISSearch(++hfindex, hFDefinition.address).colData);
            }
            else
            {
               configData.HeaderColsList.Add(new MstTIN(++hfindex, hFDefinition.address).colData);
            }
           // MstGST is the only column here given an extra boolean argument, passed as false.
           configData.HeaderColsList.Add(new MstGST(++hfindex, hFDefinition.address,false).colData);
            configData.HeaderColsList.Add(new MstCST(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstLicenseNo(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstCENo(++hfindex, hFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstCEDivision(++hfindex, hFDefinition.address).colData);
            // The tab definition is added after its columns. Columns link to a tab through the
            // address string, not through list order.
            configData.HfdList.Add(hFDefinition);

            // Preferences tab, built for every type. pfindex starts again at 0, so MstReferedBy is
            // position 1 here even though it follows about thirty General columns in
            // HeaderColsList.
            MstHFD pFDefinition = new MstHFD(0);
            pFDefinition.RowDefinitions = 1;
            pFDefinition.address = FTabs.TabPreferencesInfo.ToString();
            pFDefinition.TabItemName = "Preferences";
            pFDefinition.SPMargin = new Thickness(5);
            int pfindex = 0;
            configData.HeaderColsList.Add(new MstReferedBy(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstPriceList(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MSTExecutive(++pfindex, pFDefinition.address).colData);
            // The same type-and-flag test as above picks the agent column. Both branches keep the
            // agent at position 4 and MstTransporter at 5.
            if ((masterTypeId.Equals((int)MstTypeId.SupplierAccounts) || masterTypeId.Equals((int)MstTypeId.CustomerAccounts)) && isEFrisValidated)
            {
                configData.HeaderColsList.Add(new CAgent(++pfindex, pFDefinition.address).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new MstAgent(++pfindex, pFDefinition.address).colData);
            }
            configData.HeaderColsList.Add(new MstTransporter(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDiscStructure(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstCurrency(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstTaxClass(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstCreditLimt(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstCreditDays(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstLeadDays(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstBillDiscRate(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstNonInventoryDisc(++pfindex, pFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstInventoryDisc(++pfindex, pFDefinition.address).colData);
            configData.HfdList.Add(pFDefinition);

            // Agents, supplier accounts and customer accounts skip this Address tab. For all other
            // types it repeats the General address and contact columns, always with the non-C
            // variants.
            if (!masterTypeId.Equals((int)MstTypeId.Agents) && !masterTypeId.Equals((int)MstTypeId.SupplierAccounts) && !masterTypeId.Equals((int)MstTypeId.CustomerAccounts))
            {
                MstHFD aFDefinition = new MstHFD(0);
                aFDefinition.RowDefinitions = 1;
                // Unlike General and Preferences, this tab sets ColumnDefinitions and no SPMargin.
                aFDefinition.ColumnDefinitions = 1;
                aFDefinition.TabItemName = "Address";
                aFDefinition.address = FTabs.TabAddressBook.ToString();
                int afindex = 0;
                configData.HeaderColsList.Add(new MstAddress1(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstAddress2(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstAddress3(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstCity(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstState(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstCountry(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstPincode(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstContactNo(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstAltMobileNo(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstOfficeNo(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstRecidenceNo(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new FIMstContactPerson(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstEmail(++afindex, aFDefinition.address).colData);
                configData.HeaderColsList.Add(new FIMstAltEmail(++afindex, aFDefinition.address).colData);
                configData.HfdList.Add(aFDefinition);
            }


            // Delivery Address is built for every type, including agents, so it is the third
            // header tab in every result.
            MstHFD dFDefinition = new MstHFD(0);
            dFDefinition.RowDefinitions = 1;
            dFDefinition.ColumnDefinitions = 1;
            dFDefinition.TabItemName = "Delivery Address";
            dFDefinition.address = FTabs.TabDeliveryAddress.ToString();
            // Fourteen delivery columns are numbered 1 to 14. The country is position 6 in either
            // branch.
            int dfindex = 0;
            configData.HeaderColsList.Add(new MstDeAddress1(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeAddress2(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeAddress3(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeCity(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeState(++dfindex, dFDefinition.address).colData);
            // This is the only swap outside the General and Preferences tabs. The flag can be true
            // only for supplier and customer accounts, which reach this tab.
            if ((masterTypeId.Equals((int)MstTypeId.SupplierAccounts) || masterTypeId.Equals((int)MstTypeId.CustomerAccounts)) && isEFrisValidated)
            {
                configData.HeaderColsList.Add(new CDeCountry(++dfindex, dFDefinition.address).colData);
            }
            else
            {
                configData.HeaderColsList.Add(new MstDeCountry(++dfindex, dFDefinition.address).colData);
            }
            configData.HeaderColsList.Add(new MstDePincode(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeContactNo(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeAltMobileNo(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeOfficeNo(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeRecidenceNo(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeContactPerson(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeEmail(++dfindex, dFDefinition.address).colData);
            configData.HeaderColsList.Add(new MstDeAltEmail(++dfindex, dFDefinition.address).colData);
            configData.HfdList.Add(dFDefinition);

            // Registration Info is added only for types other than agents, supplier and customer
            // accounts. Since the flag is false for those types, only the plain variants such as
            // FIMstAadhaar and MstTIN are used here.
            if (!masterTypeId.Equals((int)MstTypeId.Agents) && !masterTypeId.Equals((int)MstTypeId.SupplierAccounts) && !masterTypeId.Equals((int)MstTypeId.CustomerAccounts))
            {
                MstHFD rFDefinition = new MstHFD(0);
                rFDefinition.RowDefinitions = 1;
                rFDefinition.ColumnDefinitions = 1;
                rFDefinition.TabItemName = "Registration Info";
                rFDefinition.address = FTabs.TabRegistrationInfo.ToString();
                int rfindex = 0;
                // CADisableTcs takes position 1, ahead of the registration numbers that also
                // appear on the General tab.
                configData.HeaderColsList.Add(new CADisableTcs(++rfindex, rFDefinition.address).colData);
                configData.HeaderColsList.Add(new FIMstAadhaar(++rfindex, rFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstPAN(++rfindex, rFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstTIN(++rfindex, rFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstCST(++rfindex, rFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstLicenseNo(++rfindex, rFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstCENo(++rfindex, rFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstCEDivision(++rfindex, rFDefinition.address).colData);
                configData.HfdList.Add(rFDefinition);
            }

            // The tab is named "Web Login Info", but its address is TabCRMInfo. Anything that
            // finds columns by address sees the login fields under that value.
            if (!masterTypeId.Equals((int)MstTypeId.Agents) && !masterTypeId.Equals((int)MstTypeId.SupplierAccounts) && !masterTypeId.Equals((int)MstTypeId.CustomerAccounts))
            {
                MstHFD cFDefinition = new MstHFD(0);
                // Like General, this tab uses zero row definitions and a margin of 5 instead of
                // the one row and one column used by the other tabs.
                cFDefinition.RowDefinitions = 0;
                cFDefinition.address = FTabs.TabCRMInfo.ToString();
                cFDefinition.TabItemName = "Web Login Info";
                cFDefinition.SPMargin = new Thickness(5);
                int cfindex = 0;
                configData.HeaderColsList.Add(new MstLoginName(++cfindex, cFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstLoginPassword(++cfindex, cFDefinition.address).colData);
                configData.HfdList.Add(cFDefinition);
            }

            // The tab is named "Customer CRM Info", but its address is TabCustomFields, so the
            // name and the address do not match for either CRM-related tab.
            if (!masterTypeId.Equals((int)MstTypeId.Agents) && !masterTypeId.Equals((int)MstTypeId.SupplierAccounts) && !masterTypeId.Equals((int)MstTypeId.CustomerAccounts))
            {
                MstHFD wFDefinition = new MstHFD(0);
                wFDefinition.RowDefinitions = 1;
                wFDefinition.ColumnDefinitions = 1;
                wFDefinition.TabItemName = "Customer CRM Info";
                wFDefinition.address = FTabs.TabCustomFields.ToString();
                int wfindex = 0;
                // Seven date and family columns take positions 1 to 7 on this tab.
                configData.HeaderColsList.Add(new MstDOB(++wfindex, wFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstMartialStatus(++wfindex, wFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstWifeorHusband(++wfindex, wFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstWifeorHusbandDOB(++wfindex, wFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstMarriageAnniversary(++wfindex, wFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstChild1Dob(++wfindex, wFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstChild2DOB(++wfindex, wFDefinition.address).colData);
                configData.HfdList.Add(wFDefinition);
            }

            // For types other than agents, supplier and customer accounts, this block adds the
            // eighth and last header tab and also the first body tab. The header list then runs
            // General, Preferences, Address, Delivery Address, Registration Info, Web Login Info,
            // Customer CRM Info, Vehicle.
            if (!masterTypeId.Equals((int)MstTypeId.Agents) && !masterTypeId.Equals((int)MstTypeId.SupplierAccounts) && !masterTypeId.Equals((int)MstTypeId.CustomerAccounts))
            {
                MstHFD vFDefinition = new MstHFD(0);
                vFDefinition.RowDefinitions = 1;
                vFDefinition.ColumnDefinitions = 1;
                vFDefinition.TabItemName = "Vehicle";
                vFDefinition.address = FTabs.TabVehicleDetails.ToString();
                int vfindex = 0;
                configData.HeaderColsList.Add(new MstModel(++vfindex, vFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstColour(++vfindex, vFDefinition.address).colData);
                configData.HeaderColsList.Add(new MstVehicleType(++vfindex, vFDefinition.address).colData);
                configData.HfdList.Add(vFDefinition);

                // Body definitions use TabName rather than TabItemName and keep their columns in
                // their own bodyColsList, not in the shared HeaderColsList.
                MstBFD storeBFD = new MstBFD(0);
                storeBFD.RowDefinitions = 1;
                storeBFD.ColumnDefinitions = 1;
                storeBFD.TabName = "Store";
                storeBFD.address = FTabs.TabStore.ToString();
                // RequiredDefaultRow is set to 1 on both body definitions.
                storeBFD.RequiredDefaultRow = 1;
                int sbfindex = 0;
                // The single store column is position 1 and is tied to the TabStore address.
                storeBFD.bodyColsList.Add(new BFDStore(++sbfindex, storeBFD.address).colData);
                configData.BfdList.Add(storeBFD);
            }

            if (!masterTypeId.Equals((int)MstTypeId.Agents) && !masterTypeId.Equals((int)MstTypeId.SupplierAccounts) && !masterTypeId.Equals((int)MstTypeId.CustomerAccounts))
            {
                // The Product body tab uses the same exclusion as Store, so BfdList gains either
                // two entries, Store then Product, or none.
                MstBFD productBFD = new MstBFD(0);
                productBFD.RowDefinitions = 1;
                productBFD.ColumnDefinitions = 1;
                productBFD.TabName = "Product";
                productBFD.address = FTabs.TabProducts.ToString();
                productBFD.RequiredDefaultRow = 1;
                int pbfindex = 0;
                productBFD.bodyColsList.Add(new BFDProducts(++pbfindex, productBFD.address).colData);
                configData.BfdList.Add(productBFD);
            }

            // The returned object is the same instance the caller passed in, now holding 3 header
            // tabs for agents, supplier and customer accounts, or 8 header tabs and 2 body tabs
            // for other types.
            return configData;
        }

    }
}
