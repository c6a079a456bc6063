/*
 * Builds the design of an ornament-details import screen. The layout has two design rows, a header
 * group holding four action columns, and one body grid. The grid has a Delete context-menu item
 * and five columns. The object passed to the constructor is kept as the context menu and handed to
 * that Delete item. GetSystemDefinedColumns fills the configData it receives and returns that same
 * object.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;


using FI_TransDesigner.Rules;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using CalroVio.Enums;
using PririTix.Helpers;
using System.Windows;
using ZenviRex.MastersData;

namespace PririTix.Masters
{
    public class Soc_OrnamentDetailsImportDesignUc
    {
        /// <summary>
        /// Set with the as operator, so it is null when the constructor argument is not an
        /// IFContextMenu, and that null then reaches the Delete menu item.
        /// </summary>
        private IFContextMenu _icontextMenu;
        public Soc_OrnamentDetailsImportDesignUc(Object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }
        #region SYSTEM DEFINED COLUMNS
        /// <summary>
        /// Ornament Details Import.
        /// </summary>
        /// <param name="configData">for get the transaction screen configure data</param>
        /// <returns></returns>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "";
            // Row 0 has height 10 for the header and row 1 has height 90 for the grid. DesignList
            // only grows, so calling the method twice on one configData adds both rows again.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10, });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 90 });

            #region Header
            HFD hfd = new HFD(0)
            {
                GBName = "",
                RowDefinitions = 0,
                address = FTabs.HD.ToString()
            };
            // Pre-increment gives the four header columns positions 1 to 4 in the order they are
            // added.
            int posH = 0;
            configData.HeaderColsList.Add(new LOSave(++posH, hfd.address).colData);
            configData.HeaderColsList.Add(new LOGSF(++posH, hfd.address).colData);
            configData.HeaderColsList.Add(new LOBrowse(++posH, hfd.address).colData);
            configData.HeaderColsList.Add(new LOClear(++posH, hfd.address).colData);
            // The header columns go straight into configData.HeaderColsList rather than into hfd;
            // only the group itself is added here.
            configData.HfdList.Add(hfd);
            #endregion

            #region Body
            BFD bfd = new BFD(1)
            {
                TabName = "Products",
                RequiredFooter = 1,
                address = FTabs.BLKGrid.ToString(),
            };


            // The Delete item gets the grid's address so it is attached to the body area rather
            // than the header.
            FI_TransDesigner.Helpers.CustomMenuItem menuItemDel = new FI_TransDesigner.Helpers.CustomMenuItem(_icontextMenu, "Delete");
            menuItemDel.address = bfd.address;

            // Replaces the grid's menu item list with an array holding only the Delete item.
            bfd._menuItemsList = new FI_TransDesigner.Helpers.CustomMenuItem[] { menuItemDel };

            bfd.RowDefinitions = 1;
            bfd.RequiredDefaultRow = 1;
            bfd.SetDonotShowFilterRow(1);

            // Positions run 1 to 5: account number, ornament, gross weight, net weight, narration.
            int posB = 0;
            bfd.bodyColsList.Add(new ODIAccNo(++posB, bfd.address).colData);
            bfd.bodyColsList.Add(new Helpers.SocOrnament(++posB, bfd.address).colData);
            bfd.bodyColsList.Add(new Helpers.SocGrossWeight(++posB, bfd.address).colData);
            bfd.bodyColsList.Add(new Helpers.SocNetWeight(++posB, bfd.address).colData);
            bfd.bodyColsList.Add(new Helpers.SocNarration(++posB, bfd.address).colData);
            configData.BfdList.Add(bfd);
            #endregion

            return configData;
        }
        #endregion
    }

    /// <summary>
    /// Required Combo column, width 300, bound through TableName and TableColumnName to the
    /// AccountId column of the FI_Trans_Soc_GoldDetails table.
    /// </summary>
    public struct ODIAccNo
    {
        public TransColumnPropertiesData colData;
        public ODIAccNo(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = ODICols.AccountNo.ToString(),
                Caption = "Account No",
                DataType = FDataTypes.Combo.ToString(),
                TableName = SocTables.FI_Trans_Soc_GoldDetails.ToString(),
                TableColumnName = FCols.AccountId.ToString(),
                Width = 300,
                Position = position,
                Address = address,
                IsRequired = true
            };
        }
    }
}
