/*
 * For a return being edited, works out for each linked source line how much quantity may still be
 * returned. The result is written as ExQty onto the matching body line.
 */
using System;
using System.Linq;
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.TransData;

namespace BelveRel.ERPTransactions
{
    class ERPSRAInvoicesDetailsHelper
    {
        private LandevelDesignerHelper _fdh;
        private FIDevExpHelper _dexph;
        public void FillBalQtyForReturnedInvoices(FTransFeaturesData configData)
        {
            // Only edits of a saved transaction are handled; a new transaction has no setoffs yet.
            if (configData._editTransDetails._EditTransId > 0)
            {
                var transid = configData._editTransDetails._EditTransId;
                // ExQty is the raised quantity, minus the setoff by all transactions, plus this
                // transaction's own setoff, because this transaction's share is still editable.
                // Example: raised 10 with total setoff 6, of which this return holds 4, gives 10 −
                // 6 + 4 = 8.
                string query = @"select LinkedRNo,LinkedTransId,PendingSetoffValue as Qty,
(Select p.Qty from dbo.FProducts p
 where  p.TransId = a.LinkedTransId and p.RNo = a.LinkedRNo) as RaisedQty,
(Select SUM(p.PendingSetoffValue) from dbo.FLinkedDataSetoff p
 where  p.LinkedTransId = a.LinkedTransId and p.LinkedRNo = a.LinkedRNo)
 as SetoffValue 
 into #temp
From dbo.FLinkedDataSetoff a
Where TransId =" + transid + @"
select *, RaisedQty - SetoffValue + Qty as ExQty from dbo.#temp 
drop table #temp";
                var dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    var bfd = _fdh.GetBFD(FTabs.B1.ToString(), configData);
                    var bodyData = _dexph.GetBodyDataSource(bfd).ToList();
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Lines are matched on LinkedTransId and LinkedRNo compared as text, and
                        // only the first match is taken. Setoff rows with no matching line are
                        // ignored.
                        var item = bodyData.Where(x => x.GetCMDTValue(ERPTransCols.LinkedTransId.ToString()).Id.ToString().Equals(dt.Rows[i]["LinkedTransId"].ToString()) &&
                                                       x.GetIntTValue(ERPTransCols.LinkedRNo.ToString()).ToString().Equals(dt.Rows[i]["LinkedRNo"].ToString()))
                            .FirstOrDefault();
                        if (item != null)
                        {
                            item.AssignKeyValue(ERPGetEnums.ExQty.ToString(), dt.Rows[i]["ExQty"].ToString());
                        }
                    }
                }
            }
        }
    }
}
