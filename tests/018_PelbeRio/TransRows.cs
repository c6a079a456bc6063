using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Runtime.Serialization;
using global::CalveRel.Constants;
using global::FI_TransDesigner.Helpers;
using global::FI_TransDesigner.TransData;

namespace Tests.PelbeRio
{
    /// <summary>
    /// A header or grid row as the transaction designer holds it: each column with its data type
    /// and value (the designer adds a row's columns the same way, AddMemberToDict).
    /// </summary>
    internal static class TransRows
    {
        /// <summary>
        /// The head of the ledger builder's insert, which its value rows follow.
        /// </summary>
        internal const string LedgerInsert = "Insert into dbo.FLedger(TransId,RNo,AccountId,ContraAccountId,PryContraAccId,Debit,Credit,TabId,LIdentity) Values";

        internal static FTransDynamicData Row(params (string column, string dataType, object value)[] columns)
        {
            var row = new FTransDynamicData(new Dictionary<string, FTransValuesData>());
            foreach (var (column, dataType, value) in columns)
            {
                row.AddMemberToDict(column, dataType, value);
            }
            return row;
        }

        internal static (string, string, object) Amount(object column, decimal value) => (column.ToString(), "Amount", value);

        internal static (string, string, object) Master(object column, long id) => (column.ToString(), "Combo", new CommonMstData { Id = id });

        internal static (string, string, object) Flag(object column, bool value) => (column.ToString(), "CheckBox", value);

        /// <summary>
        /// The pending builder's insert for one rule and row, with the rule's value read from the
        /// row (PreparePendingQuery, which the save's PendingQueryPreparation calls for each rule
        /// and row that passes its checks).
        /// </summary>
        internal static string Pending(TransPendingsData rule, FTransDynamicData row, FTransDynamicData header, long transId, long pendingId)
        {
            MethodInfo prepare = typeof(LandevelQueryHelper).GetMethod("PreparePendingQuery", BindingFlags.NonPublic | BindingFlags.Instance);
            return (string)prepare.Invoke(new LandevelQueryHelper(), new object[] { transId, pendingId, rule, 1, row.GetDecimalTValue(rule.PendingValue), row, header, 0 });
        }

        /// <summary>
        /// The save's pending inserts for the screen's header and rows by the design's rules, one a
        /// line, as FTransViewModel has them built (PendingQueryPreparation, menu item 0), with
        /// lastPendingId the last pending id the database gives.
        /// </summary>
        internal static string[] Pendings(FTransFeaturesData screen, List<ScreenLevelFunctionalityData> rules, long transId, long lastPendingId)
        {
            VSDisplayHelper.MaxPendingId = lastPendingId;
            string inserts = new LandevelQueryHelper().PendingQueryPreparation(transId, 0, out _, screen, rules, out _);
            return inserts.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// A grid at the address with its columns and rows (Mono can't build the designer's WPF
        /// grid, so its rows are held in an uninitialised one).
        /// </summary>
        internal static BFD Grid(string address, List<TransColumnPropertiesData> columns, params FTransDynamicData[] rows)
        {
            var grid = (FTransEntryDataGrid)FormatterServices.GetUninitializedObject(typeof(FTransEntryDataGrid));
            grid._bodyDataSource = new ObservableCollection<FTransDynamicData>(rows);
            return default(BFD) with { address = address, bodyColsList = columns, dgBody = grid };
        }
    }
}

namespace FI_TransDesigner.Helpers
{
    /// <summary>
    /// The last pending id as LandevelQueryHelper's source compiled into the tests reads it:
    /// MaxPendingId, whatever the branch; LandevelTransProcess's source shows no voucher number.
    /// </summary>
    internal struct VSDisplayHelper
    {
        public static long MaxPendingId;

        public VSDisplayHelper(FI_SessionLib.Constants.LandevelMenuItemData fmData)
        {
        }

        public void AddVSMembersToDict(string voucherSeries, int voucherNo, FTransDynamicData headerData, int colorNo)
        {
        }

        public long GetMaxPendingId(long branchId)
        {
            return MaxPendingId;
        }
    }
}
