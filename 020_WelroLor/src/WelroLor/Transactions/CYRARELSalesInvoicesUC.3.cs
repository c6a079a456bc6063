using FI_MessageLib.Default;
using FI_SessionLib.Constants;
using FI_TransDesigner.Loyalti;
using FI_TransDesigner.TransData;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace WelroLor.Transactions
{
    /// <summary>
    /// The sales invoice screen's constructor and the state its other parts share: the calculation
    /// helper, the loyalty card definitions, the screen's functionality list, and the exchange, hold
    /// and unhold windows it opens. The POS screens (RGFSPOSConfigUC) build on this class.
    /// </summary>
    public partial class CYRARELSalesInvoicesUC
    {
        protected CYRARELCalculationHelper _cyrarelCalHelper = new CYRARELCalculationHelper();
        protected ObservableCollection<LoyalityCardsDefinationData> _LoyalityCardsDefination = new ObservableCollection<LoyalityCardsDefinationData>();
        protected List<ScreenLevelFunctionalityData> screenFunctionalityList;

        private CYRARELExchangeUC exuc;
        private UnHoldTransaction unholduc;
        private FusilMenuItemData holdMenuData;
        private string holdvs;
        private int holdvno;
        private CustomWindow holdWin;
        protected CustomWindow moreCwin;

        /// <summary>
        /// Like the other CYRAREL screens, the functionality list held in the config data is taken
        /// over, and Tab stays inside the current tab.
        /// </summary>
        public CYRARELSalesInvoicesUC(LandevelMenuItemData fmData) : base(fmData)
        {
            this.FMData = fmData;
            screenFunctionalityList = new List<ScreenLevelFunctionalityData>();
            if (_configData.screenFunctionalityList != null)
            {
                screenFunctionalityList.AddRange(_configData.screenFunctionalityList);
            }
            KeyboardNavigation.SetTabNavigation(_configData.tabControl, KeyboardNavigationMode.None);
        }
    }
}
