/*
 * Builds SQL script text for two release updates and returns it as a string, without touching the
 * database itself. Each method walks the module descriptions it is given, turns each into a
 * GALBEVIKModule value through _eth.GetFIModuleEnumByDescription, and appends that module's
 * statements to one StringBuilder. Modules with no case add nothing. AlterProcedures2247 adds
 * base-unit columns to Restaurant product rows and registers them in TransMetaData for a set of
 * menu items. AlterProcedures2245 recreates a Restaurant scalar function, adds Society ExtView
 * rows and registers ForeignExchange columns for menu item 8034.
 */
using CalroVio.Enums;
using CalroVio.Helpers;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ReleaseUpdateLib.Helpers
{
    public partial struct ModuleWiseProceduresHelper
    {
        #region
        /********************************ModuleWiseAlterProceduresString StartHere*************************/

        string AlterProcedures2247(List<string> moduleList)
        {
            // One builder collects the script for every module in the list, in list order, so the
            // returned text is the concatenation of each matched module's block.
            StringBuilder sb = new StringBuilder();

            // An empty list skips the loop and returns an empty string. A description listed twice
            // appends its block twice, so the same updates and inserts would appear twice in the
            // script.
            for (int i = 0; i < moduleList.Count; i++)
            {
                // The switch has no default branch, so any module other than Restaurant is skipped
                // silently.
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    #region Restaurant
                    // Every statement in this block is appended with AppendLine and no GO or
                    // semicolon between them, so the script text holds them one per line in this
                    // order.
                    case GALBEVIKModule.Restaurant: //19


                        #region Query
                        // Neither UPDATE has a WHERE clause, so every existing product row gets a
                        // conversion factor of 1 and a base-unit quantity equal to its quantity;
                        // for example a row with Qty 5 ends with CF 1 and QtyInBU 5.
                        sb.AppendLine("Update dbo.FI_Trans_CYRAREL_Products set CF=1, QtyInBU = Qty");
                        // The rate is copied in the same way, so with CF 1 a row with Rate 12.5
                        // gets RateInBU 12.5, keeping quantity times rate unchanged in base units.
                        sb.AppendLine("update dbo.FI_Trans_CYRAREL_Products set RateInBU = Rate");

                        // The inner join only touches product rows whose ProductId has a matching
                        // MstId in MstBaseUnit; other rows keep the UnitId they already had.
                        sb.AppendLine("UPDATE p\r\nSET p.UnitId = bu.BaseUnitId\r\nFROM dbo.FI_Trans_CYRAREL_Products p\r\nJOIN dbo.MstBaseUnit bu ON p.ProductId = bu.MstId");

                        // Each screen gets positions 48–50 for UnitId, CF and QtyInBU on
                        // FI_Trans_CYRAREL_Products with JoinClause 0. Screens 8290, 8241 and 8289
                        // also get positions 51–54 for the landed-cost columns on
                        // FI_Trans_CYRAREL_LandedCost, with JoinClause 1 because those columns live in
                        // a separate table. None of these inserts check whether the rows already
                        // exist, so running the script twice adds duplicate metadata rows unless a
                        // table constraint rejects them.
                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8290, 'UnitId', 'Unit', 'B1', 'FI_Trans_CYRAREL_Products', 'UnitId', 1120, 'String', 48, 0),\r\n" +
"(8290, 'CF', '', 'B1', 'FI_Trans_CYRAREL_Products', 'CF', 0, 'Amount', 49, 0),\r\n" +
"(8290, 'QtyInBU', 'Qty In BU', 'B1', 'FI_Trans_CYRAREL_Products', 'QtyInBU', 0, 'Qty', 50, 0),\r\n" +
"(8290, 'LWC', 'LWC', 'B1', 'FI_Trans_CYRAREL_LandedCost', 'LWC', 0, 'Amount', 51, 1),\r\n" +
"(8290, 'LC', 'LC', 'B1', 'FI_Trans_CYRAREL_LandedCost', 'LC', 0, 'Amount', 52, 1),\r\n" +
"(8290, 'LCPU', 'LCPU', 'B1', 'FI_Trans_CYRAREL_LandedCost', 'LCPU', 0, 'Amount', 53, 1),\r\n" +
"(8290, 'LCPBU', 'LCPBU', 'B1', 'FI_Trans_CYRAREL_LandedCost', 'LCPBU', 0, 'Amount', 54, 1)");

                        // Same seven-row layout as menu item 8290, including the four LandedCost
                        // rows at positions 51–54 with JoinClause 1.
                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8241,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8241,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8241,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0),\r\n" +
"(8241,'LWC','LWC','B1','FI_Trans_CYRAREL_LandedCost','LWC',0,'Amount',51,1),\r\n" +
"(8241,'LC','LC','B1','FI_Trans_CYRAREL_LandedCost','LC',0,'Amount',52,1),\r\n" +
"(8241,'LCPU','LCPU','B1','FI_Trans_CYRAREL_LandedCost','LCPU',0,'Amount',53,1),\r\n" +
"(8241,'LCPBU','LCPBU','B1','FI_Trans_CYRAREL_LandedCost','LCPBU',0,'Amount',54,1)");

                        // From here on, except for 8289, each menu item gets only the three
                        // product-table rows at positions 48–50; the landed-cost columns are not
                        // added for them.
                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8243,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8243,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8243,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8244, 'UnitId', 'Unit', 'B1', 'FI_Trans_CYRAREL_Products', 'UnitId', 1120, 'String', 48, 0),\r\n" +
"(8244, 'CF', '', 'B1', 'FI_Trans_CYRAREL_Products', 'CF', 0, 'Amount', 49, 0),\r\n" +
"(8244, 'QtyInBU', 'Qty In BU', 'B1', 'FI_Trans_CYRAREL_Products', 'QtyInBU', 0, 'Qty', 50, 0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8246, 'UnitId', 'Unit', 'B1', 'FI_Trans_CYRAREL_Products', 'UnitId', 1120, 'String', 48, 0),\r\n" +
"(8246, 'CF', '', 'B1', 'FI_Trans_CYRAREL_Products', 'CF', 0, 'Amount', 49, 0),\r\n" +
"(8246, 'QtyInBU', 'Qty In BU', 'B1', 'FI_Trans_CYRAREL_Products', 'QtyInBU', 0, 'Qty', 50, 0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8251,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8251,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8251,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8286,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8286,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8286,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0)");

                        // 8289 is the third menu item that also receives the LandedCost rows; the
                        // other menu items in this block stop at position 50.
                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8289,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8289,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8289,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0),\r\n" +
"(8289,'LWC','LWC','B1','FI_Trans_CYRAREL_LandedCost','LWC',0,'Amount',51,1),\r\n" +
"(8289,'LC','LC','B1','FI_Trans_CYRAREL_LandedCost','LC',0,'Amount',52,1),\r\n" +
"(8289,'LCPU','LCPU','B1','FI_Trans_CYRAREL_LandedCost','LCPU',0,'Amount',53,1),\r\n" +
"(8289,'LCPBU','LCPBU','B1','FI_Trans_CYRAREL_LandedCost','LCPBU',0,'Amount',54,1)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8292,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8292,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8292,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8294,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8294,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8294,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0)");

                        // These values are written with spaces after the commas while neighbouring
                        // blocks omit them; SQL treats both forms the same.
                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8296, 'UnitId', 'Unit', 'B1', 'FI_Trans_CYRAREL_Products', 'UnitId', 1120, 'String', 48, 0),\r\n" +
"(8296, 'CF', '', 'B1', 'FI_Trans_CYRAREL_Products', 'CF', 0, 'Amount', 49, 0),\r\n" +
"(8296, 'QtyInBU', 'Qty In BU', 'B1', 'FI_Trans_CYRAREL_Products', 'QtyInBU', 0, 'Qty', 50, 0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8323, 'UnitId', 'Unit', 'B1', 'FI_Trans_CYRAREL_Products', 'UnitId', 1120, 'String', 48, 0),\r\n" +
"(8323, 'CF', '', 'B1', 'FI_Trans_CYRAREL_Products', 'CF', 0, 'Amount', 49, 0),\r\n" +
"(8323, 'QtyInBU', 'Qty In BU', 'B1', 'FI_Trans_CYRAREL_Products', 'QtyInBU', 0, 'Qty', 50, 0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8328,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8328,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8328,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8326,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8326,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8326,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8329,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8329,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8329,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8332,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8332,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8332,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0)");

                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,Address,TableName,TableColumnName,MstTypeId,DataType,Position,JoinClause) values\r\n" +
"(8334,'UnitId','Unit','B1','FI_Trans_CYRAREL_Products','UnitId',1120,'String',48,0),\r\n" +
"(8334,'CF','','B1','FI_Trans_CYRAREL_Products','CF',0,'Amount',49,0),\r\n" +
"(8334,'QtyInBU','Qty In BU','B1','FI_Trans_CYRAREL_Products','QtyInBU',0,'Qty',50,0)");
                        #endregion

                        // Ends the Restaurant block; control returns to the loop for the next
                        // description.
                        break;
                        #endregion
                }
            }
            // The returned text holds only the statements of matched modules, in the order their
            // descriptions appeared in the list.
            return sb.ToString();
        }


        /// <summary>
        /// Same loop-and-switch shape as AlterProcedures2247, but with three module cases, each
        /// writing a different kind of change.
        /// </summary>
        string AlterProcedures2245(List<string> moduleList)
        {
            // All three module blocks write into this one builder, so a list naming several
            // modules yields one combined script.
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < moduleList.Count; i++)
            {
                // Descriptions that map to any module other than Restaurant, Society or
                // ForeignExchange fall through the switch and add nothing.
                switch (_eth.GetFIModuleEnumByDescription(moduleList[i]))
                {
                    #region Restaurant
                    // This block recreates CYRAREL_ANS instead of altering it: the existence check
                    // drops any earlier copy, so running the script again does not fail on an
                    // existing function.
                    case GALBEVIKModule.Restaurant: //19
                        #region Function
                        // CREATE FUNCTION must be the first statement in its batch, which is why
                        // Go lines bracket it. Go is a client batch separator, not T-SQL, so this
                        // text only runs where the executor splits batches on it. The function
                        // returns 1 when the Options row AllowNegativeStock has Enable=1, and
                        // ISNULL turns a missing row into 0.
                        sb.AppendLine("if exists(SELECT ROUTINE_NAME FROM INFORMATION_SCHEMA.ROUTINES WHERE ROUTINE_TYPE = 'FUNCTION' and ROUTINE_NAME = 'CYRAREL_ANS')\r\n" +
"begin\r\n" +
"Drop Function [dbo].[CYRAREL_ANS]\r\n" +
"END\r\n" +
"Go\r\n" +
"Create Function [dbo].[CYRAREL_ANS]() \r\n" +
"Returns int With Execute as caller  \r\n" +
"As Begin  \r\n" +
"Return (ISNULL((select 1 from Options where OptionName ='AllowNegativeStock' and Enable=1),0)) \r\n" +
"End \r\n" +
"Go");
                        #endregion

                        // Only the function is emitted for Restaurant in this release; the product
                        // and metadata changes are in AlterProcedures2247.
                        break;
                    #endregion

                    #region Society Management
                    // Adds ExtView rows for Society menu items; each row names a stored procedure
                    // and a component label.
                    case GALBEVIKModule.Society:  // 95
                        #region ExtViewData

                        // These inserts list no columns, so the value order must match the column
                        // order of LandevelTransExtViewData exactly. Adding or reordering a column
                        // in that table breaks these statements.
                        sb.AppendLine(" Insert into dbo.LandevelTransExtViewData Values (6106,0,'B1','','FSP_Soc_LICExtView','Soc ExtView Component')");

                        // Address B1 is used here as in the first row, while the next statement
                        // uses H1 for its two rows; the column order warning above applies to
                        // every statement in this block.
                        sb.AppendLine(" Insert into dbo.LandevelTransExtViewData Values (6126,0,'B1','','FSP_Soc_ShareDividendBodyFillingExtView','Soc ExtView Component')");

                        // One statement inserts two rows by listing two value groups, so both
                        // succeed or both fail together.
                        sb.AppendLine(" Insert into dbo.LandevelTransExtViewData values (6119,0,'H1','','FSP_Soc_NoticesHeaderExtView','Soc ExtView Component'),\r\n" +
"                        (6118,0,'H1','','FSP_Soc_LoanTopupHeaderExtView','Soc ExtView Component')");

                        #endregion
                        // Leaves the Society block; none of these inserts check for existing rows,
                        // so a second run adds the rows again unless a constraint rejects them.
                        break;
                    #endregion

                    #region Foreign Exchnage
                    // Registers seventeen TransMetaData rows for menu item 8034, positions 1 to
                    // 17, each inserted by its own statement.
                    case GALBEVIKModule.ForeignExchange: // 99

                        #region TransMetaData
                        // The column list here puts TableName and TableColumnName before Address,
                        // unlike the Restaurant inserts, so the values follow this order. Several
                        // screen columns map onto differently named FProducts columns, for example
                        // Debit to Gross and Balance to SGST. ContraAccId appears twice, once on
                        // FHeader at H1 and once on FProducts.RackId at B1, told apart by table
                        // and address. BranchId, CurrencyId, the header ContraAccId, ExecutiveId
                        // and AccountId carry nonzero MstTypeId values; every other row, including
                        // the body ContraAccId, uses 0.
                        sb.AppendLine("Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'Inclusive','','FSecHeader','Inclusive','H0',0,'bool',1,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'Date','','FHeader','Date','H1',0,'Date',2,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'BranchId','Branch','FHeader','BranchId','H1',1101,'String',3,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'CurrencyId','Currency','FMultiCurrency','CurrencyId','H1',1187,'String',4,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'ExchangeRate','Exchange Rate','FMultiCurrency','ExchangeRate','H1',0,'Rate',5,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'ContraAccId','Ex Flu A/c','FHeader','ContraAccId','H1',110,'String',6,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'ExecutiveId','Executive','FHeader','ExecutiveId','H1',1106,'String',7,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'Remarks','Remarks','FHeader','Remarks','H1',0,'String',8,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'AccountId','Account','FProducts','ProductId','B1',110,'String',9,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'ContraAccId','Contra A/C','FProducts','RackId','B1',0,'String',10,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'Debit','Debit','FProducts','Gross','B1',0,'Amount',11,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'DebitInCC','Debit In CC','FProducts','AV','B1',0,'Amount',12,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'Credit','Credit','FProducts','GMD','B1',0,'Amount',13,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'CreditInCC','Credit In CC','FProducts','CGST','B1',0,'Amount',14,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'Balance','Balance','FProducts','SGST','B1',0,'Amount',15,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'BalanceInCC','Balance In CC','FProducts','IGST','B1',0,'Amount',16,0)\r\n" +
"Insert into dbo.TransMetaData (MenuItemId,ColumnName,Caption,TableName,TableColumnName,Address,MstTypeId,DataType,Position,JoinClause) values (8034,'ExchangeFluctuation','Exchange Fluctuation','FProducts','Net','B1',0,'Amount',17,0)");

                        #endregion

                        // Ends the ForeignExchange block; its seventeen statements are joined with
                        // line breaks inside a single AppendLine.
                        break;
                    #endregion
                }
            }
            // Returns the combined script for every matched module; an input list with no matching
            // module returns an empty string.
            return sb.ToString();

        }
        #endregion
    }
}
