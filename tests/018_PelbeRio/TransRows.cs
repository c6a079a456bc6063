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
        /// row (PreparePendingQuery: the save's PendingQueryPreparation first asks the database for
        /// the next pending id, which Mono can't reach).
        /// </summary>
        internal static string Pending(TransPendingsData rule, FTransDynamicData row, FTransDynamicData header, long transId, long pendingId)
        {
            MethodInfo prepare = typeof(LandevelQueryHelper).GetMethod("PreparePendingQuery", BindingFlags.NonPublic | BindingFlags.Instance);
            return (string)prepare.Invoke(new LandevelQueryHelper(), new object[] { transId, pendingId, rule, 1, row.GetDecimalTValue(rule.PendingValue), row, header, 0 });
        }

        /// <summary>
        /// The group's pending rule at the index as the save's PendingQueryPreparation takes it: from
        /// a group whose address starts with "H", the insert when the header passes the rule's key
        /// check and condition and its value is not 0 (under the edited voucher's pending id when
        /// the rule holds one, else pendingId), else null.
        /// </summary>
        internal static string HeaderPending(ScreenLevelFunctionalityData group, int index, FTransDynamicData header, long transId, long pendingId)
        {
            TransPendingsData rule = group._screenLevelPendingsList[index];
            var builder = new LandevelQueryHelper();
            decimal value = header.GetDecimalTValue(rule.PendingValue);
            decimal tested = string.IsNullOrEmpty(rule.ConditionName) ? value : header.GetDecimalTValue(rule.ConditionName);
            if (!group.address.StartsWith("H") || !builder.KeyCondition(rule.Key, header) || !builder.CheckCondition(rule.Condition, rule.ConditionValue, tested) || value == 0)
            {
                return null;
            }
            long editPendingId = rule._EditPendingData.EditPendingId;
            return Pending(rule, header, header, transId, editPendingId > 0 ? editPendingId : pendingId);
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
