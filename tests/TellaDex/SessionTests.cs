/*
 * Checks how values the login puts into the static session are read back: tax-rate XML is turned
 * into a rate list with numbered GST slabs, report dates are tested against the company's
 * accounting year, and the ZRA and EFRIS checks follow the integration type. Tax-rate XML is built
 * with two local builders and passed straight to the parser. The other tests change static session
 * fields, so each one saves the old values first and restores them in a finally block, even when
 * an assertion fails.
 */
using System;
using System.Xml.Linq;
using global::CalroVio.Enums;
using global::FI_SessionLib.Constants;
using global::FI_SessionLib.Helpers;
using global::TellaDex.Helpers;
using Xunit;

namespace Tests.TellaDex
{
    /// <summary>
    /// Session values that the login sets (LoginUserSession, LoginUserSessionForDataLib,
    /// LoginUserOptions) and the shared helpers read. The session is process-wide static state,
    /// so every test here puts back what it changes.
    /// </summary>
    public class SessionTests
    {
        /// <summary>
        /// Builds one "Row" rate with fixed attributes, such as VATRate 5, CSTRate 2 and
        /// VATAccountIdForSales 42, so the test can check parsed values against known numbers; the
        /// given slabs become child elements.
        /// </summary>
        private static XElement TaxRate(string mstId, string onMrp, params XElement[] slabs)
        {
            var rate = new XElement("Row",
                new XAttribute("MstId", mstId), new XAttribute("TaxTypeId", "3"),
                new XAttribute("BEDRate", "0"), new XAttribute("ServiceTaxRate", "0"),
                new XAttribute("EdCessRate", "0"), new XAttribute("SHEdCessRate", "0"),
                new XAttribute("VATRate", "5"), new XAttribute("CSTRate", "2"),
                new XAttribute("DoesNotPostToPurchaseAccount", "1"), new XAttribute("DoesNotPostToSalesAccount", "0"),
                new XAttribute("BEDAccountIdForPurchase", "0"), new XAttribute("BEDAccountIdForSales", "0"),
                new XAttribute("ServiceTaxAccountIdForPurchase", "0"), new XAttribute("ServiceTaxAccountIdForSales", "0"),
                new XAttribute("EdCessAccountIdForPurchase", "0"), new XAttribute("EdCessAccountIdForSales", "0"),
                new XAttribute("SHEdCessAccountIdForPurchase", "0"), new XAttribute("SHEdCessAccountIdForSales", "0"),
                new XAttribute("VATAccountIdForPurchase", "41"), new XAttribute("VATAccountIdForSales", "42"),
                new XAttribute("CSTAccountIdForPurchase", "0"), new XAttribute("CSTAccountIdForSales", "0"),
                slabs);
            // When onMrp is null the attribute is left out rather than written empty, so the
            // second rate covers the absent-attribute case.
            if (onMrp != null)
            {
                rate.Add(new XAttribute("OnMRP", onMrp));
            }
            return rate;
        }

        /// <summary>
        /// Builds one "Slab" child with FromValue and GSTRate; CGSTRate is only added when passed,
        /// so a slab without it shows what the parser does with the missing value.
        /// </summary>
        private static XElement Slab(string fromValue, string gstRate, string cgstRate = null)
        {
            var slab = new XElement("Slab", new XAttribute("FromValue", fromValue), new XAttribute("GSTRate", gstRate));
            if (cgstRate != null)
            {
                slab.Add(new XAttribute("CGSTRate", cgstRate));
            }
            return slab;
        }

        [Fact]
        public void LoginTaxRatesLoadIntoTheSessionWithTheirGstSlabs()
        {
            // The login hands its "TaxRates" element to GetTaxRatesDataList and keeps the list in the session.
            var taxRates = new XElement("TaxRates",
                TaxRate("7", "1", Slab("0", "5", "2.5"), Slab("1000", "12")),
                TaxRate("8", null, Slab("0", "18")));

            // Rates come back in document order: MstId "7" first, "8" second.
            var list = LoginUserSession.GetTaxRatesDataList(taxRates);

            Assert.Equal(2, list.Count);
            // The MstId attribute becomes BaseData.Id as a long, so "7" reads as 7L.
            Assert.Equal(7L, list[0].BaseData.Id);
            Assert.Equal(5m, list[0].VATRate);
            Assert.Equal(42L, list[0].VATAccountIdForSales);
            // The "1" and "0" flag attributes become true and false: OnMRP "1" gives true,
            // DoesNotPostToSalesAccount "0" gives false.
            Assert.True(list[0].OnMRP);
            Assert.True(list[0].DoesNotPostToPurchaseAccount);
            Assert.False(list[0].DoesNotPostToSalesAccount);
            // Slabs are numbered from 1 in the order they appear, so the two slabs of rate 7 get
            // RNo 1 and 2.
            Assert.Equal(new[] { 1, 2 }, new[] { list[0].GSTList[0].RNo, list[0].GSTList[1].RNo });
            Assert.Equal(1000m, list[0].GSTList[1].FromValue1);
            Assert.Equal(2.5m, list[0].GSTList[0].CGSTRate);
            // The second slab has no CGSTRate attribute and reads as 0.
            Assert.Equal(0m, list[0].GSTList[1].CGSTRate);
            // The slab numbers start again for each rate; an absent OnMRP stays false.
            Assert.Equal(1, list[1].GSTList[0].RNo);
            Assert.False(list[1].OnMRP);
        }

        [Fact]
        public void ReportDatesAreCheckedAgainstTheLoginsAccountingYear()
        {
            // Saves the static values before changing them, because other tests share this
            // process-wide state.
            DateTime from = LoginUserSession._companyFromDate, to = LoginUserSession._companyToDate;
            bool option = LoginUserOptions.ValidateAccountingPeriodForReports;
            try
            {
                // The year runs from 1 April 2023 to 31 March 2024. So 1 Dec 2023 is inside and
                // passes, 1 April 2024 is one day after the end and fails, and 31 March 2023 is
                // one day before the start and fails.
                LoginUserSession._companyFromDate = new DateTime(2023, 4, 1);
                LoginUserSession._companyToDate = new DateTime(2024, 3, 31);
                LoginUserOptions.ValidateAccountingPeriodForReports = true;
                var helper = new VoucherDataHelper();

                Assert.True(helper.DateValidationForReports(new DateTime(2023, 12, 1), "FromDate"));
                Assert.False(helper.DateValidationForReports(new DateTime(2024, 4, 1), "ToDate"));
                Assert.False(helper.DateValidationForReports(new DateTime(2023, 3, 31), "AsAtDate"));
                // Only the report's period fields are checked.
                Assert.True(helper.DateValidationForReports(new DateTime(2024, 4, 1), "BillDate"));

                // With the option off, the same out-of-year ToDate passes, so the check depends on
                // LoginUserOptions as well as the dates.
                LoginUserOptions.ValidateAccountingPeriodForReports = false;
                Assert.True(helper.DateValidationForReports(new DateTime(2024, 4, 1), "ToDate"));
            }
            finally
            {
                // Restores the saved dates and option even if an assertion above has thrown.
                LoginUserSession._companyFromDate = from;
                LoginUserSession._companyToDate = to;
                LoginUserOptions.ValidateAccountingPeriodForReports = option;
            }
        }

        [Fact]
        public void TaxIntegrationFollowsTheLoginsIntegrationType()
        {
            // Saves the integration type so the finally block can put it back.
            int integrationType = LoginUserSession.IntegrationType;
            try
            {
                var helper = new ZRAHelper();
                // The enum value is cast to int because the session stores the integration type as
                // an int.
                LoginUserSession.IntegrationType = (int)FIntegration.ZRA;
                Assert.True(helper.ZRAValidation());
                Assert.True(helper.IntegrationTypeValidation());
                Assert.False(helper.EFRISValidation());

                // 3 is the ZRA smart invoice (AccountingZRASmartInvoiceEnable writes it), 4 EFRIS
                // (the menu script gives it the EFRIS menus).
                LoginUserSession.IntegrationType = 3;
                // Type 3 passes the smart-invoice check but not the EFRIS check.
                Assert.True(helper.ZRASmartInvoiceValidation());
                Assert.False(helper.EFRISValidation());
                LoginUserSession.IntegrationType = 4;
                Assert.True(helper.EFRISValidation());
                Assert.False(helper.ZRASmartInvoiceValidation());

                // 9900 and no integration at all switch it off.
                LoginUserSession.IntegrationType = 9900;
                Assert.False(helper.ZRAValidation());
                Assert.False(helper.IntegrationTypeValidation());
                // Zero also turns the ZRA check off.
                LoginUserSession.IntegrationType = 0;
                Assert.False(helper.ZRAValidation());
            }
            finally
            {
                // Restores the saved integration type even if an assertion above has thrown.
                LoginUserSession.IntegrationType = integrationType;
            }
        }
    }
}
