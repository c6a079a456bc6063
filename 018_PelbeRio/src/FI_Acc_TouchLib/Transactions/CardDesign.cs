/*
 * Supplies the base layout for the card accounts window: one design row 100 high and one header
 * field set with three row definitions, no group box and no popup. It defines no columns of its
 * own; CardWindowUC adds the per-account columns to this configuration at load time. The private
 * builders each describe a hidden, read-only column (party, branch or date) at the position and
 * address the caller passes.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using System;

namespace FI_Acc_TouchLib.Transactions
{
    public struct CardDesign
    {
        private IFContextMenu _iContextMenu;

        public CardDesign(object iContextMenu)
        {
            // The `as` cast yields null when the passed object does not implement IFContextMenu.
            _iContextMenu = iContextMenu as IFContextMenu;
        }

        public FTransFeaturesData GetSystemDefinedColumns()
        {
            FTransFeaturesData configData = new FTransFeaturesData(0);

            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 100});

            HFD h = new HFD(0);
            h.address = FTabs.Header.ToString();
            h.RowDefinitions = (int)HFDRowDefinitions.Three;
            h.GBRequired = false;
            h.RequiredPopup = false;

            configData.HfdList.Add(h);
            return configData;
        }

        private TransColumnPropertiesData GetAccountColData(int position, string address)
        {
            // Party lookup limited to the CC master type group, with a fixed width of 150.
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.AccountId.ToString(),
                DataType = FDataTypes.Lookup.ToString(),
                IsReadOnly = true,
                IsHidden = true,
                Caption = "Party",
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.CC) },
                Width = 150,
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData GetBranchColData(int position, string address)
        {
            // Unlike the party and date columns, branch is marked required while also being hidden
            // and read-only.
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.BranchId.ToString(),
                Caption = "Branch",
                DataType = FDataTypes.Listofint.ToString(),
                IsRequired = true,
                IsReadOnly = true,
                IsHidden = true,
                MstTypeGroup = new MstType() { Id = Convert.ToInt64(MstTypeGroups.Branch) },
                Position = position,
                Address = address
            };
        }
        private TransColumnPropertiesData GetDateColData(int position, string address)
        {
            // The date column carries only its type, position and address, with no caption or
            // width.
            return new TransColumnPropertiesData()
            {
                ColumnName = FCols.TransDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                IsReadOnly = true,
                IsHidden = true,
                Position = position,
                Address = address
            };
        }
    }
}
