/*
 * Values stock by covering each product's closing balance with its receipts. Receipts are taken
 * from the end of the input list backward: whole receipts are kept while the balance exceeds them,
 * and the last one reached is trimmed to what remains. GetFinalListDataByBalance does this per
 * product and storage bin, and GetCompanyWiseFinalListDataByBalance does it per product alone.
 * Both change InputQty and InputBalQty on the rows they receive and return those same row objects,
 * not copies. A separate method appends menu-id elements to a caller's XML options element, and
 * nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GarbeVik.DynamicAddedReports
{
    /// <summary>
    /// Has no fields, so one instance can serve any number of calls; each method works only on its
    /// arguments.
    /// </summary>
    public class StockValuationFIFOHelper
    {
        public StockValuationFIFOHelper()
        {
        }
        /// <summary>
        /// Appends one InputMenuData child per listed menu item to optionsXEle, in the order
        /// written, each with a MenuId attribute holding the enum value as an integer; existing
        /// children are not checked, so calling twice adds every id twice.
        /// </summary>
        public void InputMenuXELementPreparation(XElement optionsXEle)
        {
            optionsXEle.Add(new XElement("InputMenuData",
                  new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.StockValuationReport))));

            optionsXEle.Add(new XElement("InputMenuData",
                 new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.StockValuation))));

            optionsXEle.Add(new XElement("InputMenuData",
                    new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.PhysicalStockRegister))));

            optionsXEle.Add(new XElement("InputMenuData",
                new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.BinLocationwiseStockRegister))));

            optionsXEle.Add(new XElement("InputMenuData",
               new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.StorageBinWiseStockReport))));

            optionsXEle.Add(new XElement("InputMenuData",
                   new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.StockAgingReport))));

            optionsXEle.Add(new XElement("InputMenuData",
                 new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.StockAgingReport90Days))));

            optionsXEle.Add(new XElement("InputMenuData",
                 new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.StockAgingReport2Year))));

            optionsXEle.Add(new XElement("InputMenuData",
             new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.StockAgingReport1Year))));

            optionsXEle.Add(new XElement("InputMenuData",
            new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.LastGRTransactionDateStockAgingReport))));

            optionsXEle.Add(new XElement("InputMenuData",
               new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.TransactionBinLocationwiseStocksAging))));

            optionsXEle.Add(new XElement("InputMenuData",
            new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.TransactionbinLocationwiseconsignmentstockreg))));

            optionsXEle.Add(new XElement("InputMenuData",
            new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.ConsignmentCurrentStockRegisterCustomerwise))));

            optionsXEle.Add(new XElement("InputMenuData",
            new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.GoodsRecieptNotePrint))));

            optionsXEle.Add(new XElement("InputMenuData",
          new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.QualityControlTransactionsStockRegister))));

            optionsXEle.Add(new XElement("InputMenuData",
         new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.QualityControlTransactionsConsumptionRegister))));

            optionsXEle.Add(new XElement("InputMenuData",
        new XAttribute("MenuId", Convert.ToInt32(CalroVio.Enums.MenuItemId.QCTransactionsNRGPRGPRegister))));

        }

        /// <summary>
        /// Returns inputFilterList itself when the balance list is empty and builds a new list
        /// otherwise. For each product and each bin found in either list, the bin's balance rows
        /// are summed and that total is covered by the product's receipts in that bin. Example: a
        /// balance of 25 against receipts of 10, 10 and 10 keeps the first two whole and trims the
        /// third to InputQty 5.
        /// </summary>
        public List<StockValuationReportData> GetFinalListDataByBalance(List<StockValuationReportData> inputFilterList, List<StockValuationReportData> balanceFilterList)
        {
            List<StockValuationReportData> FinalFilterList = new List<StockValuationReportData>();

            // Any balance rows at all switch to building a fresh list; rows not reached by the
            // walk below are left out of it.
            if (balanceFilterList.Count > 0)
            {
                // The bin list comes from receipts and balances, so a product whose balance sits
                // in a bin that appears in no receipt is still visited.
                List<string> InputProductBin = inputFilterList.Select(x => x.StorageBin).Union(balanceFilterList.Select(x => x.StorageBin)).ToList();
                List<string> ProductModel = inputFilterList.Select(x => x.Product).Distinct().ToList();
                List<string> BalanceList = balanceFilterList.Select(x => x.Product).Distinct().ToList();
                ProductModel.AddRange(BalanceList);
                // Distinct after the AddRange removes products that appear in both lists, so each
                // product gets one pass.
                foreach (string product in (ProductModel.Distinct().ToList()))
                {
                    // The remaining balance is reset per product, but it is only read after being
                    // set from a bin's balance total, so each bin starts from its own sum.
                    decimal outputtempqty = 0;
                    // Every bin in the union is tried for every product; a pair with no rows in
                    // either list adds nothing.
                    foreach (string bin in InputProductBin)
                    {
                        // Reverse makes the walk start from the last matching receipt in the input
                        // order, so the balance is attributed to the later receipts and earlier
                        // ones drop out of the output.
                        List<StockValuationReportData> products = inputFilterList.Where(x => x.Product.Equals(product) && x.StorageBin.Equals(bin)).Reverse().ToList();

                        // A bin where this product has receipts but no balance rows adds nothing
                        // to the output.
                        if (products != null && products.Count > 0)
                        {
                            List<StockValuationReportData> balanceproducts = balanceFilterList.Where(x => x.Product.Equals(product) && x.StorageBin.Equals(bin)).ToList();

                            if (balanceproducts != null && balanceproducts.Count > 0)
                            {
                                // Several balance rows for the same product and bin are summed
                                // into one figure to be covered.
                                decimal quantities = balanceproducts.Sum(x => x.Qty);
                                outputtempqty = Convert.ToDecimal(quantities);
                                // With a zero total nothing is emitted for this bin; a negative
                                // total skips the walk and goes straight to the leftover step
                                // below.
                                if (quantities > 0)
                                {
                                    foreach (StockValuationReportData item in products)
                                    {
                                        if (outputtempqty > 0)
                                        {
                                            // A receipt smaller than what remains is kept whole
                                            // and its quantity deducted.
                                            if (outputtempqty > item.InputQty)
                                            {
                                                outputtempqty -= item.InputQty;
                                                FinalFilterList.Add(item);
                                            }
                                            else if (outputtempqty < item.InputQty)
                                            {
                                                // Trimming changes the caller's row object in place,
                                                // so the input list also shows the reduced InputQty
                                                // after the call.
                                                item.InputQty = outputtempqty;
                                                outputtempqty = 0;
                                                FinalFilterList.Add(item);
                                            }
                                            else if (outputtempqty == item.InputQty)
                                            {
                                                // An exact match keeps the receipt whole and ends
                                                // the walk; the next iteration reaches the break.
                                                outputtempqty = 0;
                                                FinalFilterList.Add(item);
                                            }
                                        }
                                        else
                                        {
                                            // Reached only once the balance is used up: the
                                            // steps above never take the remaining quantity
                                            // below zero.
                                            break;
                                        }
                                    }
                                }
                                // A leftover (balance the receipts did not cover, or a balance
                                // that is negative to begin with) is emitted once: the first
                                // balance row carries it as its input quantity.
                                if (outputtempqty != 0)
                                {
                                    // Select is run through ToList only to force these assignments
                                    // on every balance row; InputBalQty is set first because
                                    // InputQty is copied from it. Example: a balance of 25 against
                                    // a single receipt of 10 leaves 15, so the first balance row
                                    // is emitted with InputQty 15.
                                    balanceproducts.Select(x => { x.InputBalQty = outputtempqty; return x; }).ToList();
                                    balanceproducts.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                                    // Only the first row is added, so a leftover counts once
                                    // however many balance rows share this product and bin.
                                    FinalFilterList.Add(balanceproducts[0]);
                                }

                            }
                        }

                        // A bin with no receipts for this product still appears in the output. Its
                        // balance rows carry their own quantities as input quantities, so
                        // stock without receipts keeps its value.
                        if (products.Count == 0)
                        {
                            List<StockValuationReportData> balanceproducts = balanceFilterList.Where(x => x.Product.Equals(product) && x.StorageBin.Equals(bin)).ToList();

                            if (balanceproducts != null && balanceproducts.Count > 0)
                            {
                                // InputBalQty and then InputQty are set on every balance row, and
                                // every row is added, each carrying its own Qty.
                                balanceproducts.Select(x => { x.InputBalQty = x.Qty; return x; }).ToList();
                                balanceproducts.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                                FinalFilterList.AddRange(balanceproducts);
                            }
                        }

                    }
                }
            }
            else
            {
                // The caller's own list comes back, with no InputQty trimmed.
                return inputFilterList;
            }
            return FinalFilterList;
        }

        /// <summary>
        /// Runs the same balance-against-receipts walk as GetFinalListDataByBalance, but matches on
        /// product only, so balances and receipts from all bins are pooled. Example: balances of 8
        /// and 12 in two bins give 20, which a single receipt of 30 covers by being trimmed to
        /// InputQty 20 and emitted once, with no split by bin.
        /// </summary>
        public List<StockValuationReportData> GetCompanyWiseFinalListDataByBalance(List<StockValuationReportData> inputFilterList, List<StockValuationReportData> balanceFilterList)
        {
            List<StockValuationReportData> FinalFilterList = new List<StockValuationReportData>();

            if (balanceFilterList.Count > 0)
            {
                List<string> ProductModel = inputFilterList.Select(x => x.Product).Distinct().ToList();
                List<string> BalanceList = balanceFilterList.Select(x => x.Product).Distinct().ToList();
                // Products from both lists are merged here, and Distinct in the loop header keeps
                // each product to one pass.
                ProductModel.AddRange(BalanceList);
                foreach (string product in (ProductModel.Distinct().ToList()))
                {
                    decimal outputtempqty = 0;
                    // Reverse gives the same order as the per-bin walk: the product's last
                    // receipts in the input come first.
                    List<StockValuationReportData> products = inputFilterList.Where(x => x.Product.Equals(product)).Reverse().ToList();

                    if (products != null && products.Count > 0)
                    {
                        List<StockValuationReportData> balanceproducts = balanceFilterList.Where(x => x.Product.Equals(product)).ToList();

                        if (balanceproducts != null && balanceproducts.Count > 0)
                        {
                            // The sum spans the product's balance rows from every bin.
                            decimal quantities = balanceproducts.Sum(x => x.Qty);
                            outputtempqty = Convert.ToDecimal(quantities);
                            if (quantities > 0)
                            {
                                foreach (StockValuationReportData item in products)
                                {
                                    if (outputtempqty > 0)
                                    {
                                        if (outputtempqty > item.InputQty)
                                        {
                                            outputtempqty -= item.InputQty;
                                            FinalFilterList.Add(item);
                                        }
                                        else if (outputtempqty < item.InputQty)
                                        {
                                            // Trimming again changes the caller's row in place.
                                            item.InputQty = outputtempqty;
                                            outputtempqty = 0;
                                            FinalFilterList.Add(item);
                                        }
                                        else if (outputtempqty == item.InputQty)
                                        {
                                            outputtempqty = 0;
                                            FinalFilterList.Add(item);
                                        }
                                    }
                                    else
                                    {
                                        // Reached only once the balance is used up, as in the
                                        // per-bin method.
                                        break;
                                    }
                                }
                            }
                            // Any leftover, as in the per-bin method, is emitted once on the first
                            // balance row.
                            if (outputtempqty != 0)
                            {
                                // Every balance row of the product gets the leftover as
                                // InputBalQty and InputQty, yet only the first is added; the
                                // others stay changed in the caller's list without appearing in
                                // the result.
                                balanceproducts.Select(x => { x.InputBalQty = outputtempqty; return x; }).ToList();
                                balanceproducts.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                                FinalFilterList.Add(balanceproducts[0]);
                            }
                        }
                    }

                    // A product present only in the balance list is valued at each balance
                    // row's own Qty.
                    if (products.Count == 0)
                    {
                        List<StockValuationReportData> balanceproducts = balanceFilterList.Where(x => x.Product.Equals(product)).ToList();

                        if (balanceproducts != null && balanceproducts.Count > 0)
                        {
                            balanceproducts.Select(x => { x.InputBalQty = x.Qty; return x; }).ToList();
                            balanceproducts.Select(x => { x.InputQty = x.InputBalQty; return x; }).ToList();
                            FinalFilterList.AddRange(balanceproducts);
                        }
                    }
                }
            }
            else
            {
                // An empty balance list returns the input list itself, untouched.
                return inputFilterList;
            }
            return FinalFilterList;
        }
    }
}
