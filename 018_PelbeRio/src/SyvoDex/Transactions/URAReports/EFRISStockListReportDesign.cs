/*
 * Describes the EFRIS stock comparison screen as data: a header row with three buttons, two blank
 * columns and a date label, and a body grid of read-only comparison columns. Everything is added
 * to the FTransFeaturesData passed in. The column names are the keys EFRISCurrentStockReportUC
 * relies on: ButtonProcess switches on Get, Import and GenerateSampleFile, the date label is found
 * as ShowDate, and grid rows are filled by the body column names. Renaming a column here without
 * changing those lookups leaves a button without its action or a grid column empty.
 */
using CalroVio.Enums;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISStockListReportDesign
    {
        IFContextMenu _icontextMenu;

        /// <summary>
        /// The cast yields null when the object does not implement IFContextMenu.
        /// </summary>
        public EFRISStockListReportDesign(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Mutates the given object and returns it. It adds layout rows 0 and 1, one header with
        /// its columns, and one body tab with seven columns.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)

        {
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 90 });
           


            #region Header
            var FHD = new HFD(0);
            FHD.RowDefinitions = 0;
            FHD.GBRequired = false;
            FHD.RequiredPopup = false;
            FHD.address = FTabs.H1.ToString();


            // Pre-increment numbers the header columns from 1: Get 1, blank 2, GenerateSampleFile
            // 3, Import 4, blank 5, ShowDate 6. All carry the H1 address, which is what makes
            // ButtonProcess's "H" prefix check match.
            int hd = 0;          
            configData.HeaderColsList.Add(GetBtn(++hd, FHD.address));
            configData.HeaderColsList.Add(GetEmpty(++hd, FHD.address));
            configData.HeaderColsList.Add(GetGenerateSampleFile(++hd, FHD.address));
            configData.HeaderColsList.Add(GetImportBtn(++hd, FHD.address));
            configData.HeaderColsList.Add(GetEmpty(++hd, FHD.address));
            configData.HeaderColsList.Add(GetShowDate(++hd, FHD.address));


            configData.HfdList.Add(FHD);
            #endregion

            #region Body

            var BFD = new BFD(1);
            BFD.TabName = "EFRIS Stock List";
            BFD.RowDefinitions = 1;
            BFD.RequiredFooter = 1;
            BFD.SetDonotShowFilterRow(1);
            BFD.address = FTabs.BodyD.ToString();

            BFD.RequiredDefaultRow = 0;
           

            // Each position is the list count before the add, so body columns are numbered from 0
            // in the order added: Branch 0, Code 1, Product 2, Measure Unit 3, E.Stock 4, Stock 5,
            // Variants Stock 6.
            BFD.bodyColsList.Add(GetBranch(BFD.bodyColsList.Count(), BFD.address));
            BFD.bodyColsList.Add(GetProductCode(BFD.bodyColsList.Count(), BFD.address));
            BFD.bodyColsList.Add(GetProductName(BFD.bodyColsList.Count(), BFD.address));
            BFD.bodyColsList.Add(GetMeasureUnit(BFD.bodyColsList.Count(), BFD.address));
            BFD.bodyColsList.Add(GetServerStockBalance(BFD.bodyColsList.Count(), BFD.address));
            BFD.bodyColsList.Add(GetClientStockBalance(BFD.bodyColsList.Count(), BFD.address));
            BFD.bodyColsList.Add(GetVariantsStockBalance(BFD.bodyColsList.Count(), BFD.address));
           
            configData.BfdList.Add(BFD);
            #endregion

            return configData;
        }


        /// <summary>
        /// A text column with a blank caption; it is added twice, so two header columns share the
        /// name "Empty".
        /// </summary>
        TransColumnPropertiesData GetEmpty(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Empty",
                DataType = FDataTypes.Text.ToString(),
                Caption = " ",
                Width = 150,
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// This caption is a warning that stays until AssignDateTextAndBackGround finds an import
        /// date and replaces the text. The width of 540 leaves room for either text.
        /// </summary>
        TransColumnPropertiesData GetShowDate(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ShowDate",
                DataType = FDataTypes.Text.ToString(),
                Caption = "**** Server Stock Not Updated, Please Update Server Stock ****",
                Width = 540,
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// The caption shows only "GSF", but ColumnName must stay "GenerateSampleFile" for
        /// ButtonProcess to run the sample file step.
        /// </summary>
        TransColumnPropertiesData GetGenerateSampleFile(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "GenerateSampleFile",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "GSF",
                ToolTip = "Generate Sample File"
            };
        }

        /// <summary>
        /// ColumnName "Import" triggers the replacement of the server stock table from the sheet.
        /// </summary>
        TransColumnPropertiesData GetImportBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Import",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Import",
                ToolTip = "Import EFRIS Server Current Stock"
            };
        }

        /// <summary>
        /// ColumnName "Get" triggers the rebuild of client stock and the grid fill; this button
        /// takes header position 1.
        /// </summary>
        TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "Get",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get",
                ToolTip = "Get Server And Client Current Stock Balances"
            };
        }

        /// <summary>
        /// The column is named ProductId but holds the product name, which the comparison query
        /// writes into ProductId with MstName.
        /// </summary>
        TransColumnPropertiesData GetProductName(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 250,
                Caption = "Product"
            };
        }

        TransColumnPropertiesData GetProductCode(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.ProductCode.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Code"
            };
        }

        TransColumnPropertiesData GetMeasureUnit(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "MeasureUnit",
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Measure Unit"
            };
        }

        /// <summary>
        /// Shows the stock imported from the server sheet; the comparison query returns it as
        /// ServerStockBalance.
        /// </summary>
        TransColumnPropertiesData GetServerStockBalance(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ServerStockBalance",
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                Caption = "E.Stock"
            };
        }

        /// <summary>
        /// Shows the ledger balance held in dbo.EFRIS_Client_CurrentStock.
        /// </summary>
        TransColumnPropertiesData GetClientStockBalance(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "ClientStockBalance",
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                Caption = "Stock"
            };
        }

        /// <summary>
        /// Shows server stock minus client stock, with a missing side counted as 0.
        /// </summary>
        TransColumnPropertiesData GetVariantsStockBalance(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = "VariantsStock",
                DataType = FDataTypes.Int.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                Caption = "Variants Stock"
            };
        }

        /// <summary>
        /// The column is named BranchId but shows the branch name returned by the comparison query.
        /// </summary>
        TransColumnPropertiesData GetBranch(int position, string address)
        {
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.BranchId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 250,
                Caption = "Branch"
            };
        }

    }
}
