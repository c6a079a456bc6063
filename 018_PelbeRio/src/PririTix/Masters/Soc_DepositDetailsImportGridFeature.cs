/*
 * Defines the layout for a deposit details grid: GetSystemDefinedColumns fills the caller's
 * FTransFeaturesData with two design rows, a four-button toolbar and one grid, then returns that
 * same object. The column structs declared after the class build grid column definitions that use
 * the ImportString data type and map to the FI_Trans_Soc_LeanDetails table, and the method appends
 * their colData in order.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using FI_TransDesigner.TransData;

namespace PririTix.Masters
{
    public class Soc_DepositDetailsImportDesignUC
    {
        /// <summary>
        /// Holds null if the constructor argument is not an IFContextMenu, since the as cast does
        /// not throw.
        /// </summary>
        FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        public Soc_DepositDetailsImportDesignUC(object obj)
        {
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
        }

        /// <summary>
        /// Only appends to configData's lists, so a second call on the same object duplicates the
        /// rows, buttons and grid.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "";
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 10 }); //Toolbar
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 90 }); //Contents

            #region Toolbar          
            HFD GR = new HFD(GridOrientation.NONE.GetHashCode())
            {
                GBName = "",
                RowDefinitions = 0,
                address = FTabs.H0.ToString(),
            };
            // Buttons take positions 1 to 4 from the pre-incremented AI.
            var AI = 0;
            configData.HeaderColsList.Add(new LOSave(++AI, GR.address).colData);
            configData.HeaderColsList.Add(new LOGSF(++AI, GR.address).colData);
            configData.HeaderColsList.Add(new LOBrowse(++AI, GR.address).colData);
            configData.HeaderColsList.Add(new LOClear(++AI, GR.address).colData);
            configData.HfdList.Add(GR);
            #endregion

            // Both this item and the grid below carry FTabs.B1; changing one without the other
            // leaves them on different addresses.
            var deleteMenuItem = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, MenuItems.Delete.ToString()) { address = FTabs.B1.ToString() };

            #region Grid
            BFD GR2 = new BFD(GridOrientation.Y.GetHashCode())
            {
                TabName = "Products",
                RequiredFooter = GridHeights.OnlyContents.GetHashCode(),
                address = FTabs.B1.ToString(),
                _menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[] { deleteMenuItem },
                RowDefinitions = Totals.Sum.GetHashCode(),
                RequiredDefaultRow = 1,
            };
            GR2.SetDonotShowFilterRow(1);

            // Grid columns are numbered afresh from 1: account number 1, deposit number 2, deposit
            // value 3.
            AI = 0;
            GR2.bodyColsList.Add(new DepositImportAccNo(++AI, GR2.address).colData);
            GR2.bodyColsList.Add(new SocDDepositNo(++AI, GR2.address).colData);
            GR2.bodyColsList.Add(new SocDepositValue(++AI, GR2.address).colData);
            configData.BfdList.Add(GR2);
            #endregion                       
            return configData;
        }
       
    }
    /// <summary>
    /// Declared at namespace level, outside the design class, so code in PririTix.Masters can use
    /// it by its bare name; its Address comes from the caller, so the same definition can be placed
    /// in any grid.
    /// </summary>
    public struct DepositImportAccNo
    {
        public TransColumnPropertiesData colData;
        public DepositImportAccNo(int position, string address)
        {
            // The grid column name comes from ODICols.AccountNo while the stored table column is
            // FCols.AccNo; width 300 is wider than the deposit number's 200, and no IsRequired is
            // set, so it keeps the default of TransColumnPropertiesData.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = ODICols.AccountNo.ToString(),
                Caption = "Account No",
                DataType = FDataTypes.ImportString.ToString(),
                TableName = SocTables.FI_Trans_Soc_LeanDetails.ToString(),
                TableColumnName = FCols.AccNo.ToString(),
                Width = 300,
                Position = position,
                Address = address
            };
        }
    }
    public struct SocDDepositNo
    {
        public TransColumnPropertiesData colData;
        public SocDDepositNo(int position, string address)
        {
            // Here the column name and the table column both come from SocERPCols.DepositNo, so
            // screen and table use the same name.
            colData = new CalveRel.Constants.TransColumnPropertiesData()
            {
                ColumnName = Helpers.SocERPCols.DepositNo.ToString(),
                DataType = FDataTypes.ImportString.ToString(),
                Caption = "Deposit No",
                Position = position,
                Address = address,
                Width = 200,
                TableName = SocTables.FI_Trans_Soc_LeanDetails.ToString(),
                TableColumnName = Helpers.SocERPCols.DepositNo.ToString()
            };
        }
    }

}
