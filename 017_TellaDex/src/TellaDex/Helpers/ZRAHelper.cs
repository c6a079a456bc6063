/*
 * Supplies multi-currency and tax column definitions and small checks on the integration type
 * stored in the login session. The column helpers build TransColumnPropertiesData entries: a
 * currency and exchange rate pair for a given address, and one read-only copy of each tax column.
 * GetExchangeRate and GetCompanyCurrency query the database and fall back to a rate of 1 and an
 * empty record. The four validation methods read LoginUserSession.IntegrationType on every call,
 * so their answers follow any change to that session value.
 */
using BelveLin.Helpers;
using CalroVio.Enums;
using FI_SessionLib.Constants;
using CalveRel.Constants;
using FI_SessionLib.Helpers;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace TellaDex.Helpers
{
    public struct ZRAHelper
    {
        /// <summary>
        /// Use To Add Exchange Rate Columns in Multi-Currency based on TransactionMenu View.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="position"></param>
        /// <returns></returns>
        public List<TransColumnPropertiesData> AddExchangeRateMultiCurColumns(string address, int position)
        {
            // Both column objects are built with the same 6 and address, and the returned list
            // holds the currency column before the rate column.
            FICurrencyId fICurrencyId = new FICurrencyId(6, address);
            FIExchangeRate fIExchangeRate = new FIExchangeRate(6, address);
            return new List<TransColumnPropertiesData>() { fICurrencyId.colData, fIExchangeRate.colData };
        }

        /// <summary>
        /// Add ZRA In CC Columns For Tax Columns Only.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="bodyColsList"></param>
        /// <returns></returns>
        public List<TransColumnPropertiesData> AddZRAInCCColumns(string address, List<TransColumnPropertiesData> bodyColsList)
        {
            List<TransColumnPropertiesData> temp = new List<TransColumnPropertiesData>();
            // Picks columns whose DataType text equals the Tax enum name; if none match, the loop
            // is skipped and an empty list is returned.
            List<TransColumnPropertiesData> taxColsList = bodyColsList.Where(x => x.DataType.Equals(FDataTypes.Tax.ToString())).ToList();
            if(taxColsList != null && taxColsList.Count > 0)
            {
                for (int tt = 0; tt < taxColsList.Count; tt++)
                {
                    TransColumnPropertiesData tax = new TransColumnPropertiesData();
                    // Each copy's name is the source name plus InCC, e.g. CGST becomes CGSTInCC,
                    // and InCCColName below keeps the link back to the source column.
                    tax.ColumnName = taxColsList[tt].ColumnName + "InCC";
                    // Outside Epi2, any column whose name contains SGST gets the fixed caption VAT
                    // In CC; otherwise, and under Epi2, the caption is the source caption or, if
                    // that is empty, the column name, followed by In CC, e.g. caption Central Tax
                    // gives Central Tax In CC.
                    if (LoginUserSession.IntegrationType != (int)FIntegration.Epi2)
                    {
                        if (taxColsList[tt].ColumnName.Contains("SGST"))
                        {
                            tax.Caption = "VAT In CC";
                        }
                        else if(!string.IsNullOrEmpty(taxColsList[tt].Caption))
                        {
                            tax.Caption = taxColsList[tt].Caption + " In CC";
                        }
                        else
                        {
                            tax.Caption = taxColsList[tt].ColumnName + " In CC";
                        }
                    }
                    else if (!string.IsNullOrEmpty(taxColsList[tt].Caption))
                    {
                        tax.Caption = taxColsList[tt].Caption + " In CC";
                    }
                    else
                    {
                        tax.Caption = taxColsList[tt].ColumnName + " In CC";
                    }
                        tax.DataType = FDataTypes.Tax.ToString();
                    // Position and IsHidden are copied from the source column, while the copy is
                    // always read-only and flagged as a system In CC column.
                    tax.Position = taxColsList[tt].Position;
                    tax.Address = address;
                    tax.IsHidden = taxColsList[tt].IsHidden;
                    tax.InCCColName = taxColsList[tt].ColumnName;
                    tax.SystemInCCCol = true;
                    tax.IsReadOnly = true;
                    temp.Add(tax);
                }
            }
            return temp;
        }

        public decimal GetExchangeRate(long currencyId, DateTime date)
        {
            decimal xrate = 1;
            // Takes the newest rate whose EffectiveFrom is on or before the date, comparing
            // against the date part only, written as yyyy-MM-dd.
            string query = @" select top(1) ExchangeRate as ExchangeRate from dbo." + FTables.CurrencyExchangeRates + System.Environment.NewLine +
                                        @" where CurrencyId = " + currencyId +
                                        @" and EffectiveFrom <= '" + date.ToString("yyyy-MM-dd") + "'  order by EffectiveFrom desc ";
            string xrt = new GetDataBaseResultHelper().GetResultFromDB(query);
            if (!string.IsNullOrEmpty(xrt))
            {
                // TryParse leaves 0 when the text is not a number, so an unparsable value and a
                // stored zero both end as 1, while an empty result skips parsing and keeps 1; e.g.
                // "0" gives 1 and "3.25" gives 3.25.
                decimal.TryParse(xrt, out xrate);
                if(xrate==0)
                {
                    xrate = 1;
                }
            }
            return xrate;
        }   

        public CommonMstData GetCompanyCurrency()
        {
            // Starts from a new CommonMstData, which is returned unchanged if the query gives no
            // rows or anything throws.
            CommonMstData cMD = new CommonMstData();
            try
            {
                // ISNULL turns a missing currency id into 0 and a missing name into an empty
                // string; only the first row is read.
                string query = " Select ISnull(cd.CompanyCurrencyId,0) as Id, ISNULL(dbo.MstName(cd.CompanyCurrencyId),'') as Name From dbo.CompanyDetails cd";
                DataTable dt = new GetDataBaseResultHelper().GetDataTableByQuery(query);
                if (dt != null && dt.Rows.Count > 0)
                {
                    long compCurr = 0;
                    long.TryParse(dt.Rows[0]["Id"].ToString(),out compCurr);
                    cMD.Id =compCurr;
                    cMD.Name = dt.Rows[0]["Name"].ToString();
                }
            }
            catch
            {

            }

            return cMD;
        }

        public bool ZRAValidation()
        {
            // True only for a positive type that is neither Epi2 nor 9900, so 0 and negative
            // values give false.
            if (LoginUserSession.IntegrationType > 0 && LoginUserSession.IntegrationType != (int)FIntegration.Epi2 && !LoginUserSession.IntegrationType.Equals(9900))
            {
                return true;
            }
            return false;
        }

        public bool ZRASmartInvoiceValidation()
        {
            // True only when the type equals ZRASmartInvoice.
            if (LoginUserSession.IntegrationType > 0 && LoginUserSession.IntegrationType == (int)FIntegration.ZRASmartInvoice)
            {
                return true;
            }
            return false;
        }

        public bool IntegrationTypeValidation()
        {
            // True for any positive type except 9900.
            if (LoginUserSession.IntegrationType > 0 && !LoginUserSession.IntegrationType.Equals(9900))
            {
                return true;
            }
            return false;
        }

        public bool EFRISValidation()
        {
            // True only when the type equals EFRIS and is not 9900.
            if (LoginUserSession.IntegrationType == (int)FIntegration.EFRIS && !LoginUserSession.IntegrationType.Equals(9900))
            {
                return true;
            }
            return false;
        }
    }
}
