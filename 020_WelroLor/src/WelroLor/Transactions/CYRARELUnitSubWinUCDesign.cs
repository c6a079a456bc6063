/*
 * Builds the column layout for a unit sub-window. GetHolTransactionCols creates one design row and
 * one header group, then adds two header columns: a long unit identifier and a read-only boolean
 * CF column, both bound to the group's address.
 */
using System.Linq;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;

namespace WelroLor.Transactions
{
    public struct CYRARELUnitSubWinUCDesign
    {
        #region Variables

        private IFContextMenu _iContextMenu;
        #endregion Variables

        #region Constructor

        public CYRARELUnitSubWinUCDesign(object iContextMenu)
        {
            // The `as` cast leaves the field null when the argument is not an IFContextMenu, and
            // no exception is thrown.
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        #endregion Constructor

        public FTransFeaturesData GetHolTransactionCols()
        {
            FTransFeaturesData transConfig = new FTransFeaturesData();
            transConfig.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 100 });

            HFD subHead = new HFD();
            subHead.GBName = " ";
            // The group's address is the H0 tab name, and both columns reuse this string so they
            // are placed in this group.
            subHead.address = FTabs.H0.ToString();

            subHead.RowDefinitions = 0;

            // Each position is the list count read before that column is added, so Unit gets 0 and
            // CF gets 1; swapping these two lines swaps their positions.
            transConfig.HeaderColsList.Add(SubWinUnitId(transConfig.HeaderColsList.Count(), subHead.address));
            transConfig.HeaderColsList.Add(SubWinCF(transConfig.HeaderColsList.Count(), subHead.address));

            transConfig.HfdList.Add(subHead);

            return transConfig;
        }

        private TransColumnPropertiesData SubWinUnitId(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.UnitId.ToString(),
                Caption = "Unit",
                DataType = FDataTypes.Long.ToString(),
                Position = position,
                Address = address,
            };
        }

        private TransColumnPropertiesData SubWinCF(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = CYRARELColNames.CF.ToString(),
                Caption = "CF",
                DataType = FDataTypes.Bool.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                CommonMst = new CommonMstData() {Name = "1"}
            };
        }

    }
}
