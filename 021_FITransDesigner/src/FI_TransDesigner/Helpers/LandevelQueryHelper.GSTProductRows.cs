/*
 * Builds the rows of the GST products table from transaction data, as column-name-to-value
 * dictionaries with matching keys, so body rows and charges rows share one table. Body rows are
 * marked IsCDTab 0 and charges-tab rows IsCDTab 1. PrepareInsertQueryForChargesTab returns SQL
 * script text: a delete of this transaction's IsCDTab 1 rows, then one insert built from every
 * charges row with a positive Amount2. BodyRowWisePrepareQuery only maps a single row and leaves
 * any statement building to its caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using FI_DataLib;
using CalroVio.Enums;
using TellaDex.Helpers;
using WelneTor;
using FI_TransDesigner.TransData;
using System.Text;

namespace FI_TransDesigner.Helpers
{
    public partial struct LandevelQueryHelper
    {
        #region BodyRowWisePrepareQuery
        /// <summary>
        /// Returns an empty dictionary, not null, when the resolved amount is zero or negative, so
        /// that row contributes no columns.
        /// </summary>
        Dictionary<string, object> BodyRowWisePrepareQuery(long transId, int rno, FTransDynamicData rowData)
        {
            Dictionary<string, object> query = new Dictionary<string, object>();

            // The product id is the first nonzero Id among LineItemId, ContraAccountId,
            // VehicleModelId and LProductId, in that order. For example, LineItemId 0 and
            // ContraAccountId 57 give 57, and the last two are never read. If all four are zero, 0
            // is kept and the row is still mapped when the amount is positive.
            long productId = rowData.GetCMDTValue(FCols.LineItemId.ToString()).Id;

            if(productId == 0)
            {
                productId = rowData.GetCMDTValue(FCols.ContraAccountId.ToString()).Id;
            }

            if (productId == 0)
            {
                productId = rowData.GetCMDTValue(FCols.VehicleModelId.ToString()).Id;
            }

            if (productId == 0)
            {
                productId = rowData.GetCMDTValue(FCols.LProductId.ToString()).Id;
            }

            // The amount falls back through Amount, LAmount and "Gross" only while it is exactly
            // zero. A negative value stops the fallback and then fails the positive check below.
            decimal amount = rowData.GetDecimalTValue(FCols.Amount.ToString());

            if(amount == decimal.Zero)
            {
                amount = rowData.GetDecimalTValue(FCols.Amount.ToString());
            }

            if (amount == decimal.Zero)
            {
                amount = rowData.GetDecimalTValue(FCols.LAmount.ToString());
            }

            if (amount == decimal.Zero)
            {
                amount = rowData.GetDecimalTValue("Gross");
            }
            
            // QtyInBU replaces Qty whenever its key is present in the row, even when its value is
            // zero.
            decimal qty = rowData.GetDecimalTValue(FCols.Qty.ToString());

            if (rowData._MyDict.ContainsKey(FCols.QtyInBU.ToString()))
            {
                qty = rowData.GetIntTValue(FCols.QtyInBU.ToString());
            }

            // Cess values stay zero when the row has no such key.
            decimal cessRate = new decimal();
            decimal cessPerthousand = new decimal();

            if (rowData._MyDict.ContainsKey(FCols.CessRate.ToString()))
            {
                cessRate = rowData.GetDecimalTValue(FCols.CessRate.ToString());
            }

            if (rowData._MyDict.ContainsKey(FCols.CessPerThousand.ToString()))
            {
                cessPerthousand = rowData.GetDecimalTValue(FCols.CessPerThousand.ToString());
            }

            decimal av = rowData.GetDecimalTValue(FCols.AV.ToString());
            decimal cgst = rowData.GetDecimalTValue(FCols.CGSTRate.ToString());
            decimal sgst = rowData.GetDecimalTValue(FCols.SGSTRate.ToString());
            decimal igst = rowData.GetDecimalTValue(FCols.IGSTRate.ToString());

            // Overrides apply on key presence, not on value. The L-prefixed keys are checked last,
            // so they win over the P-prefixed keys, which win over the base columns. Example: AV
            // 100, PAV 90 and LAV 80 give an av of 80.
            if (rowData._MyDict.ContainsKey("PAV"))
            {
                av = rowData.GetDecimalTValue("PAV");
            }

            if (rowData._MyDict.ContainsKey("PCGSTRate"))
            {
                cgst = rowData.GetDecimalTValue("PCGSTRate");
            }

            if (rowData._MyDict.ContainsKey("PSGSTRate"))
            {
                sgst = rowData.GetDecimalTValue("PSGSTRate");
            }

            if (rowData._MyDict.ContainsKey("PIGSTRate"))
            {
                igst = rowData.GetDecimalTValue("PIGSTRate");
            }

            if (rowData._MyDict.ContainsKey("LAV"))
            {
                av = rowData.GetDecimalTValue("LAV");
            }

            if (rowData._MyDict.ContainsKey("LCGSTRate"))
            {
                cgst = rowData.GetDecimalTValue("LCGSTRate");
            }

            if (rowData._MyDict.ContainsKey("LSGSTRate"))
            {
                sgst = rowData.GetDecimalTValue("LSGSTRate");
            }

            if (rowData._MyDict.ContainsKey("LIGSTRate"))
            {
                igst = rowData.GetDecimalTValue("LIGSTRate");
            }
            
            // IsCDTab 0 lets the charges-tab delete remove only charges rows and leave body rows
            // in place.
            if (amount > decimal.Zero)
            {
                query.Add("TransId", transId);
                query.Add("RNo", rno);
                query.Add("ProductId", productId);
                query.Add("Qty", qty);
                query.Add("Amount", amount);
                query.Add("AV", av);
                query.Add("CGSTRate", cgst);
                query.Add("SGSTRate", sgst);
                query.Add("IGSTRate", igst);
                query.Add("IsCDTab", 0);
                query.Add("CessRate", cessRate);
                query.Add("CessPerThousand", cessPerthousand);
            }

            return query;
        }
        #endregion BodyRowWisePrepareQuery               

        #region Insert Query For Charges Tab

        /// <summary>
        /// Returns an empty string when ChargesData is missing or is not an FTransFeaturesData.
        /// </summary>
        string PrepareInsertQueryForChargesTab(FTransFeaturesData configData, long transId)
        {
            StringBuilder sb = new StringBuilder();

            if (configData._headerData.GetTValue(FCols.ChargesData.ToString()) != null)
            {
                if(configData._headerData.GetTValue(FCols.ChargesData.ToString()) is FTransFeaturesData)
                {
                    // The delete comes before the insert in the same script, so saving again
                    // replaces this transaction's charges rows instead of adding to them. It is
                    // added even when no row qualifies, which leaves no charges rows for the
                    // transaction.
                    sb.AppendLine("Delete From dbo." + FTables.FI_Trans_GSTProducts.ToString() + " where TransId  = " + transId.ToString() + " and IsCDTab = 1");

                    // Only the first BFD of the charges data is read.
                    BFD chargesTab = ((FTransFeaturesData)configData._headerData.GetTValue(FCols.ChargesData.ToString())).BfdList[0];

                    // Rows whose Amount2 is zero or negative are dropped here, because
                    // BodyRowWisePrepareQueryForCharges does no amount check of its own.
                    var _ResultSource = new FIDevExpHelper().GetBodyDataSource(chargesTab).Where(x => x.GetDecimalTValue(FCols.Amount2.ToString()) > 0).ToList();

                    if(_ResultSource != null && _ResultSource.Count > 0)
                    {
                        List<Dictionary<string, object>> insertProdQueryList = new List<Dictionary<string, object>>();

                        for(int i = 0; i < _ResultSource.Count; i++)
                        {
                            FTransDynamicData rowData = _ResultSource[i];

                            if(rowData != null)
                            {
                                // RNo is used when it is positive. Otherwise RNo2 is used as read,
                                // even if it is zero.
                                int rno = rowData.GetIntTValue(FCols.RNo.ToString());

                                if(rno > 0)
                                {
                                    insertProdQueryList.Add(BodyRowWisePrepareQueryForCharges(transId, rno, rowData));
                                }
                                else
                                {
                                    rno = rowData.GetIntTValue(FCols.RNo2.ToString());

                                    insertProdQueryList.Add(BodyRowWisePrepareQueryForCharges(transId, rno, rowData));
                                }
                            }
                        }

                        if (insertProdQueryList.Count() > 0)
                        {
                            // All qualifying rows go into a single insert statement, which is
                            // appended after the delete line.
                            sb.AppendLine(new TellaDex.Helpers.PrepareQueryHelper().PrepareInsertQueryForCollection(FTables.FI_Trans_GSTProducts.ToString(), insertProdQueryList));
                        }
                    }
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Maps one charges row using the ChargeName id as the product and the suffix-2 amount and
        /// rate columns. Qty and both cess values are always 0, IsCDTab is always 1, and every key
        /// is always added.
        /// </summary>
        Dictionary<string, object> BodyRowWisePrepareQueryForCharges(long transId, int rno, FTransDynamicData rowData)
        {
            Dictionary<string, object> query = new Dictionary<string, object>();

            long productId = rowData.GetCMDTValue(FCols.ChargeName.ToString()).Id;
            int qty = 0;
            decimal amt = rowData.GetDecimalTValue(FCols.Amount2.ToString());
            decimal av = rowData.GetDecimalTValue(FCols.AV2.ToString());
            decimal cgst = rowData.GetDecimalTValue(FCols.CGST2.ToString());
            decimal sgst = rowData.GetDecimalTValue(FCols.SGST2.ToString());
            decimal igst = rowData.GetDecimalTValue(FCols.IGST2.ToString());
            int cessRate = 0;
            int cessPerThou = 0;

            query.Add("TransId", transId);
            query.Add("RNo", rno);
            query.Add("ProductId", productId);
            query.Add("Qty", qty);
            query.Add("Amount", amt);
            query.Add("AV", av);
            query.Add("CGSTRate", cgst);
            query.Add("SGSTRate", sgst);
            query.Add("IGSTRate", igst);
            
            query.Add("IsCDTab", 1);
            query.Add("CessRate", cessRate);
            query.Add("CessPerThousand", cessPerThou);
            return query;
        }
        #endregion
    }
}
