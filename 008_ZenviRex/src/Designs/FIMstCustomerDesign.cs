/*
 * Fills a customer master form definition: column definitions are appended to
 * configData.HeaderColsList and six tab groups to configData.HfdList, then configData is returned.
 * Each column is tied to its tab by the group's address string, which is the FTabs name, and gets
 * a running Index that continues across tabs. The groups are added only after all columns are
 * built, in tab order: General, Preferances, Address, Delivery Address, Registration Info and Web
 * Login Info.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using ZenviRex.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Bars;
using ZenviRex.MastersData;
using CalroVio.Enums;
using TellaDex.Helpers;
using ZenviRex.Helpers;

namespace ZenviRex.Designs
{
    /// <summary>
    /// The struct holds no state, so any instance, including a default one, gives the same result.
    /// Calling it twice on the same configData appends every column and group again.
    /// </summary>
    public struct FIMstCustomerDesign
    {
        public FMstFeaturesData GetSystemDefinedColumns(FMstFeaturesData configData)
        {
            // Only the General group sets grid rows and columns; the other groups keep what the
            // MstHFD constructor gives.
            MstHFD hgBase = new MstHFD(0);
            hgBase.RowDefinitions = 0;
            hgBase.ColumnDefinitions = 1;
            // The address string links a group to its columns. Each column below receives
            // hgBase.address, so changing the FTabs value moves them along with the group.
            hgBase.address = FTabs.GeneralTab.ToString();
            hgBase.TabItemName = "General";
            hgBase.WPOrientation = Orientation.Vertical;
            hgBase.SPMargin = new Thickness(5);

            // Pre-increment makes the first column 1. Counting on gives General 1–5, Preferances
            // 6–19, Address 20–33, Delivery Address 34–47, Registration Info 48–56 and Web Login
            // Info 57–58, so inserting a column renumbers every later one.
            int Index = 0;
            // Each FIMst type is built with its index and tab address, and only its colData is
            // kept.
            configData.HeaderColsList.Add(new FIMstName(++Index, hgBase.address).colData);
            configData.HeaderColsList.Add(new FIMstGroup(++Index, hgBase.address, 1571).colData);
            configData.HeaderColsList.Add(new FIMstVoucherSeriesText(++Index, hgBase.address).colData);
            configData.HeaderColsList.Add(new FIMstCode(++Index, hgBase.address).colData);
            configData.HeaderColsList.Add(new FIMstDescription(++Index, hgBase.address).colData);
          


            // TabItemName is the visible tab caption, shown exactly as written.
            MstHFD hgRPreferances = new MstHFD(0);
            // Every group except General turns RequiredValidation off; General keeps the MstHFD
            // default.
            hgRPreferances.RequiredValidation = false;
            hgRPreferances.address = FTabs.PreferancesTab.ToString();
            hgRPreferances.TabItemName = "Preferances";
            hgRPreferances.WPOrientation = Orientation.Vertical;
            // Only General and Preferances set an SPMargin of 5; the remaining groups keep the
            // default.
            hgRPreferances.SPMargin = new Thickness(5);
            // Some fields also get an MstTypeId value converted to int, passed as a third
            // argument.
            configData.HeaderColsList.Add(new FIMstSalesUnit(++Index,hgRPreferances.address,Convert.ToInt32(MstTypeId.EMS_DET_UNIT)).colData);
            configData.HeaderColsList.Add(new FIMstPriceList(++Index, hgRPreferances.address, Convert.ToInt32(MstTypeId.EMS_PQ_PRICE_LIST)).colData);
            configData.HeaderColsList.Add(new FIMstExecutive(++Index, hgRPreferances.address, Convert.ToInt32(MstTypeId.EMS_EXECUTIVE)).colData);
            configData.HeaderColsList.Add(new FIMstAgent(++Index, hgRPreferances.address, Convert.ToInt32(MstTypeId.EMS_AGENT)).colData);
            configData.HeaderColsList.Add(new FIMstTransporter(++Index, hgRPreferances.address, Convert.ToInt32(MstTypeId.EMS_TRANSPORTER)).colData);
            configData.HeaderColsList.Add(new FIMstPurchaseUnit(++Index, hgRPreferances.address, Convert.ToInt32(MstTypeId.EMS_RAW_UNIT)).colData);
            configData.HeaderColsList.Add(new FIMstCurrency(++Index, hgRPreferances.address, Convert.ToInt32(MstTypeId.EMS_CURRENCY)).colData);
            configData.HeaderColsList.Add(new FIMstPurchaseAccount(++Index, hgRPreferances.address, Convert.ToInt32(MstTypeId.EMS_PURCHASE_ACCOUNT)).colData);
            // The last six Preferances fields take no type id.
            configData.HeaderColsList.Add(new FIMstCreditLimit(++Index, hgRPreferances.address).colData);
            configData.HeaderColsList.Add(new FIMstDueDays(++Index, hgRPreferances.address).colData);
            configData.HeaderColsList.Add(new FIMstLeadDays(++Index, hgRPreferances.address).colData);
            configData.HeaderColsList.Add(new FIMstSalesQty(++Index, hgRPreferances.address).colData);
            configData.HeaderColsList.Add(new FIMstSalesRate(++Index, hgRPreferances.address).colData);
            configData.HeaderColsList.Add(new FIMstPurchaseRate(++Index, hgRPreferances.address).colData);

           
            MstHFD hgAddress = new MstHFD(0);
            hgAddress.RequiredValidation = false;
            hgAddress.address = FTabs.AddressTab.ToString();
            hgAddress.TabItemName = "Address";
            hgAddress.WPOrientation = Orientation.Vertical;
            configData.HeaderColsList.Add(new FIMstAddress1(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstAddress2(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstAddress3(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstCity(++Index, hgAddress.address).colData);
            // This state field and the delivery state field below use the same type id, EMS_STATE.
            configData.HeaderColsList.Add(new FIMstState(++Index, hgAddress.address, Convert.ToInt32(MstTypeId.EMS_STATE)).colData);
            configData.HeaderColsList.Add(new FIMstCountry(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstPIN(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstMobileNo(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstAltMobileNo(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstOfficeNo(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstResidenceNo(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstContactPerson(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstEmail(++Index, hgAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstAltEmail(++Index, hgAddress.address).colData);

            MstHFD hgDelAddress = new MstHFD(0);
            hgDelAddress.RequiredValidation = false;
            hgDelAddress.address = FTabs.DeliveryAddressTab.ToString();
            hgDelAddress.TabItemName = "Delivery Address";
            hgDelAddress.WPOrientation = Orientation.Vertical;
            // Delivery Address mirrors Address field for field: fourteen entries in the same
            // order.
            configData.HeaderColsList.Add(new FIMstDelAddress1(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelAddress2(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelAddress3(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelCity(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelState(++Index, hgDelAddress.address, Convert.ToInt32(MstTypeId.EMS_STATE)).colData);
            configData.HeaderColsList.Add(new FIMstDelCountry(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelPIN(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelMobileNo(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelAltMobileNo(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelOfficeNo (++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelResidenceNo(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelContactPerson(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelEmail(++Index, hgDelAddress.address).colData);
            configData.HeaderColsList.Add(new FIMstDelAltEmail(++Index, hgDelAddress.address).colData);


            MstHFD hgRegistration = new MstHFD(0);
            hgRegistration.RequiredValidation = false;
            hgRegistration.address = FTabs.RegistrationInfoTab.ToString();
            hgRegistration.TabItemName = "Registration Info";
            hgRegistration.WPOrientation = Orientation.Vertical;
            // Registration Info takes no type ids; all nine fields use only index and address.
            configData.HeaderColsList.Add(new FIMstDisableTCS(++Index, hgRegistration.address).colData);
            configData.HeaderColsList.Add(new FIMstAadhaar(++Index, hgRegistration.address).colData);
            configData.HeaderColsList.Add(new FIMstPAN(++Index, hgRegistration.address).colData);
            configData.HeaderColsList.Add(new FIMstTIN(++Index, hgRegistration.address).colData);
            configData.HeaderColsList.Add(new FIMstGST(++Index, hgRegistration.address).colData);
            configData.HeaderColsList.Add(new FIMstCST(++Index, hgRegistration.address).colData);
            configData.HeaderColsList.Add(new FIMstLicenceNo(++Index, hgRegistration.address).colData);
            configData.HeaderColsList.Add(new FIMstCENo(++Index, hgRegistration.address).colData);
            configData.HeaderColsList.Add(new FIMstCEDivision(++Index, hgRegistration.address).colData);


            MstHFD hgLogin = new MstHFD(0);
            hgLogin.RequiredValidation = false;
            hgLogin.address = FTabs.WebLoginInfoTab.ToString();
            hgLogin.TabItemName = "Web Login Info";
            hgLogin.WPOrientation = Orientation.Vertical;
            // Web Login Info holds two fields, which get the last indices, 57 and 58.
            configData.HeaderColsList.Add(new FIMstLoginName(++Index, hgLogin.address).colData);
            configData.HeaderColsList.Add(new FIMstLoginPassword(++Index, hgLogin.address).colData);


            // The groups go in after the columns, and their order in HfdList is the order listed
            // here.
            configData.HfdList.Add(hgBase);
            configData.HfdList.Add(hgRPreferances);
            configData.HfdList.Add(hgAddress);
            configData.HfdList.Add(hgDelAddress);
            configData.HfdList.Add(hgRegistration);
            configData.HfdList.Add(hgLogin);

            // configData is returned with both lists extended.
            return configData;
        }


    }
}
