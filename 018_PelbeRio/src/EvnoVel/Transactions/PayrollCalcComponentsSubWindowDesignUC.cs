/*
 * Describes the "Calculated" sub-window layout for an employee's calculated pay components.
 * GetCalculatedPayCompenentCols builds a new FTransFeaturesData with two row heights and a header
 * holding the employee picker borrowed from the absolute sub-window. Its body grid at B1 holds the
 * component, a hidden formula, the formula amount, the slab value and a hidden monetary amount.
 * None of the five body columns set a table binding. The three column structs not shared with the
 * absolute sub-window are defined alongside.
 */
using System.Collections.Generic;
using System.Linq;
using ZenviRex.Controls;
using EvnoVel.Masters;
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;

namespace EvnoVel.Transactions
{
    public struct PayrollCalcComponentsSubWindowDesignUC
    {
        /// <summary>
        /// Null when the argument does not implement IFContextMenu.
        /// </summary>
        private IFContextMenu _iContextMenu;

        public PayrollCalcComponentsSubWindowDesignUC(object iContextMenu)
        {
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetCalculatedPayCompenentCols()
        {
            FTransFeaturesData configData = new FTransFeaturesData();

            #region ExtraBlocks
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 30 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 70 });
            // An empty default is set explicitly, whereas the transaction designs use "GPSB" and
            // "AS".
            configData.DefaultVS = "";


            HFD header = new HFD(0);
            header.GBName = "Header";
            header.RowDefinitions = 0;
            header.address = FTabs.H0.ToString();
            int headerPosition = 0;
            // Reuses the absolute sub-window's employee struct at header position 1, so the header
            // keeps that column's table binding, required flag and read-only flag.
            configData.HeaderColsList.Add(new AbsoluteEmployee(++headerPosition, header.address).colData);
            configData.HfdList.Add(header);

            BFD bodA = new BFD(1);
            bodA.TabName = "Calculated";
            bodA.address = FTabs.B1.ToString();
            bodA.RowDefinitions = 1;
            bodA.RequiredFooter = 1;
            bodA.SetDonotShowFilterRow(1);
            

            #endregion

            // Each position is the list count read before its Add, so on an empty list the five
            // columns get positions 0 to 4, one lower than the ++position numbering used by the
            // other grids. Inserting or removing a line renumbers the later columns automatically.
            bodA.bodyColsList.Add(new PRCalcPayComponent(bodA.bodyColsList.Count, bodA.address).colData);
            bodA.bodyColsList.Add(new PRCalcFormulaVariant(bodA.bodyColsList.Count, bodA.address).colData);
            bodA.bodyColsList.Add(new PRCalcFormulaAmt(bodA.bodyColsList.Count, bodA.address).colData);
            bodA.bodyColsList.Add(new PRCalcSlabValue(bodA.bodyColsList.Count, bodA.address).colData);
            bodA.bodyColsList.Add(new AbsoluteMonetaryAmount(bodA.bodyColsList.Count, bodA.address).colData);
            configData.BfdList.Add(bodA);

            return configData;
        }


        /// <summary>
        /// Returns a new empty list on every call.
        /// </summary>
        internal List<ScreenLevelFunctionalityData> GetSalesLedgerFunctionality(FTransFeaturesData configData)
        {
            return new List<ScreenLevelFunctionalityData>();
        }
    }

    

    /// <summary>
    /// Same settings as PRPayComponent, but without TableName or TableColumnName.
    /// </summary>
    public struct PRCalcPayComponent
    {
        public TransColumnPropertiesData colData;

        public PRCalcPayComponent(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.PayComponentId.ToString(),
                DataType = FDataTypes.PickList.ToString(),
                Position = position, Address = address,
                Caption = "Pay Component",
                Width = 150,
                IsRequired = true,
                IsReadOnly = true,
            };
        }
    }

    

    /// <summary>
    /// Read-only currency column with no footer flag, unlike the amount columns that set
    /// RequiredFooter.
    /// </summary>
    public struct PRCalcSlabValue
    {
        public TransColumnPropertiesData colData;

        public PRCalcSlabValue(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.SlabValue.ToString(),
                DataType = FDataTypes.FCurrency.ToString(),
                Position = position, Address = address,
                Caption = "Slab Value",
                Width = 100,
                IsReadOnly = true
            };
        }
    }

    /// <summary>
    /// Read-only currency column with no table binding and no footer flag, placed between the
    /// hidden formula and the slab value.
    /// </summary>
    public struct PRCalcFormulaAmt
    {
        public TransColumnPropertiesData colData;

        public PRCalcFormulaAmt(int position, string address)
        {
            colData = new TransColumnPropertiesData()
            {
                ColumnName = PRTansCols.FormulaAmount.ToString(),
                DataType = FDataTypes.FCurrency.ToString(),
                Position = position, Address = address,
                Caption = "Formula Amt",
                Width = 100,
                IsReadOnly = true
            };
        }
    }
}
