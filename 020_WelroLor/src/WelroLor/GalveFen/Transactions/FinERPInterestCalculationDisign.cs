/*
 * Fills a screen configuration for an interest voucher: a two by two design grid, three header
 * address groups, and a body grid of invoice rows with age, due days, interest days and interest
 * amount. Extra columns are added when the login session has document status on or when the
 * helper's integration check passes, and each column's Position is the list count at the moment it
 * is added, so these optional columns shift the positions of all later ones. Functionality reads
 * only BfdList and, once a body exists, returns one entry holding a ledger mapping and a
 * receivable pending mapping, both keyed on InterestAmount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System.Windows.Controls;
using TellaDex.Helpers;
using GalveFen.Transactions;
using FI_SessionLib.Constants;

namespace WelroLor.GalveFen.Transactions
{
    /// <summary>
    /// Purpose : Interest Calculation to be generated
    /// </summary>
    public struct FinERPInterestCalculationDisign
    {
        /// <summary>
        /// Created in the constructor and used only for the integration check and the extra
        /// currency and body columns.
        /// </summary>
        ZRAHelper _zraHelp;
        IFContextMenu _icontextMenu;

        /// <summary>
        /// The as cast leaves the menu reference null when obj is not an IFContextMenu.
        /// </summary>
        public FinERPInterestCalculationDisign(object obj) 
        {
            _zraHelp = new ZRAHelper();
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData) //configData means FTransFeaturesData is refering to Model and carring the data which we are going to implement in FTransCreator
        {
            #region InintialSettings
            // The voucher sub type is set before any layout data.
            configData.DefaultVS = VoucherSub.BIC.ToString(); //To Check the VoucherSub Type
            #endregion //InintialSettings

            #region DesignList
            // Two rows with heights 35 and 65 and two columns with widths 70 and 30; the body's
            // ColSpan of 2 matches the two Col entries.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            #endregion //DesignList

            #region Header
            HFD HeaderDateBranchAcc = new HFD();
            HeaderDateBranchAcc.address = FTabs.Header.ToString();
            #region Column0
            // Without document status, Inclusive takes position 0 and the WhatsApp column 1; with
            // it they move to 1 and 2.
            if (LoginUserSession.DocumentStatus)
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), HeaderDateBranchAcc.address).colData);
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), HeaderDateBranchAcc.address).colData);
            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), HeaderDateBranchAcc.address).colData);
            #endregion //Column0

            #region Column1
            //Header Date,Branch
            HFD CurrencyRow = new HFD();
            CurrencyRow.GBName = "Header";
            CurrencyRow.RowDefinitions = 0;
            CurrencyRow.ColumnDefinitions = 0;
            CurrencyRow.address = FTabs.H0.ToString();
            // Stays 0 and is passed to the currency helper as is, unlike the other columns, which
            // use the list count.
            int headerPositionValue = 0;

            configData.HeaderColsList.Add(new TellaDex.Helpers.FIDate(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new TellaDex.Helpers.FIBranch(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            // The same integration check runs again for the body, and both add extra columns only
            // when it returns true.
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(CurrencyRow.address, headerPositionValue));
            }
            //Account,SaveClearLastVN
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), CurrencyRow.address,Convert.ToInt32(MstTypeGroups.Party),"Party").colData);
            configData.HeaderColsList.Add(new FinGetPendings(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FinPartyAdd1(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FinPartyAdd2(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FinPartyMobile(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FinPartyEmail(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FinPartyGST(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FinInterestAccount(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), CurrencyRow.address).colData);
            #endregion //Column1
            //Header Summary Tab
            HFD HeaderSummaryTabRow = new HFD();
            HeaderSummaryTabRow.GBName = "Summary";     //GB=> GridBox{Card}
            HeaderSummaryTabRow.RowDefinitions = 0;     //number of Cards
            HeaderSummaryTabRow.ColumnDefinitions = 1;     //number of Cards
            HeaderSummaryTabRow.address = FTabs.H1.ToString();


            configData.HeaderColsList.Add(new FinInterestRate(configData.HeaderColsList.Count(), HeaderSummaryTabRow.address).colData);
            configData.HeaderColsList.Add(new FinInterestRateCalc(configData.HeaderColsList.Count(), HeaderSummaryTabRow.address).colData);

            

            // HfdList ends up H0, H1, Header, although the Header columns were added first;
            // columns find their row only through the address string.
            configData.HfdList.Add(CurrencyRow);
            configData.HfdList.Add(HeaderSummaryTabRow);

            configData.HfdList.Add(HeaderDateBranchAcc);
            #endregion //Header
            #region Body
            //Body
            BFD configDataBody = new BFD();
            configDataBody.TabName = "Body";
            configDataBody.RequiredFooter = 1;
            configDataBody.address = FTabs.Body.ToString();
            CustomMenuItem menuItem = new CustomMenuItem(_icontextMenu, FTransContextMenu.Delete.ToString());
            menuItem.address = configDataBody.address;
            // The second item sets its Header text explicitly, while the first keeps whatever
            // CustomMenuItem gives it.
            CustomMenuItem menuItemsecond = new CustomMenuItem(_icontextMenu, FTransContextMenu.DeleteInvalidRows.ToString());
            menuItemsecond.address = configDataBody.address;
            menuItemsecond.Header = "Delete Invalid Rows";

            // The array holds exactly the two items assigned on the lines below.
            configDataBody._menuItemsList = new CustomMenuItem[2];
            configDataBody.ColSpan = 2;
            configDataBody._menuItemsList[0] = menuItem;
            configDataBody._menuItemsList[1] = menuItemsecond;
            configDataBody.RowDefinitions = 1;
            //Body Account
            configDataBody.bodyColsList.Add(new FinAgainestInvoiceNo(configDataBody.bodyColsList.Count(), configDataBody.address).colData);
            configDataBody.bodyColsList.Add(new FinInvoiceDate(configDataBody.bodyColsList.Count(), configDataBody.address).colData);
            configDataBody.bodyColsList.Add(new FinInvoiceValue(configDataBody.bodyColsList.Count(), configDataBody.address).colData);
            configDataBody.bodyColsList.Add(new FinPendingBalance(configDataBody.bodyColsList.Count(), configDataBody.address).colData);
            configDataBody.bodyColsList.Add(new FinAgeDays(configDataBody.bodyColsList.Count(), configDataBody.address).colData);
            configDataBody.bodyColsList.Add(new FinDueDays(configDataBody.bodyColsList.Count(), configDataBody.address).colData);
            configDataBody.bodyColsList.Add(new FinInterestDays(configDataBody.bodyColsList.Count(), configDataBody.address).colData);
            configDataBody.bodyColsList.Add(new FinInterestAmount(configDataBody.bodyColsList.Count(), configDataBody.address).colData);
            configDataBody.bodyColsList.Add(new FinNarration(configDataBody.bodyColsList.Count(), configDataBody.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper is handed the body list itself, and its result is appended after
                // Narration.
                configDataBody.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(configDataBody.address, configDataBody.bodyColsList));
            }
            configData.BfdList.Add(configDataBody);
            #endregion //Body

            return configData;
        }

        /// <summary>
        /// Returns an empty list when there is no body, otherwise one entry with both a ledger
        /// mapping and a pending mapping.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var _screenLevelGridWaitingList = new List<ScreenLevelFunctionalityData>();
            
            //Body Transactions - SL
            if (configData.BfdList.Count() > 0)
            {
                ScreenLevelFunctionalityData _screenLevelGridWaiting = new ScreenLevelFunctionalityData();

                #region LedgerPosting
                _screenLevelGridWaiting.address = FTabs.Body.ToString();     //We gave new address to xml, because during designer we used 'Header', 'Body' static values, 
                FTransLedgerData _ftransLedger = new FTransLedgerData();
                _ftransLedger.Key = FinColNames.InterestAmount.ToString();
                _ftransLedger.Date = FCols.V_Date.ToString();
                _ftransLedger.BranchId = FCols.BranchId.ToString();
                _ftransLedger.AccountId = FinColNames.AccountId.ToString();
                // Both contra fields name the InterestAccId column.
                _ftransLedger.ContraAccountId = FinColNames.InterestAccId.ToString();
                _ftransLedger.PryContraAccId = FinColNames.InterestAccId.ToString();
                // Only the Debit side is named here, from the body InterestAmount column, and
                // TabId marks the entry with InterestNotPosting.
                _ftransLedger.Debit = FinColNames.InterestAmount.ToString();
                _ftransLedger.DebitTabName = FTabs.Body.ToString();     //The debit column is specifing the which table where the debit column is
                _ftransLedger.Narration = FCols.Narration.ToString();
                _ftransLedger.NarrationTabName = FTabs.Body.ToString();     //The Narration column is specifing the which table where the  Narration column is
                _ftransLedger.TabId = LedgerTabIds.InterestNotPosting.ToString();
                _screenLevelGridWaiting._screenLevelLedgerList.Add(_ftransLedger);
                #endregion //LedgerPosting

                #region PendingPosting
                // pending bill by bills posting
                TransPendingsData _transPendingsData = new TransPendingsData();
                _transPendingsData.Key = FinColNames.InterestAmount.ToString();
                // Condition Greater with "0" filters on InterestAmount above 0, so rows with 0
                // interest are left out of the pending posting.
                _transPendingsData.Condition = FConditions.Greater.ToString();
                _transPendingsData.ConditionValue = "0";
                _transPendingsData.PendingBranch = FCols.BranchId.ToString();
                // Pendings are grouped by the AccountId column and branch, and the value comes
                // from InterestAmount in the body.
                _transPendingsData.PendingBase = FinColNames.AccountId.ToString();
                _transPendingsData.PendingValue = FinColNames.InterestAmount.ToString();
                _transPendingsData.PendingValueAddress = FTabs.Body.ToString();
                _transPendingsData.PendingType = Convert.ToInt32(PendingType.Receivable);     //011 is Receivable 
                _screenLevelGridWaiting._screenLevelPendingsList.Add(_transPendingsData);
                #endregion
                // Ledger and pending lists travel together in the one entry for the Body address.
                _screenLevelGridWaitingList.Add(_screenLevelGridWaiting);
            }
            return _screenLevelGridWaitingList;
        }
    }
}
