/*
 * Builds the party receipt screen and its save rules. GetSystemDefinedColumns fills an
 * FTransFeaturesData with grid sizes, the footer, header and summary fields, and one body grid,
 * and Functionality reads that filled object back to produce the pending and ledger rules. All
 * header-side fields share one HeaderColsList, each tagged with the address of its group, while
 * HfdList holds the groups and BfdList the body grid. Some fields depend on the session's
 * DocumentStatus flag and on ZRAHelper's integration check, so the column set can differ between
 * sessions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json;

using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using GarbeVik.Helpers;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
namespace GalveFen.Transactions
{
    /// <summary>
    /// Built with the object that will handle the body grid's menu commands; a default-constructed
    /// instance leaves both fields null.
    /// </summary>
    public struct FinERPPartyReceiptsDesign
    {
        /// <summary>
        /// Its integration check decides whether extra columns are added, once for the header and
        /// once for the body grid.
        /// </summary>
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Set with an as cast, so it is null when the constructor gets an object that is not an
        /// IFContextMenu; it is handed to both body-grid menu items.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public FinERPPartyReceiptsDesign(object obj)
        {
            _zraHelp = new ZRAHelper();
            _icontextMenu = obj as IFContextMenu;
        }

		 /// <summary>
		 /// Appends to the lists already in configData and returns the same object, so a second
		 /// call on one instance adds every field and group again. Each field is built with its
		 /// list's current count as its index, so a field's index equals its insertion order.
		 /// </summary>
		 public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
		{
            configData.DefaultVS = "PR";
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 35 });//header
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 65 });//body
            configData.DesignList.Add(new TransConfigDesignData { Col = 0, ColWidth = 70 });
            configData.DesignList.Add(new TransConfigDesignData { Col = 1, ColWidth = 30 });
            ///////////////Footer
            var hfd3 = new HFD(0) { address = FTabs.H1.ToString() };
           // Footer fields are added before the header fields even though the footer group is
           // registered last, so they take the lowest indices: bills adjustment gets 0, the
           // attachment field 1 when DocumentStatus is on, then inclusive and the WhatsApp field,
           // which leaves FIDate at index 4, or 3 without the attachment.
           configData.HeaderColsList.Add(new FIBillsAdjustment(configData.HeaderColsList.Count(),hfd3.address).colData);
            // With the session's DocumentStatus flag off, no attachment field is added and every
            // later header-side field's index drops by one.
            if (LoginUserSession.DocumentStatus)
            {
                //DocAttachment
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), hfd3.address).colData);
            }
            configData.HeaderColsList.Add(new FIInclusive(configData.HeaderColsList.Count(), hfd3.address).colData);

            configData.HeaderColsList.Add(new SendWhatsappmsg(configData.HeaderColsList.Count(), hfd3.address).colData);

            ///////////////Header
            var hfd1 = new HFD(0)
            {

                GBName = "Header",
                RowDefinitions = 0,
                ColumnDefinitions = 0,
                address = FTabs.Header.ToString()
            };

            // SNo stays 0 and is used only for the exchange-rate helper, which receives 0 rather
            // than the list count that every other header field gets.
            int SNo = 0;
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), hfd1.address).colData);

               configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), hfd1.address).colData);
            // The same check gates the body grid's integration columns further down.
            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper's columns are appended as a batch after the branch field, so the
                // party field and every later header field shift by however many it returns.
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd1.address, SNo));
            }
            // The party field gets the Party member of MstTypeGroups, converted to int, and the
            // caption Party.
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), hfd1.address, Convert.ToInt32(MstTypeGroups.Party), "Party").colData);

            configData.HeaderColsList.Add(new FinPartyAdd1(configData.HeaderColsList.Count(), hfd1.address).colData);

            configData.HeaderColsList.Add(new FinPartyAdd2(configData.HeaderColsList.Count(), hfd1.address).colData);

            configData.HeaderColsList.Add(new FinPartyMobile(configData.HeaderColsList.Count(), hfd1.address).colData);

            configData.HeaderColsList.Add(new FinPartyEmail(configData.HeaderColsList.Count(), hfd1.address).colData);

            configData.HeaderColsList.Add(new FinPartyGST(configData.HeaderColsList.Count(), hfd1.address).colData);
            // Functionality's header ledger rule credits the round-off amount against the column
            // named by RoundOffAcCaption, so that rule and this account field belong together.
            configData.HeaderColsList.Add(new FIRoundoffAccount(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new FICGSTInAccount(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new FISGSTInAccount(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new FIIGSTInAccount(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new ValmeLinClass(configData.HeaderColsList.Count(), hfd1.address).colData);

            configData.HeaderColsList.Add(new FIVoucherType(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new FIExecutive(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillNo(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRefBillDate(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), hfd1.address).colData);

            ///////////////Summary
            var hfd2 = new HFD(0)
            {
                GBName = "Summary",
                RowDefinitions = 0,
                ColumnDefinitions = 1,
                address = FTabs.H0.ToString()
            };
           
            // The summary group uses address H0 and ColumnDefinitions 1, unlike the header's 0,
            // and its fields follow all header fields in HeaderColsList.
            configData.HeaderColsList.Add(new FIRoundoffType(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new FIRoundoff(configData.HeaderColsList.Count(), hfd2.address).colData);
            configData.HeaderColsList.Add(new FIAdjusted(configData.HeaderColsList.Count(), hfd2.address).colData);

            // Functionality's header pending rule tests this HAmount and creates a pending only
            // when it is greater than 0.
            configData.HeaderColsList.Add(new FinHAmount(configData.HeaderColsList.Count(), hfd2.address).colData);

            configData.HeaderColsList.Add(new FIBalance(configData.HeaderColsList.Count(), hfd2.address).colData);

            // Groups are registered as header, summary, footer. Functionality takes HfdList[0] as
            // the address of its header rules, so reordering these lines would attach those rules
            // to another group.
            configData.HfdList.Add(hfd1);
            configData.HfdList.Add(hfd2);
            configData.HfdList.Add(hfd3);

            ///////////////Body

            var Bd1 = new BFD(1)
            {
                TabName = "Body",
                RequiredFooter = 1,
                address = FTabs.B1.ToString(),
                _menuItemsList = new CustomMenuItem[2]
                {
                    new CustomMenuItem(_icontextMenu, "Delete")
                    {
                        // Both menu items take the constructor's context-menu target, which may be
                        // null, along with the B1 address of this grid.
                        address = FTabs.B1.ToString()
                    },
                    new CustomMenuItem(_icontextMenu, "DeleteInvalidRows")
                    {
                        address = FTabs.B1.ToString(),
                        Header = "Delete Invalid Rows"
                    }
                },
                RowDefinitions = 1,
                ColSpan = 2,
                RequiredDefaultRow = 1
            };
          
			// Body columns use the same count-as-index scheme in bodyColsList: the account field,
			// given the CRDR group, is 0, the contra account 1, and so on down to AccTypeId at 20.
			Bd1.bodyColsList.Add(new FinBAccount(Bd1.bodyColsList.Count(), Bd1.address,true,"Account", Convert.ToInt32(MstTypeGroups.CRDR)).colData);

			Bd1.bodyColsList.Add(new FinBContraAccount(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinAccountHSNSAC(Bd1.bodyColsList.Count(), Bd1.address,false).colData);

			Bd1.bodyColsList.Add(new FinContraACBal(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinAmountCr(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinAV(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinCGSTRate(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinCGST(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinSGSTRate(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinSGST(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinIGSTRate(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinIGST(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinNet(Bd1.bodyColsList.Count(), Bd1.address).colData);

			Bd1.bodyColsList.Add(new FinInstrumentType(Bd1.bodyColsList.Count(), Bd1.address,true).colData);

			Bd1.bodyColsList.Add(new FinInstrumentNo(Bd1.bodyColsList.Count(), Bd1.address,false).colData);

			Bd1.bodyColsList.Add(new FinInstrumentDate(Bd1.bodyColsList.Count(), Bd1.address,false).colData);

			Bd1.bodyColsList.Add(new FinInstrumentDetails(Bd1.bodyColsList.Count(), Bd1.address,true).colData);

			Bd1.bodyColsList.Add(new FinBChargesAccount(Bd1.bodyColsList.Count(), Bd1.address, true).colData);

			Bd1.bodyColsList.Add(new FinCharges(Bd1.bodyColsList.Count(), Bd1.address, true).colData);

			Bd1.bodyColsList.Add(new FinNarration(Bd1.bodyColsList.Count(), Bd1.address).colData);

			// Functionality's body pending rule tests this column, so a row gives an account-type
			// pending only when AccTypeId is above 0.
			Bd1.bodyColsList.Add(new FinAccTypeId(Bd1.bodyColsList.Count(), Bd1.address).colData);

            if (_zraHelp.IntegrationTypeValidation())
            {
                // The helper gets the grid's own column list as well as its address, and whatever
                // it returns is appended after AccTypeId.
                Bd1.bodyColsList.AddRange(_zraHelp.AddZRAInCCColumns(Bd1.address,Bd1.bodyColsList));
            }
            
            // Functionality only checks that BfdList is non-empty, then builds its body rules for
            // the fixed B1 address.
            configData.BfdList.Add(Bd1);

            return configData;

		}
		
        /// <summary>
        /// Builds the save-time rules: one set for the header and one for the B1 body. An
        /// empty HfdList or BfdList leaves out that set, and an empty list is returned when both
        /// are empty.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var list = new List<ScreenLevelFunctionalityData>();
			if (configData.HfdList.Count() > 0)
			{
				// Header rules: one pending and one round-off ledger entry, both tied to the first
				// registered group.
				var h = new ScreenLevelFunctionalityData(0);
				var sLevelPdngs = new TransPendingsData(0);
				// The header pending takes BranchId as its branch and the party AccountId as its
				// base. It applies when HAmount is greater than the string threshold "0", records
				// HAmount as the pending value, and has type FinHAmount.
				sLevelPdngs.PendingBranch = FInColNames.BranchId.ToString();
				sLevelPdngs.PendingBase = FinColNames.AccountId.ToString();
				sLevelPdngs.Key = FinColNames.HAmount.ToString();
                sLevelPdngs.Condition = FConditions.GreaterThan.ToString();
                sLevelPdngs.ConditionValue = "0";
                sLevelPdngs.PendingValue = FinColNames.HAmount.ToString();
				sLevelPdngs.PendingType = Convert.ToInt32(PendingType.FinHAmount);
				// GetSystemDefinedColumns registers the Header group first, so this resolves to
				// the Header address.
				h.address = configData.HfdList[0].address;
				h._screenLevelPendingsList.Add(sLevelPdngs);

				// The round-off entry is keyed on Roundoff. It uses AccountId as the account and
				// Roundoff as the credit, with the round-off account column as both contra and
				// primary contra, and is filed under RoundOffLedger.
				var sLevelLgr = new FTransLedgerData(0);
				sLevelLgr.Key = FinColNames.Roundoff.ToString();
				sLevelLgr.Date = FinColNames.Date.ToString();
                sLevelLgr.BranchId = FInColNames.BranchId.ToString();
                sLevelLgr.AccountId = FinColNames.AccountId.ToString();
				sLevelLgr.ContraAccountId = FCols.RoundOffAcCaption.ToString();
				sLevelLgr.PryContraAccId = FCols.RoundOffAcCaption.ToString();
                sLevelLgr.Credit = FinColNames.Roundoff.ToString();
				sLevelLgr.TabId = LedgerTabIds.RoundOffLedger.ToString();
				h._screenLevelLedgerList.Add(sLevelLgr);

				list.Add(h);
			}
			
			
			if (configData.BfdList.Count > 0)
			{
				// Body rules: two ledger entries and one pending, all reading row values from B1.
				var h = new ScreenLevelFunctionalityData(0);
				h.address = FTabs.B1.ToString();
                // The charges entry takes the row's ContraAccountId as its account and
                // ChargesAccountId as its contra, with Charges as the credit and the row
                // narration. Each TabName field points the value at B1, and the entry is filed
                // under OtherAcc.
                var sLevelLgr1 = new FTransLedgerData(0);
                sLevelLgr1.Key = FinColNames.Charges.ToString();
                sLevelLgr1.Date = FinColNames.Date.ToString();
                sLevelLgr1.BranchId = FInColNames.BranchId.ToString();
                sLevelLgr1.AccountId = FinColNames.ContraAccountId.ToString();
                sLevelLgr1.AccountIdTabName = FTabs.B1.ToString();
				sLevelLgr1.ContraAccountId = FinColNames.ChargesAccountId.ToString();
                sLevelLgr1.ContraAccountIdTabName = FTabs.B1.ToString();
                sLevelLgr1.PryContraAccId = FinColNames.ContraAccountId.ToString();
                sLevelLgr1.PryContraAccIdTabName = FTabs.B1.ToString();
                sLevelLgr1.Credit = FinColNames.Charges.ToString();
				sLevelLgr1.CreditTabName = FTabs.B1.ToString();
                sLevelLgr1.Narration = FinColNames.Narration.ToString();
                sLevelLgr1.NarrationTabName = FTabs.B1.ToString();
				sLevelLgr1.TabId = LedgerTabIds.OtherAcc.ToString();
                h._screenLevelLedgerList.Add(sLevelLgr1);

				// The amount entry credits the row's Amount under the Cr tab, with the row's
				// ContraAccountId as both contra and primary contra.
				var sLevelLgr2 = new FTransLedgerData(0);
				sLevelLgr2.Key = FinColNames.Amount.ToString();
				sLevelLgr2.Date = FinColNames.Date.ToString();
                sLevelLgr2.BranchId = FInColNames.BranchId.ToString();
                // AccountId has no tab name set, unlike the other fields here, which all point at
                // B1.
                sLevelLgr2.AccountId = FinColNames.AccountId.ToString();
                sLevelLgr2.ContraAccountId = FinColNames.ContraAccountId.ToString();
                sLevelLgr2.ContraAccountIdTabName = FTabs.B1.ToString();
                sLevelLgr2.PryContraAccId = FinColNames.ContraAccountId.ToString();
                sLevelLgr2.PryContraAccIdTabName = FTabs.B1.ToString();
                sLevelLgr2.Credit = FinColNames.Amount.ToString();
                sLevelLgr2.CreditTabName = FTabs.B1.ToString();
                sLevelLgr2.Narration = FinColNames.Narration.ToString();
                sLevelLgr2.NarrationTabName = FTabs.B1.ToString();
                sLevelLgr2.TabId = LedgerTabIds.Cr.ToString();
                h._screenLevelLedgerList.Add(sLevelLgr2);

                // The body pending applies only to rows whose AccTypeId is greater than "0". Its
                // base is the row's ContraAccountId and its value the row's Amount, both read from
                // B1, and its type is AccTypeBs.
                var sLevelPdngs2 = new TransPendingsData(0);
                sLevelPdngs2.Key = FinColNames.AccTypeId.ToString();
                sLevelPdngs2.Condition = FConditions.GreaterThan.ToString();
                sLevelPdngs2.ConditionValue = "0";
                sLevelPdngs2.PendingBranch = FInColNames.BranchId.ToString();
				sLevelPdngs2.PendingBase = FinColNames.ContraAccountId.ToString();
				sLevelPdngs2.PendingBaseAddress= FTabs.B1.ToString();
				sLevelPdngs2.PendingValue = FinColNames.Amount.ToString();
				sLevelPdngs2.PendingValueAddress = FTabs.B1.ToString();
				sLevelPdngs2.PendingType = Convert.ToInt32(PendingType.AccTypeBs);
				h._screenLevelPendingsList.Add(sLevelPdngs2);

                list.Add(h);
			}
			
            return list;
        }

       
		
    }
}
