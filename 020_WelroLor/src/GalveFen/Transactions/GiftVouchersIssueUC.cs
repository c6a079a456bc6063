/*
 * Issues a batch of gift voucher codes for the gift voucher chosen in the header. On save it
 * validates the screen and generates Qty random eight-character codes into GVRandomNumberList. It
 * tops the list up until it holds Qty distinct codes, then asks the database for codes that
 * already exist and replaces any it reports. The common transaction query and three insert scripts
 * built from that list (GV_TransHeaderData, GiftVoucherNo and FI_Trans_GV_CurrentGiftVouchers)
 * then run as a single script, so code generation must happen before SavingTransaction. Delete
 * removes the current-voucher rows for the transaction's codes and then its header rows.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using TellaDex.Helpers;
using CalveRel.Constants;
using FI_SessionLib.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace GalveFen.Transactions
{

    public class GiftVouchersIssueUC : FinanceMasterTransaction
    {
        #region Declarations

        /// <summary>
        /// Starts empty and is not filled in this class, so the common query is built from an empty
        /// list; cancel and delete use _configData.screenFunctionalityList instead.
        /// </summary>
        private List<ScreenLevelFunctionalityData> screenFunctionalityList;

        /// <summary>
        /// Codes generated for the current save. The list is replaced on each SaveProcess and read
        /// by the three insert-script builders.
        /// </summary>
        public List<string> GVRandomNumberList;
        private PrepareQueryHelper _pqh;

        #endregion

        public GiftVouchersIssueUC(FusilMenuItemData fmData) : base(fmData)
        {
            FMData = fmData;
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            System.Windows.Input.KeyboardNavigation.SetTabNavigation(_configData.tabControl, System.Windows.Input.KeyboardNavigationMode.None);
            GVRandomNumberList = new List<string>();
            _pqh = new PrepareQueryHelper();
        }

        public override int LostKeyboardFocus(object sender, TransColumnPropertiesData columnData, FTransDynamicData rowData)
        {
            if (columnData != null)
            {
                // Only the header GiftVoucher column (address starting with H) triggers the expiry
                // update; body columns and other header columns are ignored. Always returns 1.
                if (columnData.Address.StartsWith("H") && columnData.ColumnName == FGVColumns.GiftVoucher.ToString())
                {
                    SetValidityForGiftVoucher();
                }
            }
            return 1;
        }

        /// <summary>
        /// Reads the voucher's Validation value from GV_MstProperties using the selected voucher's
        /// Id and stores it in the header. When the value is above zero, that many days are added
        /// to the ExpiryDate the header currently holds; for example, Validation 30 moves the
        /// expiry 30 days later. An empty result leaves both Validation and ExpiryDate unchanged.
        /// </summary>
        public void SetValidityForGiftVoucher()
        {
            string query =
                " select Validation from dbo.GV_MstProperties where MstId ="
                + _configData._headerData.GetCMDTValue(FGVColumns.GiftVoucher.ToString()).Id.ToString();
            string result = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(result))
            {
                _configData._headerData.AssignKeyValue(FGVColumns.Validation.ToString(), result);
                if (_configData._headerData.GetIntTValue(FGVColumns.Validation.ToString()) > 0)
                {
                    DateTime expiryDate = _configData._headerData.GetDateTimeTValue(FGVColumns.ExpiryDate.ToString());
                    expiryDate = expiryDate.AddDays(_configData._headerData.GetIntTValue(FGVColumns.Validation.ToString()));
                    _configData._headerData.AssignKeyValue(FGVColumns.ExpiryDate.ToString(), expiryDate);
                }
            }
        }

        /// <summary>
        /// Builds one insert row per generated code, numbered by RNo from 1; for example, Qty 3
        /// yields rows with RNo 1, 2 and 3. All rows share the transaction id, issue date, voucher
        /// id, value, expiry date and SBalance from the header, and each is issued with InputQty 1
        /// and OutputQty 0.
        /// </summary>
        public string GetGV_TransHeaderDataScript()
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            int RNo = 0;
            foreach (string RandomNumber in GVRandomNumberList)
            {
                RNo++;
                Dictionary<string, object> d = new Dictionary<string, object>();
                d.Add(CalroVio.Enums.FTransClmns.TransId.ToString(), _viewModel._transId);
                d.Add(CalroVio.Enums.FTransClmns.RNo.ToString(), RNo);
                // Dates are taken in yyyyMMdd form and, like the codes, passed through
                // GetStringValueForPostingNew before insertion.
                d.Add(FTransClmns.IssuedDate.ToString(), _pqh.GetStringValueForPostingNew(_configData._headerData.GetDateyyyyMMddTValue(FCols.TDate.ToString())));
                d.Add(FGVColumns.GiftVoucherId.ToString(), _configData._headerData.GetCMDTValue(FGVColumns.GiftVoucher.ToString()).Id);
                d.Add(FGVColumns.GiftVoucherNo.ToString(), _pqh.GetStringValueForPostingNew(RandomNumber));
                d.Add(FTransClmns.InputQty.ToString(), 1);
                d.Add(FTransClmns.OutputQty.ToString(), 0);
                d.Add(FGVColumns.Value.ToString(), _configData._headerData.GetIntTValue(FGVColumns.Value.ToString()));
                d.Add(FGVColumns.ExpiryDate.ToString(), _pqh.GetStringValueForPostingNew(_configData._headerData.GetDateyyyyMMddTValue(FGVColumns.ExpiryDate.ToString())));
                d.Add(FCols.SBalance.ToString(), _configData._headerData.GetIntTValue(FCols.SBalance.ToString()));
                list.Add(d);
            }
            return _pqh.PrepareInsertQueryForCollection(GVTableName.GV_TransHeaderData.ToString(), list);
        }

        /// <summary>
        /// Single-column rows of the generated codes, for the GiftVoucherNo table.
        /// </summary>
        public string GetGiftVoucherNoScript()
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            foreach (string RandomNumber in GVRandomNumberList)
            {
                Dictionary<string, object> d = new Dictionary<string, object>();
                d.Add(FGVColumns.GiftVoucherNo.ToString(), _pqh.GetStringValueForPostingNew(RandomNumber));
                list.Add(d);
            }
            return _pqh.PrepareInsertQueryForCollection(GVTableName.GiftVoucherNo.ToString(), list);
        }

        /// <summary>
        /// Same rows as GetGiftVoucherNoScript but for FI_Trans_GV_CurrentGiftVouchers, the table
        /// PrepareDeleteQueryForGV clears for this transaction's codes.
        /// </summary>
        public string GetUniqueGiftVoucherNoScript()
        {
            List<Dictionary<string, object>> list = new List<Dictionary<string, object>>();
            foreach (string RandomNumber in GVRandomNumberList)
            {
                Dictionary<string, object> d = new Dictionary<string, object>();
                d.Add(FGVColumns.GiftVoucherNo.ToString(), _pqh.GetStringValueForPostingNew(RandomNumber));
                list.Add(d);
            }
            return _pqh.PrepareInsertQueryForCollection(GVTableName.FI_Trans_GV_CurrentGiftVouchers.ToString(), list);
        }


        /// <summary>
        /// voucherMethod is not used, and 1 is returned whether or not the save succeeded.
        /// </summary>
        public override int SaveTransaction(int voucherMethod)
        {
            if (SaveProcess())
            {
                TransClearProcess();
            }
            return 1;
        }

        public override string SavingTransaction(int voucherMethod)
        {
            string query = _viewModel.GetFTransCommonQuery(_configData, FMData, screenFunctionalityList);

            // All four parts are appended into one script and sent in a single ExecuteQueryFromDB
            // call. The returned string is passed back, and SaveProcess treats an empty one as
            // success.
            if (_fdh.CheckTransId(_viewModel._transId))
            {
                StringBuilder scriptBuilder = new StringBuilder();
                scriptBuilder.AppendLine(query);
                scriptBuilder.AppendLine(GetGV_TransHeaderDataScript());
                scriptBuilder.AppendLine(GetGiftVoucherNoScript());
                scriptBuilder.AppendLine(GetUniqueGiftVoucherNoScript());
                return new GetDataBaseResultHelper().ExecuteQueryFromDB(scriptBuilder.ToString());
            }
            return "Transaction id check failed.";
        }

        /// <summary>
        /// Codes are generated only after validation passes and before SavingTransaction reads
        /// GVRandomNumberList. A failed validation leaves the list from the previous attempt in
        /// place.
        /// </summary>
        public bool SaveProcess()
        {
            if (ValidTransaction())
            {
                GetRandomNumber();
                if (string.IsNullOrEmpty(SavingTransaction(0)))
                {
                    _viewModel.GetMsgAfterSave(_configData, FMData);
                    return true;
                }
                _msgh.MessageBox(MessageType.Warning, "Please check the entered values.");
            }
            return false;
        }

        /// <summary>
        /// Returns noOfRandomSeries eight-character codes with a 200 ms pause after each. A count
        /// of zero or less returns an empty list, and duplicates are not removed here.
        /// </summary>
        public List<string> GetRandomSeries(int noOfRandomSeries)
        {
            List<string> series = new List<string>();
            for (int i = 0; i < noOfRandomSeries; i++)
            {
                series.Add(MakeRandomSeries(8));
                Thread.Sleep(200);
            }
            return series;
        }

        /// <summary>
        /// Picks each character from 62 letters and digits by rejection sampling: limit = 62 * (256
        /// / 62) = 62 * 4 = 248. Bytes 248 to 255 are drawn again, and the remaining bytes 0 to 247
        /// map through % 62 so that each character is hit exactly four times, giving an even
        /// spread.
        /// </summary>
        static string MakeRandomSeries(int digits)
        {
            string valid = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
            char[] series = new char[digits];
            using (RandomNumberGenerator rnd = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[1];
                int limit = valid.Length * (256 / valid.Length);
                for (int i = 0; i < digits; i++)
                {
                    do
                    {
                        rnd.GetBytes(buffer);
                    }
                    while (buffer[0] >= limit);
                    int p = buffer[0] % valid.Length;
                    series[i] = valid[p];
                }
            }
            return new string(series);
        }

        /// <summary>
        /// Generates Qty codes, drops duplicates, tops the list up if any were lost, then checks
        /// the result against the database.
        /// </summary>
        private void GetRandomNumber()
        {
            GVRandomNumberList = GetRandomSeries(_configData._headerData.GetIntTValue(FGVColumns.Qty.ToString()));
            GVRandomNumberList = GVRandomNumberList.Distinct().ToList<string>();
            if (GVRandomNumberList.Count != _configData._headerData.GetIntTValue(FGVColumns.Qty.ToString()))
            {
                ValidateRandomNumberListCount();
            }
            IsValidRandomNo();
        }

        /// <summary>
        /// Sends the non-empty codes to DBM_GetGV as Giftvoucher elements under a Data root, then
        /// reads GiftVoucherNo attributes from the result's child elements. Reported codes are
        /// removed, the list is topped back up to Qty, and the check repeats recursively on the new
        /// list.
        /// </summary>
        private void IsValidRandomNo()
        {
            XElement spXml = new XElement("Data");
            foreach (string GVNo in GVRandomNumberList)
            {
                if (!string.IsNullOrEmpty(GVNo))
                {
                    XElement Header = new XElement("Giftvoucher", new XAttribute(FGVColumns.GiftVoucherNo.ToString(), GVNo));
                    spXml.Add(Header);
                }
            }
            string result = new DataConnHelper().GetResultFromDataBase(OldSPNames.DBM_GetGV.ToString(), spXml, OldTransTypes.GV_GiftVoucher.ToString());

            if (!string.IsNullOrEmpty(result))
            {
                List<String> table = new List<String>();
                XElement root = XElement.Parse(result);
                foreach (var x in root.Elements())
                {
                    if (x.Attribute(FGVColumns.GiftVoucherNo.ToString()) != null)
                    {
                        table.Add(x.Attribute(FGVColumns.GiftVoucherNo.ToString()).Value);
                    }
                }
                if (table.Count > 1)
                {
                    foreach (var item in table)
                    {
                        GVRandomNumberList.Remove(item);
                    }
                    if (GVRandomNumberList.Count != _configData._headerData.GetIntTValue(FGVColumns.Qty.ToString()))
                    {
                        ValidateRandomNumberListCount();
                    }
                    IsValidRandomNo();
                }
            }
        }

        /// <summary>
        /// Only the codes still missing from Qty are appended each time; the recursion continues
        /// while duplicates keep the count below Qty.
        /// </summary>
        private void ValidateRandomNumberListCount()
        {
            // Asks only for the shortfall: with Qty 10 and 8 distinct codes, 2 more are generated.
            // Duplicates among the new codes or with existing ones are then dropped, and the call
            // repeats if the count is still short.
            List<string> RamdomNumber = GetRandomSeries(_configData._headerData.GetIntTValue(FGVColumns.Qty.ToString()) - GVRandomNumberList.Count);
            RamdomNumber = RamdomNumber.Distinct().ToList<string>();
            GVRandomNumberList.AddRange(RamdomNumber);
            GVRandomNumberList = GVRandomNumberList.Distinct().ToList<string>();
            if (GVRandomNumberList.Count != _configData._headerData.GetIntTValue(FGVColumns.Qty.ToString()))
            {
                ValidateRandomNumberListCount();
            }
        }

        /// <summary>
        /// Empty override, so the base edit behaviour does not run for this screen.
        /// </summary>
        public override void EditTransaction(bool showWindow)
        {
        }

        /// <summary>
        /// Uses the configuration's functionality list rather than the empty field.
        /// </summary>
        public override int CancelTransaction(bool showWindow)
        {
            CancelTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        public override int DeleteTransaction(bool showWindow)
        {
            DeleteTransactionProcess(_configData.screenFunctionalityList, showWindow);
            return 0;
        }

        /// <summary>
        /// The delete window returns the chosen transaction id through _viewModel._transId; 0 or
        /// less means nothing was chosen, and 0 is returned. Otherwise the gift voucher delete
        /// script is passed to DeleteMechanism together with the transaction date.
        /// </summary>
        public override int DeleteTransactionProcess(List<ScreenLevelFunctionalityData> screenFunctionalityList, bool showWindow)
        {
            FTransDeleteHelper ftp = new FTransDeleteHelper();
            V2DeleteTransWindow v2deleteTran = ftp
                .DeleteTransactionProcess(_configData._headerData.GetStringTValue(FCols.TDate.ToString()).ToString(), FMData, out _viewModel._transId, showWindow);
            if (_viewModel._transId > 0)
            {
                string query = PrepareDeleteQueryForGV(_viewModel._transId);
                return ftp.DeleteMechanism(this, null, _configData, _viewModel._transId, FMData, _configData._headerData.GetStringTValue(FCols.TDate.ToString()).ToString()
                    , screenFunctionalityList, query, v2deleteTran, showWindow);
               
            }
            return 0;
        }

        /// <summary>
        /// Current-voucher rows are deleted first because their subquery selects codes from
        /// GV_TransHeaderData; deleting the header rows first would leave nothing to match. The
        /// whole block runs only when the transaction has header rows.
        /// </summary>
        public string PrepareDeleteQueryForGV(long transId)
        {
            return " if exists(select TransId From dbo.GV_TransHeaderData where TransId = " + transId.ToString() + ")"
                    + "\r\nBegin"
                + "\r\ndelete from dbo.FI_Trans_GV_CurrentGiftVouchers where GiftVoucherNo in (select GiftVoucherNo From dbo.GV_TransHeaderData where TransId = " + transId.ToString() + ")"
                + "\r\nDelete From dbo.GV_TransHeaderData where transId = " + transId.ToString()
                    + "\r\nend";
        }
    }
}
