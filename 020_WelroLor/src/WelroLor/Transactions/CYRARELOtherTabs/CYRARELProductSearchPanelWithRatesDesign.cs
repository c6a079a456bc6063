using CalroVio.Enums;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions.CYRARELOtherTabs
{
    /// <summary>
    /// The layout of the search panel with rates (CYRARELProductSearchPanelWithRatesUC): the
    /// CYRAREL search panel's filters and its grid of products with rates, available quantity and
    /// the quantity to take, the grid under this window's own address.
    /// </summary>
    public struct CYRARELProductSearchPanelWithRatesDesign
    {
        private object _iContextMenu;

        public CYRARELProductSearchPanelWithRatesDesign(object iContextMenu)
        {
            _iContextMenu = iContextMenu;
        }

        public FTransFeaturesData GetSearchPanelCols()
        {
            FTransFeaturesData configData = new CYRARELSearchPanelDesign(_iContextMenu).GetSearchPanelCols(0);
            string address = FTabs.B1.ToString();
            for (int i = 0; i < configData.BfdList.Count; i++)
            {
                BFD bfd = configData.BfdList[i];
                bfd.address = address;
                bfd.bodyColsList.ForEach(col => col.Address = address);
                if (bfd._menuItemsList != null)
                    foreach (var menuItem in bfd._menuItemsList)
                        menuItem.address = address;
                configData.BfdList[i] = bfd;
            }
            return configData;
        }
    }
}
