/*
 * Builds the system-defined form layout for a branch master by adding column definitions and tab
 * descriptors to the supplied FMstFeaturesData, then returns that same object. Each tab is an
 * MstHFD whose address string comes from an FTabs value. That address is stamped on every column
 * created for the tab, and each tab numbers its columns with its own counter starting at 1.
 * Columns go into the shared HeaderColsList, and each tab descriptor is added to HfdList after its
 * columns, in the order General, Preferences, Address, Registration Info, Bank Info. Two ZRAHelper
 * checks decide which tax and invoice columns appear and how two of them are labelled, and
 * masterTypeId decides whether the Address and Registration Info tabs are built.
 */
using CalroVio.Enums;
using ZenviRex.Controls;
using ZenviRex.Helpers;
using ZenviRex.MastersData;
using System;
using TellaDex.Helpers;

namespace LanvaTo.Masters
{
    public struct BranchesMstDesign
    {
        IFContextMenu _icontextMenu;
        ZRAHelper _zraHelper;

        public BranchesMstDesign(IFContextMenu contextMenu)
        {
            _icontextMenu = contextMenu;
        }

        /// <summary>
        /// Fills configData in place and returns it, so the caller's reference and the return value
        /// are the same object. Nothing checks for existing entries, so a second call on the same
        /// object appends a second copy of every column and tab. masterTypeId goes to the parent
        /// group column and is compared with MstTypeId.Branches to decide which tabs are built.
        /// </summary>
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData, int masterTypeId)
        {
            // The General tab uses RowDefinitions 0 and the tabGeneral address, and every column
            // below is tagged with mh.address so it lands on this tab.
            var mh = new MstHFD(0)
            {
                RowDefinitions = 0,
                address = FTabs.tabGeneral.ToString(),
                TabItemName = "General",
                SPMargin = new System.Windows.Thickness(5)
            };
            // The prefix increment numbers columns from 1: Name gets 1, ParentGroup 2, BranchZone
            // 3, and so on through the contact, tax and licence fields to 26 for LicenseNo.
            int s = 0;
            configData.HeaderColsList.Add(new FIMstName(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstParentGroup(++s, mh.address,masterTypeId).colData);
            configData.HeaderColsList.Add(new MstBranchZone(++s, mh.address).colData);
          
            configData.HeaderColsList.Add(new MstVoucherseriestext(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++s, mh.address).colData);
           
            configData.HeaderColsList.Add(new MstBranchId(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstAddress1(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstAddress2(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstAddress3(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstCity(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstState(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstCountry(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstPincode(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstContactNo(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstAltMobileNo(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstOfficeNo(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstRecidenceNo(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstContactPerson(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstEmail(++s, mh.address).colData);
            configData.HeaderColsList.Add(new FIMstAltEmail(++s, mh.address).colData);

            configData.HeaderColsList.Add(new MstPAN(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstTIN(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstGST(++s, mh.address, false).colData);
            configData.HeaderColsList.Add(new MstCST(++s, mh.address).colData);
            configData.HeaderColsList.Add(new MstLicenseNo(++s, mh.address).colData);
            // The column is held in a variable so its caption and flags can be changed before it
            // is added. CENo takes 27.
            var CENo=new MstCENo(++s, mh.address).colData;
            // Each check builds a fresh ZRAHelper. When it passes, this column is relabelled, made
            // visible and made required. Otherwise it keeps the defaults MstCENo gives it.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                CENo.Caption = "BranchId";
                CENo.IsHidden = false;
                CENo.IsRequired = true;
            }
            configData.HeaderColsList.Add(CENo);
            // Gets the same treatment as CENo with its own caption, and takes sequence 28. The
            // smart-invoice check runs again on a new helper instead of reusing the earlier
            // result.
            var CEDivision=new MstCEDivision(++s, mh.address).colData;
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                CEDivision.Caption = "DVCSrlNo";
                CEDivision.IsHidden = false;
                CEDivision.IsRequired = true;
            }
            configData.HeaderColsList.Add(CEDivision);
           // Adds another MstCEDivision column with the next number, 29, without the caption or
           // flag changes made above.
           configData.HeaderColsList.Add(new MstCEDivision(++s, mh.address).colData);
            // The General descriptor is added only after all its columns are in HeaderColsList.
            configData.HfdList.Add(mh);

            // The Preferences tab uses the tabContactInfo address but is captioned Preferences.
            // Its counter s1 restarts at 1, so SalesAccount is 1 and SGST input account is 6.
            var mh1 = new MstHFD(0)
            {
                RowDefinitions = 1,
                address = FTabs.tabContactInfo.ToString(),
                TabItemName = "Preferences",
                SPMargin = new System.Windows.Thickness(5)
            };
            int s1 = 0;
            configData.HeaderColsList.Add(new MstSalesAccount(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstSalesReturnAccount(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstPurchaseAccount(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstPurchaseReturnAccount(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstParty(++s1, mh1.address).colData);

            configData.HeaderColsList.Add(new MstSGSTAccount(++s1, mh1.address).colData);
            // When ZRAValidation is false, the CGST, IGST and cess input accounts are added. Only
            // CGST advances s1, so IGST and cess share its number, 7. When it is true, none of the
            // three appear and OutputSGST takes 7 instead of 8.
            if (!_zraHelper.ZRAValidation())
            {
                configData.HeaderColsList.Add(new MstCGSTAccount(++s1, mh1.address).colData);
                configData.HeaderColsList.Add(new MstIGSTAccount(s1, mh1.address).colData);
                configData.HeaderColsList.Add(new MstCessAccount(s1, mh1.address).colData);
            }
            configData.HeaderColsList.Add(new MstOutputSGSTAccount(++s1, mh1.address).colData);
            // Output tax accounts follow the same pattern. With ZRAValidation false, OutputCGST
            // takes 9 and output IGST and cess reuse 9.
            if (!_zraHelper.ZRAValidation())
            {
                configData.HeaderColsList.Add(new MstOutputCGSTAccount(++s1, mh1.address).colData);
                configData.HeaderColsList.Add(new MstOutputIGSTAccount(s1, mh1.address).colData);
                configData.HeaderColsList.Add(new MstOutputCessAccount(s1, mh1.address).colData);
            }
            // These three use the current s1 without advancing it, so they share the last number
            // used: 9 when ZRAValidation is false, 7 when it is true. CashAccount then takes the
            // next value.
            configData.HeaderColsList.Add(new MstAccBillDiscAccount(s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstRoundoffType(s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstRoundoffAccount(s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstCashAccount(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstCardAccount(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstUPIAccount(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstUPIAccount2(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstUPIAccount3(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstUPIAccount4(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new BrMstTaxClass(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new BrMstPriceList(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new BrMstDiscStructure(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new MstVoucherType(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new BrMstExecutive(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new BrMstPurchaseParty(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new BrMstSalesPartyGroup(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new BrMstExecutiveGroup(++s1, mh1.address).colData);
            configData.HeaderColsList.Add(new BrMstPartyForDMSLedger(++s1, mh1.address).colData);
            
            // The payment method column exists only when the smart-invoice check passes. It is the
            // last Preferences column, so adding or omitting it shifts no other number.
            if (new ZRAHelper().ZRASmartInvoiceValidation())
            {
                configData.HeaderColsList.Add(new BrMstPaymentMethod(++s1, mh1.address).colData);
            }
            // The Preferences descriptor joins HfdList after all its columns, second after
            // General.
            configData.HfdList.Add(mh1);


            // For the Branches type, the address and contact fields are already on the General
            // tab, so this separate Address tab is built only for other master types.
            if (!masterTypeId.Equals((int)MstTypeId.Branches))
            {
                var mh2 = new MstHFD(0)
                {
                    RowDefinitions = 1,
                    ColumnDefinitions = 1,
                    TabItemName = "Address",
                    address = FTabs.tabAddress.ToString()
                };
                // The Address tab's own counter numbers its fourteen columns 1 to 14.
                int s2 = 0;
                configData.HeaderColsList.Add(new MstAddress1(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstAddress2(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstAddress3(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstCity(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstState(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstCountry(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstPincode(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstContactNo(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstAltMobileNo(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstOfficeNo(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstRecidenceNo(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new FIMstContactPerson(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new MstEmail(++s2, mh2.address).colData);
                configData.HeaderColsList.Add(new FIMstAltEmail(++s2, mh2.address).colData);
                configData.HfdList.Add(mh2);
            }


            // Registration Info uses the same condition. For Branches, the PAN through CE fields
            // are already on General, where CENo and CEDivision may be relabelled. Here they are
            // added with their defaults, numbered 1 to 7.
            if (!masterTypeId.Equals((int)MstTypeId.Branches))
            {
                var mh3 = new MstHFD(0)
                {
                    RowDefinitions = 1,
                    ColumnDefinitions = 1,
                    TabItemName = "Registration Info",
                    address = FTabs.tabRegistrationInfo.ToString()
                };
                int s3 = 0;
                configData.HeaderColsList.Add(new MstPAN(++s3, mh3.address).colData);
                configData.HeaderColsList.Add(new MstTIN(++s3, mh3.address).colData);
                configData.HeaderColsList.Add(new MstGST(++s3, mh3.address, false).colData);
                configData.HeaderColsList.Add(new MstCST(++s3, mh3.address).colData);
                configData.HeaderColsList.Add(new MstLicenseNo(++s3, mh3.address).colData);
                configData.HeaderColsList.Add(new MstCENo(++s3, mh3.address).colData);
                configData.HeaderColsList.Add(new MstCEDivision(++s3, mh3.address).colData);
                configData.HfdList.Add(mh3);
            }

            // Bank Info is built for every master type. Its three account number, bank name and
            // branch detail groups are numbered 1 to 9 by s4.
            var mh4 = new MstHFD(0)
            {
                RowDefinitions = 1,
                ColumnDefinitions = 1,
                TabItemName = "Bank Info",
                address = FTabs.tabBankInfo.ToString()
            };
            int s4 = 0;
            configData.HeaderColsList.Add(new MSTAccountNo1(++s4, mh4.address).colData);
            configData.HeaderColsList.Add(new MSTBankName1(++s4, mh4.address).colData);
            configData.HeaderColsList.Add(new MSTBranchdetails1(++s4, mh4.address).colData);

            configData.HeaderColsList.Add(new MSTAccountNo2(++s4, mh4.address).colData);
            configData.HeaderColsList.Add(new MSTBankName2(++s4, mh4.address).colData);
            configData.HeaderColsList.Add(new MSTBranchdetails2(++s4, mh4.address).colData);

            configData.HeaderColsList.Add(new MSTAccountNo3(++s4, mh4.address).colData);
            configData.HeaderColsList.Add(new MSTBankName3(++s4, mh4.address).colData);
            configData.HeaderColsList.Add(new MSTBranchdetails3(++s4, mh4.address).colData);
            configData.HfdList.Add(mh4);

            // Returns the instance that was passed in, now holding the added tabs and columns.
            return configData;
        }
    }
}
