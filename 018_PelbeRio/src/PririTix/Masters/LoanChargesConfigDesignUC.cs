/*
 * Builds the single grid body of a charges configuration screen and appends it to the
 * configuration passed in, returning that same object. The body is keyed to Tab23, has one Delete
 * context-menu item on the same address, requests a default row, and gets a charges account column
 * followed by a charges percentage column.
 */
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using CalroVio;
using CalveRel.Constants;
using System;
using System.Linq;

namespace PririTix.Masters
{
    public class LoanChargesConfigDesignUC
    {
        IFContextMenu _icontextMenu;

        public LoanChargesConfigDesignUC(object obj)
        {
            // The as-cast yields null when obj does not implement IFContextMenu, and that value is
            // passed unchanged to the Delete menu item.
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            var body = new BFD(1);
            body.TabName = "Charges Configuration";
            body.address = Enums.FTabs.Tab23.ToString();
            var lst = new CustomMenuItem(_icontextMenu, Enums.SysFFixedCols.Delete.ToString());
            lst.address = body.address;
            body._menuItemsList = new CustomMenuItem[1];
            body._menuItemsList[0] = lst;
            body.RequiredDefaultRow = (int)Enums.Conditions.Yes;
            // Each position is the number of columns already in the list, so the percentage column
            // always follows the account column.
            body.bodyColsList.Add(new BSocSocChargesAcc((body.bodyColsList.Count()), body.address).colData);
            body.bodyColsList.Add(new BSocSocChargesPer((body.bodyColsList.Count()), body.address).colData);

            configData.BfdList.Add(body);
            return configData;
        }
    }
}
