using CalroVio.Enums;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// Ids of the side tabs (other windows) of the accounting ERP screens: the FOtherTabs ids whose
    /// designs the same cases build in the other modules' screen configs. The code gives no id for
    /// the service-charge and EFRIS confirmation windows, whose cases build nothing; their values
    /// only keep the cases apart.
    /// </summary>
    public static class FConstants
    {
        public const int FPaymentsid = (int)FOtherTabs.Pay;
        public const int FChargesid = (int)FOtherTabs.CD;
        public const int FBankAllocation = (int)FOtherTabs.BA;
        public const int FCustomerCre = (int)FOtherTabs.CC;
        public const int FCustomerSearch = (int)FOtherTabs.CS;
        public const int FImportCostsId = (int)FOtherTabs.IC;
        public const int FDocAttachmentsScreenData = (int)FOtherTabs.DA;
        public const int FHSNTaxSummaryButtonUCDesignid = (int)FOtherTabs.HSNTaxSumButtonUC;
        public const int FApplyServiceCharges = -21641;
        public const int FApplyServiceChargeWital = -21642;
        public const int EFRISCreditAndDebitNoteGoodsConfirmation = -21643;
    }
}
