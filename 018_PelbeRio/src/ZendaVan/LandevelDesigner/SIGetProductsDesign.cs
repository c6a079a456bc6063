using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace ZendaVan.LandevelDesigner
{
    /// <summary>
    /// Layout of the products popup (AccERPSIGetProductsUC): one Body grid with
    /// the product, the quantity to take, the balance quantity and the button that shows it, and
    /// a Delete row command when the popup is given as the context-menu owner.
    /// </summary>
    public class SIGetProductsDesign
    {
        readonly IFContextMenu _icontextMenu;

        public SIGetProductsDesign()
        {
        }

        public SIGetProductsDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetProductsColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 100 });

            BFD bfd = new BFD(1);
            bfd.TabName = "Products";
            bfd.address = FTabs.Body.ToString();
            bfd.RequiredFooter = 1;
            bfd.RowDefinitions = 0;
            if (_icontextMenu != null)
            {
                CustomMenuItem delete = new CustomMenuItem(_icontextMenu, "Delete");
                delete.address = bfd.address;
                bfd._menuItemsList = new CustomMenuItem[] { delete };
            }
            int i = 0;
            bfd.bodyColsList.Add(new GetProduct(++i, bfd.address).colData);
            bfd.bodyColsList.Add(new GetQty(++i, bfd.address).colData);
            bfd.bodyColsList.Add(new GetBalQty(++i, bfd.address).colData);
            bfd.bodyColsList.Add(new GetShowBalQty(++i, bfd.address).colData);
            configData.BfdList.Add(bfd);

            return configData;
        }
    }
}
