using CalroVio.Enums;
using System;

namespace PririTix.Helpers
{
    /// <summary>
    /// Ids of the savings deposits' interest methods that the deposit calculation tells apart:
    /// interest on the lowest balance of the month, and on the minimum amount spread over 30
    /// days.
    /// </summary>
    public static class HelperData
    {
        public static readonly long SavingLowestBalanceId = Convert.ToInt64(MstIdsEnum.Soc_LowBalance);
        public static readonly long SavingMinAmountOnMaxDayId = Convert.ToInt64(MstIdsEnum.Soc_30Days);
    }
}
