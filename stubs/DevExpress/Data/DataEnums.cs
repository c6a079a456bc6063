// Stand-in for DevExpress (no maker source): summary and unbound-column kinds, custom summary arguments.
using System;

namespace DevExpress.Data
{
    public enum SummaryItemType { None, Sum, Min, Max, Count, Average, Custom }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum CustomSummaryProcess { Start, Calculate, Finalize }

    public class CustomSummaryEventArgs : EventArgs
    {
        public CustomSummaryEventArgs(object item, CustomSummaryProcess process, object fieldValue, int rowHandle, object row)
        { Item = item; SummaryProcess = process; FieldValue = fieldValue; RowHandle = rowHandle; Row = row; }
        public object Item { get; }
        public CustomSummaryProcess SummaryProcess { get; }
        public object FieldValue { get; }
        public int RowHandle { get; }
        public object Row { get; }
        public object TotalValue { get; set; }
        public bool TotalValueReady { get; set; }
        /// <summary>
        /// Defaults to true whatever Item is; DevExpress derives it from whether a total or group
        /// summary is computed.
        /// </summary>
        public bool IsTotalSummary { get; set; } = true;
    }

    public delegate void CustomSummaryEventHandler(object sender, CustomSummaryEventArgs e);
}
