/*
 * Describes an import screen layout with two layout rows of height 10 and 90, one header group and
 * one body grid. The header group H0 holds four header columns. The body "Products" has a Delete
 * menu item, a footer, a default row, a hidden filter row and four required columns. Each LCI
 * struct wraps one column definition built in its constructor, and callers read its colData field.
 * Header and body positions both start at 1, not 0.
 */
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Helpers;
using System;
using CalroVio;

namespace PririTix.Masters
{
    public class LoanChargesTabImportDesignUC
    {
        IFContextMenu _icontextMenu;

        public LoanChargesTabImportDesignUC(object obj)
        {
            _icontextMenu = obj as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            configData.DefaultVS = "";
            configData.DesignList.Add(new TransConfigDesignData() { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData() { Row = 1, RowHeight = 90 });
            
            var header = new HFD(0);
            header.GBName = "";
            header.RowDefinitions = (int)Enums.Conditions.No;
            header.address = Enums.FTabs.H0.ToString();
            // headerPosi = (headerPosi + 1) both stores and yields the new value. Starting from 0,
            // the four header columns get positions 1, 2, 3 and 4.
            int headerPosi = 0;
            configData.HeaderColsList.Add(new LOSave(headerPosi = (headerPosi + 1), header.address).colData);
            configData.HeaderColsList.Add(new LOGSF(headerPosi = (headerPosi + 1), header.address).colData);
            configData.HeaderColsList.Add(new LOBrowse(headerPosi = (headerPosi + 1), header.address).colData);
            configData.HeaderColsList.Add(new LOClear(headerPosi = (headerPosi + 1), header.address).colData);
            configData.HfdList.Add(header);

            // The body is created with 1 while the header is created with 0. The body uses the
            // Body address, not a numbered tab.
            var body = new BFD(1);
            body.TabName = "Products";
            body.RequiredFooter = (int)Enums.Conditions.Yes;
            body.address = Enums.FTabs.Body.ToString();
            // The Delete item takes the body's address so it is tied to this grid.
            var lst = new CustomMenuItem(_icontextMenu, Enums.SysFFixedCols.Delete.ToString());
            lst.address = body.address;
            body._menuItemsList = new CustomMenuItem[1];
            body._menuItemsList[0] = lst;
            body.RowDefinitions = (int)Enums.Conditions.Yes;
            body.RequiredDefaultRow = (int)Enums.Conditions.Yes;
            body.SetDonotShowFilterRow((int)Enums.Conditions.Yes);
            // Uses the same increment-then-use pattern as the header, so the account no., account,
            // charges account and amount columns take positions 1 to 4 in that order.
            int bodyPosi = 0;
            body.bodyColsList.Add(new LCIAccNo((bodyPosi = (bodyPosi + 1)), body.address).colData);
            body.bodyColsList.Add(new LCIAccId((bodyPosi = (bodyPosi + 1)), body.address).colData);
            body.bodyColsList.Add(new LCIChargesAcc((bodyPosi = (bodyPosi + 1)), body.address).colData);
            body.bodyColsList.Add(new LCIChargesAmount((bodyPosi = (bodyPosi + 1)), body.address).colData);

            configData.BfdList.Add(body);
            return configData;
        }
    }

    /// <summary>
    /// Account number column shown as a button. It is required and, at 300, is the widest column in
    /// the body.
    /// </summary>
    public struct LCIAccNo
    {
        public TransColumnPropertiesData colData;

        public LCIAccNo(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LCICols.AccountNo.ToString(),
                Caption = "Account No",
                DataType = Enums.FDataTypes.Button.ToString(),
                Width = 300,
                Position = position,
                Address = address,
                IsRequired = true,
            };
        }
    }

    /// <summary>
    /// Combo column for the contra charges account. Its items come from the PaidAccounts master
    /// group, the same group used by the account column.
    /// </summary>
    public struct LCIChargesAcc
    {
        public TransColumnPropertiesData colData;
        public LCIChargesAcc(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LCICols.ChargesAccId.ToString(),
                Caption = "Charges Acc(Contra A/C)",
                DataType = Enums.FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(Enums.MstTypeGroups.PaidAccounts),
                },
            };
        }
    }

    /// <summary>
    /// Required account combo. It draws from PaidAccounts just like the charges account column, so
    /// both combos offer the same accounts.
    /// </summary>
    public struct LCIAccId
    {
        public TransColumnPropertiesData colData;
        public LCIAccId(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LCICols.AccountId.ToString(),
                Caption = "Account",
                DataType = Enums.FDataTypes.ComboBox.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Width = 150,
                MstTypeGroup = new MstType()
                {
                    Id = Convert.ToInt64(Enums.MstTypeGroups.PaidAccounts),
                },
            };
        }
    }

    /// <summary>
    /// Required decimal amount column. No Width is set, so it keeps whatever default
    /// TransColumnPropertiesData gives.
    /// </summary>
    public struct LCIChargesAmount
    {
        public TransColumnPropertiesData colData;
        public LCIChargesAmount(int position, string address)
        {
            colData = new TransColumnPropertiesData
            {
                ColumnName = LCICols.ChargesAmount.ToString(),
                Caption = "Amount",
                DataType = Enums.FDataTypes.Decimal.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
            };
        }
    }
}
