/*
 * Builds the screen definition for a grid of account, date, contra account, debit and credit
 * entries. GetSystemDefinedColumns takes a caller-supplied FTransFeaturesData, fills it with two
 * design rows, a toolbar group of four buttons and one editable grid, and hands the same object
 * back. The nested structs each wrap one TransColumnPropertiesData for a grid column, and the
 * method appends their colData in order. Every grid column maps to the
 * FI_Trans_Soc_OldOpeningsHistory table. The handler stored by the constructor is the one the
 * grid's Delete menu item is built with.
 */
using DevExpress.Xpf.Grid;
using CalroVio.Enums;
using CalveRel.Constants;
using PririTix.Helpers;
using FI_TransDesigner.TransData;
using System;

namespace PririTix.Masters
{
    public class Soc_AccountsLedgerImportDesignUC
    {
        /// <summary>
        /// Holds null when the constructor's argument does not implement IFContextMenu, because the
        /// as cast yields null instead of throwing; the value is passed as is to the Delete menu
        /// item.
        /// </summary>
        FI_TransDesigner.Rules.IFContextMenu _icontextMenu;
        public Soc_AccountsLedgerImportDesignUC(object obj)
        {
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;                      
        }

        /// <summary>
        /// Mutates and returns the given configData rather than a new object, and every list is
        /// only appended to, so calling this twice on the same object adds a second set of design
        /// rows, buttons and groups. configData and its lists must already exist, since the first
        /// lines dereference them.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "";
            // The two design rows have heights 10 and 90, a total of 100; the toolbar group below
            // uses RowDefinitions 0, matching Row 0 here.
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 10 }); //Toolbar
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 90 }); //Contents

            #region Toolbar          
            // The toolbar group holds no columns itself: its buttons go into
            // configData.HeaderColsList and each carries the group's address H0.
            HFD GR = new HFD(GridOrientation.NONE.GetHashCode())
            {
                GBName = "",
                RowDefinitions = 0,
                address = FTabs.H0.ToString(),
            };
            // AI is pre-incremented, so the four buttons get positions 1, 2, 3 and 4 in the order
            // they are added; reordering these lines reorders their positions.
            var AI = 0;
            configData.HeaderColsList.Add(new LOSave(++AI, GR.address).colData);
            configData.HeaderColsList.Add(new LOGSF(++AI, GR.address).colData);
            configData.HeaderColsList.Add(new LOBrowse(++AI, GR.address).colData);
            configData.HeaderColsList.Add(new LOClear(++AI, GR.address).colData);
            configData.HfdList.Add(GR);
            #endregion

            // The menu item's address is BodyTab1, the same as the grid's address below, so the Delete
            // item is tied to that grid.
            var deleteMenuItem = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, MenuItems.Delete.ToString()) { address = FTabs.BodyTab1.ToString() };

            #region Grid
            // The grid uses the Y orientation, and its enum settings are passed as ints through
            // GetHashCode; its _menuItemsList holds only the Delete item built above.
            BFD GR2 = new BFD(GridOrientation.Y.GetHashCode())
            {
                TabName = "Products",
                RequiredFooter = GridHeights.OnlyContents.GetHashCode(),
                address = FTabs.BodyTab1.ToString(),
                _menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[] { deleteMenuItem },
                RowDefinitions = Totals.Sum.GetHashCode(),
                RequiredDefaultRow = 1,
            };
            GR2.SetDonotShowFilterRow(1);

            // AI is reset, so the grid columns number 1 to 5 apart from the toolbar's 1 to 4; each
            // column also receives GR2.address.
            AI = 0;
            GR2.bodyColsList.Add(new Soc_AccNo(++AI, GR2.address).colData);
            GR2.bodyColsList.Add(new Soc_ALIDate(++AI, GR2.address).colData);
            GR2.bodyColsList.Add(new Soc_ALIContraAccount(++AI, GR2.address).colData);                                    
            GR2.bodyColsList.Add(new Soc_ALIDebit(++AI, GR2.address).colData);
            GR2.bodyColsList.Add(new Soc_ALICredit(++AI, GR2.address).colData);   

            configData.BfdList.Add(GR2);
            #endregion            

            return configData;
        }

        /// <summary>
        /// Each column struct has a single field filled in its constructor, and the method reads
        /// only colData, so the struct works as a named builder for one column definition.
        /// </summary>
        public struct Soc_AccNo
        {
            public TransColumnPropertiesData colData;
            public Soc_AccNo(int position, string address)
            {
                // The grid column is named from ODICols.AccountNo but stored in the table column
                // FCols.AccNo, so screen name and table name differ; IsRequired is true here and
                // on the contra account, but not on date, debit or credit.
                colData = new CalveRel.Constants.TransColumnPropertiesData()
                {
                    ColumnName = ODICols.AccountNo.ToString(),
                    Caption = "Account No",
                    DataType = FDataTypes.String.ToString(),
                    TableName = SocTables.FI_Trans_Soc_OldOpeningsHistory.ToString(),
                    TableColumnName = FCols.AccNo.ToString(),
                    Width = 200,
                    Position = position,
                    Address = address,
                    IsRequired = true
                };
            }
        }
        public struct Soc_ALIDate
        {
            public TransColumnPropertiesData colData;
            public Soc_ALIDate(int position, string address)
            {
                // Unlike the account number, the date uses FCols.Date for both the column name and
                // the table column, with the CDate type instead of String.
                colData = new CalveRel.Constants.TransColumnPropertiesData()
                {
                    ColumnName = FCols.Date.ToString(),
                    Caption = "Date",
                    DataType = FDataTypes.CDate.ToString(),
                    TableName = SocTables.FI_Trans_Soc_OldOpeningsHistory.ToString(),
                    TableColumnName = FCols.Date.ToString(),
                    Width = 120,
                    Position = position,
                    Address = address
                };
            }
        }
        public struct Soc_ALIContraAccount
        {
            public TransColumnPropertiesData colData;
            public Soc_ALIContraAccount(int position, string address)
            {
                // MstTypeGroup ties this column to a master type group whose Id is the
                // DivAndContraAccount enum converted to long, which sets it apart from the plain
                // string account number column.
                colData = new CalveRel.Constants.TransColumnPropertiesData()
                {
                    ColumnName = SocERPCols.ContraAccountId.ToString(),
                    Caption = "Contra Account",
                    DataType = FDataTypes.String.ToString(),
                    TableName = SocTables.FI_Trans_Soc_OldOpeningsHistory.ToString(),
                    TableColumnName = SocERPCols.ContraAccountId.ToString(),
                    MstTypeGroup = new CalveRel.Constants.MstType() { Id = System.Convert.ToInt64(MstTypeGroups.DivAndContraAccount) },
                    Width = 200,
                    Position = position,
                    Address = address,
                    IsRequired = true,
                };
            }
        }
        public struct Soc_ALIDebit
        {
            public TransColumnPropertiesData colData;
            public Soc_ALIDebit(int position, string address)
            {
                // Debit and credit share the Cdouble type and width 150 and differ only in column
                // name and caption.
                colData = new CalveRel.Constants.TransColumnPropertiesData()
                {
                    ColumnName = SocERPCols.Debit.ToString(),
                    Caption = "Debit",
                    DataType = FDataTypes.Cdouble.ToString(),
                    TableName = SocTables.FI_Trans_Soc_OldOpeningsHistory.ToString(),
                    TableColumnName = SocERPCols.Debit.ToString(),
                    Width =150,
                    Position = position,
                    Address = address
                };
            }
        }
        public struct Soc_ALICredit
        {
            public TransColumnPropertiesData colData;
            public Soc_ALICredit(int position, string address)
            {
                colData = new CalveRel.Constants.TransColumnPropertiesData()
                {
                    ColumnName = SocERPCols.Credit.ToString(),
                    Caption = "Credit",
                    DataType = FDataTypes.Cdouble.ToString(),
                    TableName = SocTables.FI_Trans_Soc_OldOpeningsHistory.ToString(),
                    TableColumnName = SocERPCols.Credit.ToString(),
                    Width =150,
                    Position = position,
                    Address = address
                };
            }
        }
    }
}
