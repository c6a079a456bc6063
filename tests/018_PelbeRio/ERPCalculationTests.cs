using System;
using global::BelveRel.ERPTransactions;
using global::CalroVio.Enums;
using global::FI_SessionLib.Constants;
using global::FI_TransDesigner.TransData;
using Xunit;
using static Tests.PelbeRio.TransRows;

namespace Tests.PelbeRio
{
    /// <summary>
    /// The ERP screens' line amounts (ERPCalculationHelper.ERPHeaderCalculations, the chain of the
    /// header's product line): gross, line discount, the bill discount on what is left, the
    /// assessable value and the taxes, tax-exclusive and tax-inclusive, and the discount cap.
    /// </summary>
    [Collection("Cluster session")]
    public class ERPCalculationTests : IDisposable
    {
        private readonly long userId = LoginUserSessionForDataLib._userId;
        private readonly decimal maxDiscRate = LoginUserSession._userMaxDiscRate;

        public void Dispose()
        {
            LoginUserSessionForDataLib._userId = userId;
            LoginUserSession._userMaxDiscRate = maxDiscRate;
        }

        private static FTransDynamicData Line(decimal qty, decimal rate, decimal discRate, decimal billDiscRate, decimal gstRate)
        {
            return Row(Amount(FCols.Qty, qty), Amount(FCols.TRate, rate), Amount(FCols.Total, 0), Amount(FCols.TDRate, discRate),
                Amount(FCols.TDisc, 0), Amount(FCols.BillDiscRate, billDiscRate), Amount(FCols.AdlDisc, 0),
                Amount(FCols.TSGSTRate, gstRate), Amount(FCols.TCGSTRate, gstRate), Amount(FCols.TIGSTRate, 0),
                Amount(FCols.TSGST, 0), Amount(FCols.TCGST, 0), Amount(FCols.TIGST, 0), Amount(FCols.TATaxable, 0), Amount(FCols.TNetValue, 0));
        }

        private static decimal Value(FTransDynamicData row, FCols col) => row.GetDecimalTValue(col.ToString());

        [Fact]
        public void A_line_takes_its_discount_then_the_bill_discount_and_adds_the_taxes_to_the_assessable_value()
        {
            LoginUserSessionForDataLib._userId = 1;
            FTransDynamicData line = Line(4, 250, 10, 5, 9);

            new ERPCalculationHelper().ERPHeaderCalculations(line, Row(Flag(FCols.AcImpExChar, false)), false, false, false);

            Assert.Equal(1000m, Value(line, FCols.Total));
            Assert.Equal(100m, Value(line, FCols.TDisc));
            Assert.Equal(45m, Value(line, FCols.AdlDisc));
            Assert.Equal(855m, Value(line, FCols.TGMD));
            Assert.Equal(855m, Value(line, FCols.TATaxable));
            Assert.Equal(76.95m, Value(line, FCols.TSGST));
            Assert.Equal(76.95m, Value(line, FCols.TCGST));
            Assert.Equal(1008.90m, Value(line, FCols.TNetValue));
        }

        [Fact]
        public void A_tax_inclusive_rate_is_split_so_the_assessable_value_and_taxes_add_back_to_it()
        {
            LoginUserSessionForDataLib._userId = 1;
            FTransDynamicData line = Line(1, 1000, 0, 0, 9);

            new ERPCalculationHelper().ERPHeaderCalculations(line, Row(Flag(FCols.AcImpExChar, true)), false, false, false);

            Assert.Equal(76.27m, Value(line, FCols.TSGST));
            Assert.Equal(76.27m, Value(line, FCols.TCGST));
            Assert.Equal(847.46m, Value(line, FCols.TATaxable));
            Assert.Equal(1000m, Value(line, FCols.TNetValue));
        }

        [Fact]
        public void A_discount_rate_above_the_users_limit_is_cleared_with_its_amount()
        {
            LoginUserSessionForDataLib._userId = 5;
            LoginUserSession._userMaxDiscRate = 10;
            FTransDynamicData line = Line(2, 500, 15, 0, 0);

            new ERPCalculationHelper().ERPHeaderCalculations(line, Row(Flag(FCols.AcImpExChar, false)), false, false, false);

            Assert.Equal(0m, Value(line, FCols.TDRate));
            Assert.Equal(0m, Value(line, FCols.TDisc));
            Assert.Equal(1000m, Value(line, FCols.TGMD));
            Assert.Equal(1000m, Value(line, FCols.TNetValue));
        }
    }
}
