/*
 * Builds the layout for a drafts lookup window: two header groups and one body grid, returned as
 * FTransFeaturesData. Group H1 holds a date range with a Get button. Group H2 holds a draft number
 * box with Get and Clear buttons. Body B lists the matching drafts with a selection checkbox.
 * Column names come from DraftEnum and must match both the names ShowDraftsUC switches on and the
 * column aliases its SQL queries return.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using FI_TransDesigner.TransData;
using System;
using System.Linq;

namespace FI_TransDesigner.OtherWindows
{
    public struct ShowDraftsDesign
    {
        public FTransFeaturesData GetDraftDesignCols()
        {
            FTransFeaturesData _draftDesignCols = new FTransFeaturesData(0);
            // The three design rows have heights 15, 25 and 40. The groups refer to them by index
            // through RowDefinitions: H1 uses row 0, H2 row 1 and the body row 2.
            _draftDesignCols.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 15 });
            _draftDesignCols.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 25 });
            _draftDesignCols.DesignList.Add(new TransConfigDesignData { Row = 2, RowHeight = 40 });

            HFD _draftdateRange = new HFD(0)
            {
                GBName = "All Dranfts within the date range",
                address = FTabs.H1.ToString(),
                RowDefinitions = 0,
            };
            // Header positions grow from 1: FromDate 1, ToDate 2, GetData 3.
            int pos = 0;
            _draftDesignCols.HeaderColsList.Add(GetFromDate(++pos,_draftdateRange.address));
            _draftDesignCols.HeaderColsList.Add(GetToDate(++pos, _draftdateRange.address));
            _draftDesignCols.HeaderColsList.Add(GetBtn(++pos, _draftdateRange.address));
            HFD _draftDetails = new HFD(0)
            {
                GBName = "By Draft No",
                address = FTabs.H2.ToString(),
                RowDefinitions = 1,
            };
            // Count() is 3 at this point, so the draft number gets position 3. pos is also still
            // 3, so the two buttons after it get 4 and 5.
            _draftDesignCols.HeaderColsList.Add(GetDraftNo(_draftDesignCols.HeaderColsList.Count(),_draftDetails.address));
            _draftDesignCols.HeaderColsList.Add(GetBillNoBtn(++pos, _draftDetails.address));
            _draftDesignCols.HeaderColsList.Add(GetClearHeaderBtn(++pos, _draftDetails.address));

            // Body columns are positioned 1 to 6 in this order: Select, MenuItemName, DraftNo,
            // DraftDate, DraftId, UserName.
            BFD sd = new BFD(1);
            sd.TabName = "Bills";
            sd.RequiredFooter = 1;
            sd.address = FTabs.B.ToString();
            sd.SetDonotShowFilterRow(1);
            sd.RowDefinitions = 2;
            int bPos = 0;
            sd.bodyColsList.Add(GetSelect(++bPos, sd.address));
            sd.bodyColsList.Add(GetMenuItemName(++bPos, sd.address));
            sd.bodyColsList.Add(GetVoucherNo(++bPos, sd.address));
            sd.bodyColsList.Add(GetVoucherDate(++bPos, sd.address));
            sd.bodyColsList.Add(GetTransId(++bPos, sd.address));
            sd.bodyColsList.Add(GetUserName(++bPos, sd.address));
            // The groups and the body are added only after all their columns, in the order H1, H2,
            // then B.
            _draftDesignCols.HfdList.Add(_draftdateRange);
            _draftDesignCols.HfdList.Add(_draftDetails);
            _draftDesignCols.BfdList.Add(sd);
            return _draftDesignCols;
        }
        /// <summary>
        /// Both date fields are DateTime columns. ShowDraftsUC formats them as yyyy-MM-dd for its
        /// range query.
        /// </summary>
        private TransColumnPropertiesData GetFromDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.FromDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "From Date"
            };
        }
        private TransColumnPropertiesData GetToDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.ToDate.ToString(),
                DataType = FDataTypes.DateTime.ToString(),
                Position = position,
                Address = address,
                IsRequired = true,
                Caption = "To Date"
            };
        }
        /// <summary>
        /// The GetData name makes ShowDraftsUC run the date range search.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.GetData.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }
        /// <summary>
        /// The Clear name makes ShowDraftsUC clear the header and body and refocus the first
        /// control.
        /// </summary>
        private TransColumnPropertiesData GetClearHeaderBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.Clear.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Clear Fields"
            };
        }

        /// <summary>
        /// This second Get button is named Get rather than GetData, which routes it to the search
        /// by draft number.
        /// </summary>
        private TransColumnPropertiesData GetBillNoBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.Get.ToString(),
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }
        /// <summary>
        /// ShowDraftsUC also runs the number search when Enter is pressed in this DraftNo header
        /// field.
        /// </summary>
        private TransColumnPropertiesData GetDraftNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.DraftNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Draft No",
                IsRequired = true,
                Width = 120
            };
        }
        /// <summary>
        /// Checkbox column for picking rows; the header checkbox is turned off.
        /// </summary>
        private TransColumnPropertiesData GetSelect(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.Select.ToString(),
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Select",
                DoNotEnableHeaderCheckBox = true
            };
        }
        /// <summary>
        /// This body column reuses the DraftNo name, so it receives the query's DraftNo alias, the
        /// series and number joined by a space. Enter is disabled here.
        /// </summary>
        private TransColumnPropertiesData GetVoucherNo(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.DraftNo.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Draft No",
                IsReadOnly = true,
                Width = 120,
                DisableEnterKey = true
            };
        }
        private TransColumnPropertiesData GetUserName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.UserName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "User Name",
                IsReadOnly = true,
                Width = 150
            };
        }
        /// <summary>
        /// Holds the menu item name that the query returns through dbo.MenuItemName.
        /// </summary>
        private TransColumnPropertiesData GetMenuItemName(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.MenuItemName.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Menu Item Name",
                IsReadOnly = true,
                Width = 250
            };
        }
        /// <summary>
        /// This is a text column rather than a date column, because the query already returns the
        /// date as a dd-mm-yyyy string (style 105).
        /// </summary>
        private TransColumnPropertiesData GetVoucherDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.DraftDate.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "Draft Date",
                IsReadOnly = true,
                Width = 110
            };
        }
        /// <summary>
        /// Hidden column that carries each row's DraftId from the query result.
        /// </summary>
        private TransColumnPropertiesData GetTransId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = DraftEnum.DraftId.ToString(),
                DataType = FDataTypes.TextBox.ToString(),
                Position = position,
                Address = address,
                Caption = "DraftId",
                IsHidden = true,
                IsReadOnly = true
            };
        }
    }
}
