/*
 * Builds the receivables–payables set-off screen. GetSystemDefinedColumns fills the footer and
 * header fields, SetOffGrids builds the receivables grid (B2) and the payables grid (B3) without
 * touching configData, and Functionality returns one pending set-off rule per grid. The grids are
 * not added to BfdList here, and Functionality only produces its rules when BfdList is non-empty.
 * The grids must therefore reach configData before Functionality is called, or an empty list comes
 * back.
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
    public struct FinERPReceivablesPayablesSetOffDesign
    {
        private ZRAHelper _zraHelp;
        /// <summary>
        /// Set with an as cast, so it is null for an argument that is not an IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public FinERPReceivablesPayablesSetOffDesign(object obj)
        {
            _zraHelp = new ZRAHelper();
            _icontextMenu = obj as IFContextMenu;
        }
        /// <summary>
        /// Appends fields and groups to configData and returns the same object; unlike the receipts
        /// design, it sets no DesignList sizes and adds no body grid.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "RPS";
         
            //////////////Footer
            var hfd3 = new HFD(0) { address = FTabs.H0.ToString() };
            // The footer group holds at most the attachment field, which is added at index 0 only
            // when DocumentStatus is on.
            if (LoginUserSession.DocumentStatus)
            {
                //DocAttachment
                configData.HeaderColsList.Add(new FIDocumentAttachment(configData.HeaderColsList.Count(), hfd3.address).colData);
            }
          
            // Registering the footer before the header makes HfdList[0] the footer group here.
            configData.HfdList.Add(hfd3);
            ///////////////Header
            var hfd1 = new HFD(0)
            {

                GBName = "Header",
                address = FTabs.Header.ToString()
            };

            // SNo stays 0 and is only passed to the exchange-rate helper, unlike the list count
            // used for every other field.
            int SNo = 0;
            configData.HeaderColsList.Add(new FIDate(configData.HeaderColsList.Count(), hfd1.address).colData);

            configData.HeaderColsList.Add(new FIBranch(configData.HeaderColsList.Count(), hfd1.address).colData);
            if (_zraHelp.IntegrationTypeValidation())
            {
                configData.HeaderColsList.AddRange(_zraHelp.AddExchangeRateMultiCurColumns(hfd1.address, SNo));
            }
            configData.HeaderColsList.Add(new FinAcc(configData.HeaderColsList.Count(), hfd1.address, Convert.ToInt32(MstTypeGroups.Party), "Party").colData);

            // With no attachment and no integration columns, the indices run date 0, branch 1,
            // party 2, RPFill 3, AutoAdjust 4, remarks 5, HAPARBalance 6, HLBalance 7.
            configData.HeaderColsList.Add(new RPFill(configData.HeaderColsList.Count(), hfd1.address).colData);


            configData.HeaderColsList.Add(new AutoAdjust(configData.HeaderColsList.Count(), hfd1.address).colData);

            

            configData.HeaderColsList.Add(new FIRemarks(configData.HeaderColsList.Count(), hfd1.address).colData);

            configData.HeaderColsList.Add(new HAPARBalance(configData.HeaderColsList.Count(), hfd1.address).colData);

            configData.HeaderColsList.Add(new HLBalance(configData.HeaderColsList.Count(), hfd1.address).colData);
            configData.HfdList.Add(hfd1);

            return configData;
        }

        /// <summary>
        /// The party's receivables and payables grids, which the screen lays out in its own layout
        /// (FinERPRecPaySetOffUC) below the header.
        /// </summary>
        internal static List<BFD> SetOffGrids()
        {
            // Every column is built with its grid's address and index 0, and SetOffGrid then
            // assigns the real positions.
            string rec = FTabs.B2.ToString(), pay = FTabs.B3.ToString();
            return new List<BFD>
            {
                SetOffGrid(rec, "Receivables", new BRVNo(0, rec).colData, new BRDate(0, rec).colData,
                    new BRRecRefBillNo(0, rec).colData, new BRRecRefBillDate(0, rec).colData, new BRAgainstTransId(0, rec).colData, new BRBillValue(0, rec).colData,
                    new BRPendingValue(0, rec).colData, new BRPendingBalance(0, rec).colData, new BRAmountAdjust(0, rec).colData),
                SetOffGrid(pay, "Payables", new BPayableVNo(0, pay).colData, new BPayableDate(0, pay).colData,
                    new BPayRefBillNo(0, pay).colData, new BPayRefBillDate(0, pay).colData, new BPayableAgainstTransId(0, pay).colData, new BPayableBillValue(0, pay).colData,
                    new BPayablePendingValue(0, pay).colData, new BPayablePendingBal(0, pay).colData, new BPayableAmtAdjust(0, pay).colData)
            };
        }

        /// <summary>
        /// One set-off grid: the open bills that Fill loads; only rows with an amount adjusted are
        /// saved.
        /// </summary>
        private static BFD SetOffGrid(string address, string tabName, params TransColumnPropertiesData[] columns)
        {
            // RequiredFooter is set on both grids, and AmountAdjust becomes the grid's key column.
            var bfd = new BFD(1) { address = address, TabName = tabName, RequiredFooter = 1 };
            bfd.Key = FinColNames.AmountAdjust.ToString();
            // Positions follow list order: the nine given columns become 0 to 8 and the hidden Id
            // column is appended at 9, giving each grid ten columns.
            foreach (var col in columns.Concat(new[] { PendingIdCol(address) }))
            {
                col.Position = bfd.bodyColsList.Count;
                bfd.bodyColsList.Add(col);
            }
            return bfd;
        }

        /// <summary>
        /// The hidden pending id of the bill, which the set-off rules below settle.
        /// </summary>
        private static TransColumnPropertiesData PendingIdCol(string address)
        {
            // The Id column is a hidden, read-only long; the set-off rules read it as PendingId.
            return new TransColumnPropertiesData() { ColumnName = FinColNames.Id.ToString(), DataType = FDataTypes.Long.ToString(), Caption = "Pending Id", Address = address, IsHidden = true, IsReadOnly = true };
        }

        internal List<ScreenLevelFunctionalityData> Functionality(FTransFeaturesData configData)
        {
            var list = new List<ScreenLevelFunctionalityData>();
            
            // This checks configData's BfdList, not the SetOffGrids result, and both rules are
            // added together or not at all.
            if (configData.BfdList.Count > 0)
            {
                var bd1 = new ScreenLevelFunctionalityData(0);
                bd1.address = FTabs.B2.ToString();
                // The B2 grid settles debit pendings: each row's AmountAdjust is applied to
                // the pending identified by its Id.
                var sLevelPdngs = new TransPendingsSettoffData(0);
                sLevelPdngs.Key = FinColNames.AmountAdjust.ToString();
                sLevelPdngs.PendingSetoffValue = FinColNames.AmountAdjust.ToString();
                sLevelPdngs.PendingId = FinColNames.Id.ToString();
                sLevelPdngs.TabId = PendingSetoffTabIds.Dr.ToString();
                bd1._screenLevelPendingsSetoffList.Add(sLevelPdngs);
                list.Add(bd1);

                var bd2 = new ScreenLevelFunctionalityData(0);
                bd2.address = FTabs.B3.ToString();
                // The B3 grid does the same for credit pendings; the two rules differ only
                // in address and TabId.
                var sLevelPdngs1 = new TransPendingsSettoffData(0);
                sLevelPdngs1.Key = FinColNames.AmountAdjust.ToString();
                sLevelPdngs1.PendingSetoffValue = FinColNames.AmountAdjust.ToString();
                sLevelPdngs1.PendingId = FinColNames.Id.ToString();
                sLevelPdngs1.TabId = PendingSetoffTabIds.Cr.ToString();
                bd2._screenLevelPendingsSetoffList.Add(sLevelPdngs1);
                list.Add(bd2);
            }
            // B2's rule comes first, then B3's.
            return list;
        }
    }
}
