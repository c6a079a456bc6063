/*
 * Builds T-SQL text for seeding master data without running any of it: each method returns a
 * string of INSERT statements, plus one UPDATE, whose ids come from MstIdsEnum values turned into
 * numbers with Convert.ToInt64. Most methods add a group of dbo.Mst rows that share one TypeId,
 * and they repeat that number as the RoleId. MastersPropertiesScript instead fills the branch,
 * bin, unit and preference tables, then adds login rows picked by the session's mode. Ids are
 * shared between scripts. For example, the round-off type id written into branch preferences is
 * the one GetRoundOffTypeScript inserts into dbo.Mst.
 */
using CalroVio;
using System;
using CalroVio.Enums;

namespace WelneTor.Helpers
{
    public partial struct MstScript
    {
        /// <summary>
        /// Returns one multi-statement script for the B2B store's branch, zone, location, bin, MRP,
        /// base-unit and preference rows, followed by the dbo.UserCredentials rows for the current
        /// mode.
        /// </summary>
        public String MastersPropertiesScript()
        {
            // Statements are split only by line breaks, with no semicolons, which T-SQL accepts
            // within one batch. Inserts written without a column list must give a value for every
            // column in the table's own column order, so a schema change to those tables breaks
            // them. The three storage-bin rows pair bin 01/02/03 with rack category box 01/02/03,
            // and only bin 01 is marked in MstConsiderforMRP. In the preferences row the values
            // match the named columns by position: AccountId and DiscStructureId are 0, and the
            // return accounts reuse the sales and purchase accounts.
            var retVal = " Insert into dbo.MstBranchId(BranchId,MenuItemId,TransId,MstId) Values (11,1101,1101, " + Convert.ToInt64(MstIdsEnum.B2BStoreId) + ") " + Environment.NewLine +
                " Insert into dbo.MstBranchZones Values " + Environment.NewLine +
                " (1101,1101, " + Convert.ToInt64(MstIdsEnum.B2BStoreId) + ", " + Convert.ToInt64(MstIdsEnum.B2BZoneId) + ",GETDATE(),1) "
                + Environment.NewLine +
                " Insert Into dbo.MstLocationBranches Values " + Environment.NewLine +
                " (1102,1102," + Convert.ToInt64(MstIdsEnum.B2BLocationId) + ", " + Convert.ToInt64(MstIdsEnum.B2BStoreId) + ") "
                + Environment.NewLine +
                " Insert Into dbo.MstStorageBinProperties Values " + Environment.NewLine +
                " (1147,1147, " + Convert.ToInt64(MstIdsEnum.B2BBin01) + ", " + Convert.ToInt64(MstIdsEnum.B2BLocationId) + "," + Convert.ToInt64(MstIdsEnum.RackCategoryBox01) + ", " + Convert.ToInt64(MstIdsEnum.B2BStoreId) + "), " + Environment.NewLine +
                " (1147, 1147, " + Convert.ToInt64(MstIdsEnum.B2BBin02) + ", " + Convert.ToInt64(MstIdsEnum.B2BLocationId) + "," + Convert.ToInt64(MstIdsEnum.RackCategoryBox02) + ", " + Convert.ToInt64(MstIdsEnum.B2BStoreId) + "), " + Environment.NewLine +
                " (1147, 1147, " + Convert.ToInt64(MstIdsEnum.B2BBin03) + ", " + Convert.ToInt64(MstIdsEnum.B2BLocationId) + "," + Convert.ToInt64(MstIdsEnum.RackCategoryBox03) + ", " + Convert.ToInt64(MstIdsEnum.B2BStoreId) + ") " + Environment.NewLine +
                " Insert Into dbo.MstConsiderforMRP Values (1147,1147," + Convert.ToInt64(MstIdsEnum.B2BBin01) + ",1) " + Environment.NewLine +
                " Insert Into dbo.MstBaseUnit Values " + Environment.NewLine +
                " (1119,1119," + Convert.ToInt64(MstIdsEnum.B2BUnitId1) + "," + Convert.ToInt64(MstIdsEnum.B2BUnitId2) + ",0,0,0,0,'',0) " + Environment.NewLine +
                " Insert into dbo.MstBranchPreferences (MstId,SalesAccId,PurchaseAccId,AccountId,CGSTInputAccId,SGSTInputAccId,IGSTInputAccId,CGSTOutputAccId,SGSTOutputAccId, " + Environment.NewLine +
                " IGSTOutputAccId,BillDiscAccId,RoundoffAccId,RoundoffTypeId,CashAccId,CardAccId,UPIAccId,PriceListId,TaxClassId,DiscStructureId,VoucherTypeId,ExecutiveId,UPIAccId2,SalesReturnAccId,PurchaseReturnAccId,CessInputAccId,CessOutputAccId,UPIAccId3,UPIAccId4) Values( " + Environment.NewLine +
                Convert.ToInt64(MstIdsEnum.B2BStoreId) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_Sales) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_Purchase) + "," + 0 + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_CGST_INPUT) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_SGST_INPUT) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_IGST_INPUT) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_CGST_OUTPUT) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_SGST_OUTPUT) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_IGST_OUTPUT) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_Disc) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_Round) + "," + Convert.ToInt64(MstIdsEnum.NearestWhole) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_Cash) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_Card) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_UPI1) + "," + Convert.ToInt64(MstIdsEnum.B2BPriceListId) + "," + Convert.ToInt64(MstIdsEnum.B2BDefaultTaxClassId) + "," + 0 + "," + Convert.ToInt64(MstIdsEnum.B2BDefaultVoucherTypeId) + "," + Convert.ToInt64(MstIdsEnum.B2BDefaultExecutiveId) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_UPI2) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_Sales) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_Purchase) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_Cess_INPUT) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_Cess_OUTPUT) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_UPI3) + "," + Convert.ToInt64(MstIdsEnum.B2BAccID_UPI4) + ")";


            // The null check comes first so that ToLower is never called on a null mode. The match
            // ignores letter case, so "Offline" and "OFFLINE" both take this branch. A null mode
            // or any other text falls to the else branch.
            if (WelneTor.CommonSetup.SetupSession._LMode != null && WelneTor.CommonSetup.SetupSession._LMode.ToLower().Equals("offline"))
            {
                // In offline mode only the credential row with id '2' is inserted. The user type
                // is wrapped in quotes as text, while the login executive id is written as a bare
                // number.
                var offlineData = "INSERT INTO dbo.UserCredentials Values ('2', 'FA', 'YOUR_SUPPORT_PASSWORD', '" + Convert.ToInt64(MstIdsEnum.B2BUserType) + "'," + Convert.ToInt64(MstIdsEnum.B2BDefaultLoginExecutiveId) + ")";


                // The line break puts the login insert on its own line after the preferences
                // insert, so it does not run into the closing parenthesis of that statement.
                retVal = retVal + Environment.NewLine + offlineData;
            }
            else
            {
                // Every mode other than offline gets two credential rows, id '1' and id '2'. Both
                // use the same user type and login executive id.
                var onlineData = " INSERT INTO dbo.UserCredentials Values ('1','Administrator','a' ,'" + Convert.ToInt64(MstIdsEnum.B2BUserType) + "'," + Convert.ToInt64(MstIdsEnum.B2BDefaultLoginExecutiveId) + ")" + Environment.NewLine +
                " INSERT INTO dbo.UserCredentials Values ('2', 'FA', 'YOUR_SUPPORT_PASSWORD', '" + Convert.ToInt64(MstIdsEnum.B2BUserType) + "'," + Convert.ToInt64(MstIdsEnum.B2BDefaultLoginExecutiveId) + ")";

                retVal = retVal + Environment.NewLine + onlineData;
            }

            return retVal;
        }

        /// <summary>
        /// Adds two buyer-type rows under an existing agent parent, then renames the existing
        /// B2BAgent row. The script relies on dbo.Mst already holding a row with TypeId 1181 and
        /// Name 'All Agents'.
        /// </summary>
        public string GetAgentMstAsBuyerTypeScriptForEFRIS()
        {
            //Date
            string dateStr = GetDateYYYYmmDD();
            // The date and time are read once, so both inserted rows carry identical CreatedDate
            // and CreatedTime values.
            string timeStr = GetTimeByTimeFormat();

            // The ParentId comes from a scalar subquery run by the database. If no row named 'All
            // Agents' exists, the subquery yields NULL. If more than one exists, SQL Server raises
            // an error and the insert fails.
            string mstData = " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime)   Values  " + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.B2CWithTinNo) + ", 'B2C', 1181, (Select MstId From dbo.Mst Where TypeId = 1181 And Name = 'All Agents'), '', '',0, 0, 1181, 1,'" + dateStr + "', '" + timeStr + "'),  "
                                + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.B2FB2CWithoutTinNoD07C) + ", 'B2Foreigner', 1181, (Select MstId From dbo.Mst Where TypeId = 1181 And Name = 'All Agents'), '', '',0, 0, 1181, 1,'" + dateStr + "', '" + timeStr + "')";


            // The update changes only the row whose id is B2BAgent, which is not one of the two
            // ids inserted just above.
            string updateMstScript = "Update dbo.Mst Set Name ='B2B or B2G' where MstId = " + Convert.ToInt64(MstIdsEnum.B2BAgent);

            // The inserts come before the update in the returned text, joined by a line break so
            // they form separate statements.
            return mstData + Environment.NewLine + updateMstScript;
        }

        /// <summary>
        /// Adds the Ugandan shilling as a dbo.Mst row, then adds currency detail rows for both the
        /// US dollar and the shilling. The script inserts no dbo.Mst row for the dollar id.
        /// </summary>
        public string GetUgandaCurrenciesScript()
        {
            //Date
            DateTime dt = DateTime.Now;
            // Both strings come from a single DateTime.Now reading, so the date and time cannot
            // straddle midnight. The result looks like "2024-03-05" and "14:07:09" in 24-hour
            // form. Unlike the other methods, this one formats the values itself rather than
            // calling the shared helpers.
            string dateStr = dt.ToString("yyyy-MM-dd");
            // Time
            string timeStr = string.Format("{0:HH:mm:ss}", dt);


            // The shilling row is parented to B2BCatId01 and uses TypeId 1187 as its RoleId too.
            // Its Name comes from GetEnumDescription, while its Description is the literal
            // 'Ugandan Shilling'. MstCurrency gets two rows in a single multi-row VALUES list.
            var currencyData = " Insert Into dbo.Mst(MstId, Name, TypeId,ParentId, Code, Description,Inactive,GroupId, RoleId, UserId, CreatedDate, CreatedTime) Values  (" + Convert.ToInt64(MstIdsEnum.UgShilling) + ", '" + GetEnumDescription(MstIdsEnum.UgShilling) + "', 1187, " + Convert.ToInt64(MstIdsEnum.B2BCatId01) + ", '', 'Ugandan Shilling', 0, 0, 1187, 1,'" + dateStr + "', '" + timeStr + "') " + Environment.NewLine +
                                " Insert into dbo.MstCurrency(MstId, CurrencySymbol, CurrencyCountry) values(" + Convert.ToInt64(MstIdsEnum.USDollar) + ", '$', 'United States'), " + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.UgShilling) + ", 'USh', 'Uganda')";

            return currencyData;
        }

        /// <summary>
        /// Adds the three loyalty card scheme rows to dbo.Mst, all under TypeId 9972.
        /// </summary>
        public string GetLoyaltiCardScript()
        {
            //Date
            string dateStr = GetDateYYYYmmDD();
            string timeStr = GetTimeByTimeFormat();

            // Codes '01' to '03' follow the scheme number. Names come from GetEnumDescription and
            // are placed inside single quotes, and every row shares one timestamp.
            string loyaltiCardScript = " Insert into dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) Values " + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.LoyaltiCardScheme1) + ", '" + GetEnumDescription(MstIdsEnum.LoyaltiCardScheme1) + "', 9972, '01', '', 9972, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.LoyaltiCardScheme2) + ", '" + GetEnumDescription(MstIdsEnum.LoyaltiCardScheme2) + "', 9972, '02', '', 9972, 1,'" + dateStr + "', '" + timeStr + "'), " + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.LoyaltiCardScheme3) + ", '" + GetEnumDescription(MstIdsEnum.LoyaltiCardScheme3) + "', 9972, '03', '', 9972, 1,'" + dateStr + "', '" + timeStr + "')";

            return loyaltiCardScript;
        }

        /// <summary>
        /// Adds the five round-off type rows to dbo.Mst, all under TypeId 1960.
        /// </summary>
        public string GetRoundOffTypeScript()
        {
            //Date
            string dateStr = GetDateYYYYmmDD();
            string timeStr = GetTimeByTimeFormat();

            // NearestWhole is the same id MastersPropertiesScript stores as RoundoffTypeId in
            // dbo.MstBranchPreferences. Code and Description are left as empty strings for all
            // five rows.
            string roundoffTypesMst = " Insert into dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) Values " + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.NearestWhole) + ", '" + GetEnumDescription(MstIdsEnum.NearestWhole) + "', 1960, '', '', 1960, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.NearestUp) + ", '" + GetEnumDescription(MstIdsEnum.NearestUp) + "', 1960, '', '', 1960, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.NearestDown) + ", '" + GetEnumDescription(MstIdsEnum.NearestDown) + "', 1960, '', '', 1960, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.RoundUpWhole) + ", '" + GetEnumDescription(MstIdsEnum.RoundUpWhole) + "', 1960, '', '', 1960, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.RoundDownWhole) + ", '" + GetEnumDescription(MstIdsEnum.RoundDownWhole) + "', 1960, '', '', 1960, 1,'" + dateStr + "', '" + timeStr + "')";


            return roundoffTypesMst;
        }//GetRoundOffTypeScript

        /// <summary>
        /// Adds seven payment instrument rows to dbo.Mst under TypeId 1961, with empty Code and
        /// Description and a shared timestamp.
        /// </summary>
        public string GetInstrumentTypeScript()
        {
            //Date
            string dateStr = GetDateYYYYmmDD();
            string timeStr = GetTimeByTimeFormat();

            string instrumentTypesMst = " Insert into dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) Values " + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.CreditCard) + ", '" + GetEnumDescription(MstIdsEnum.CreditCard) + "', 1961, '', '', 1961, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.DebitCard) + ", '" + GetEnumDescription(MstIdsEnum.DebitCard) + "', 1961, '', '', 1961, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.Cash) + ", '" + GetEnumDescription(MstIdsEnum.Cash) + "', 1961, '', '', 1961, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.Cheque) + ", '" + GetEnumDescription(MstIdsEnum.Cheque) + "', 1961, '', '', 1961, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.DD) + ", '" + GetEnumDescription(MstIdsEnum.DD) + "', 1961, '', '', 1961, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.ECS) + ", '" + GetEnumDescription(MstIdsEnum.ECS) + "', 1961, '', '', 1961, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.NEFT) + ", '" + GetEnumDescription(MstIdsEnum.NEFT) + "', 1961, '', '', 1961, 1,'" + dateStr + "', '" + timeStr + "')";


            return instrumentTypesMst;
        }

        /// <summary>
        /// Adds sixteen barcode type rows to dbo.Mst under TypeId 1962. This is the only Mst script
        /// here that sets the Inactive column explicitly.
        /// </summary>
        public string GetBarcodeTypeScript()
        {
            //Date
            string dateStr = GetDateYYYYmmDD();
            string timeStr = GetTimeByTimeFormat();

            // The Inactive value differs per row. Seven rows get 0: ITF, Code128b, UPCE, EAN_8 and
            // the three combined types ending in EAN13_EAN8 that include ITF. The other nine get
            // 1. The remaining Mst scripts omit Inactive, so their value comes from the table
            // definition.
            string barCodeTypesMst = " Insert into dbo.Mst(MstId, Name, TypeId, Code, Description,Inactive, RoleId, UserId, CreatedDate, CreatedTime) Values " + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_ITF) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_ITF) + "', 1962, '', '',0, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_Code128b) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_Code128b) + "', 1962, '', '',0, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_UPCA) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_UPCA) + "', 1962, '', '',1, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_UPCE) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_UPCE) + "', 1962, '', '',0, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_CODE39) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_CODE39) + "', 1962, '', '',1, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_EAN_8) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_EAN_8) + "', 1962, '', '',0, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_EAN_13) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_EAN_13) + "', 1962, '', '',1, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_MSI_Pair) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_MSI_Pair) + "', 1962, '', '',1, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_Standard2of5) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_Standard2of5) + "', 1962, '', '',1, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_Interleaved2of5) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_Interleaved2of5) + "', 1962, '', '',1, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_UPCA_UPCE)+ ", '" + GetEnumDescription(MstIdsEnum.BarCode_UPCA_UPCE) + "', 1962, '', '',1, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_EAN13_EAN8) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_EAN13_EAN8) + "', 1962, '', '',1, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_ITF_UPCA_UPCE)+ ", '" + GetEnumDescription(MstIdsEnum.BarCode_ITF_UPCA_UPCE) + "', 1962, '', '',1, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_ITF_UPCA_EAN13_EAN8) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_ITF_UPCA_EAN13_EAN8) + "', 1962, '', '',0, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_ITF_UPCE_EAN13_EAN8) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_ITF_UPCE_EAN13_EAN8) + "', 1962, '', '',0, 1962, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                " (" + Convert.ToInt64(MstIdsEnum.BarCode_ITF_UPCA_UPCE_EAN13_EAN8) + ", '" + GetEnumDescription(MstIdsEnum.BarCode_ITF_UPCA_UPCE_EAN13_EAN8) + "', 1962, '', '',0, 1962, 1,'" + dateStr + "', '" + timeStr + "')";


            return barCodeTypesMst;
        }


        /// <summary>
        /// Adds two cheque status rows under TypeId 1963, coded '01' for OnHand and '02' for
        /// UnderClearance.
        /// </summary>
        public string GetChequeStatusTypeScript()
        {
            //Date
            string dateStr = GetDateYYYYmmDD();
            string timeStr = GetTimeByTimeFormat();

            string chequeStatus = " Insert into dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) Values " + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.OnHand) + ", '" + GetEnumDescription(MstIdsEnum.OnHand) + "', 1963, '01', '', 1963, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.UnderClearance) + ", '" + GetEnumDescription(MstIdsEnum.UnderClearance) + "', 1963, '02', '', 1963, 1,'" + dateStr + "', '" + timeStr + "')";

            return chequeStatus;
        }


        /// <summary>
        /// Adds three GST registration type rows under TypeId 1967, with empty Code and
        /// Description.
        /// </summary>
        public string GetGSTRegTypeScript()
        {
            //Date
            string dateStr = GetDateYYYYmmDD();
            string timeStr = GetTimeByTimeFormat();

            string gstRegTypes = " Insert into dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) Values " + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.Unregistered) + ", '" + GetEnumDescription(MstIdsEnum.Unregistered) + "', 1967, '', '', 1967, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.Regular) + ", '" + GetEnumDescription(MstIdsEnum.Regular) + "', 1967, '', '', 1967, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.Composition) + ", '" + GetEnumDescription(MstIdsEnum.Composition) + "', 1967, '', '', 1967, 1,'" + dateStr + "', '" + timeStr + "')";
            return gstRegTypes;
        }


        /// <summary>
        /// Adds four transport mode rows under TypeId 1965. Code counts from '1' for Road to '4'
        /// for Ship, in the order listed.
        /// </summary>
        public string GetTransportModeTypeScript()
        {
            //Date
            string dateStr = GetDateYYYYmmDD();
            string timeStr = GetTimeByTimeFormat();

            string transportModes = " Insert into dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) Values " + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.Road) + ", '" + GetEnumDescription(MstIdsEnum.Road) + "', 1965, '1', '', 1965, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.Rail) + ", '" + GetEnumDescription(MstIdsEnum.Rail) + "', 1965, '2', '', 1965, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.Air) + ", '" + GetEnumDescription(MstIdsEnum.Air) + "', 1965, '3', '', 1965, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.Ship) + ", '" + GetEnumDescription(MstIdsEnum.Ship) + "', 1965, '4', '', 1965, 1,'" + dateStr + "', '" + timeStr + "')";
            return transportModes;
        }


        /// <summary>
        /// Adds two way-bill vehicle type rows under TypeId 1966.
        /// </summary>
        public string GetWayBillVehicleTypeScript()
        {
            //Date
            string dateStr = GetDateYYYYmmDD();
            string timeStr = GetTimeByTimeFormat();

            // This is the only script here that fills Description, with a single letter per row:
            // 'O' for OwnedStockTransit (code '1') and 'R' for ThirdPartyTransit (code '2').
            string transportModes = " Insert into dbo.Mst(MstId, Name, TypeId, Code, Description, RoleId, UserId, CreatedDate, CreatedTime) Values " + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.OwnedStockTransit) + ", '" + GetEnumDescription(MstIdsEnum.OwnedStockTransit) + "', 1966, '1', 'O', 1966, 1, '" + dateStr + "', '" + timeStr + "')," + Environment.NewLine +
                                 " (" + Convert.ToInt64(MstIdsEnum.ThirdPartyTransit) + ", '" + GetEnumDescription(MstIdsEnum.ThirdPartyTransit) + "', 1966, '2', 'R', 1966, 1,'" + dateStr + "', '" + timeStr + "')";
            return transportModes;
        }
    }
}
