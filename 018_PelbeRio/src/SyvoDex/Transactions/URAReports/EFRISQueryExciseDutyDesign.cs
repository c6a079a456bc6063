/*
 * Builds the layout for the excise duty screen. It has a header strip with two buttons, two
 * spacers and a status label, and below that a read-only grid of ten columns.
 * GetSystemDefinedColumns fills the FTransFeaturesData it receives and returns that same object,
 * adding one header definition and one body definition. Each column comes from a small private
 * factory that takes a position and the owning address. The ColumnName strings set here are the
 * keys EFRISQueryExciseDutyUC uses to route button clicks and to find the status label. The body
 * names also match the lowercase property names of ExciseDutyListData.
 */
using CalveRel.Constants;
using FI_TransDesigner.Helpers;
using FI_TransDesigner.Rules;
using FI_TransDesigner.TransData;
using CalroVio.Enums;
using System;
using System.Linq;
using System.Windows;
using FI_SessionLib.Constants;

namespace SyvoDex.Transactions.URAReports
{
    public class EFRISQueryExciseDutyDesign
    {
        private FI_TransDesigner.Rules.IFContextMenu _icontextMenu;

        public EFRISQueryExciseDutyDesign(object obj)
        {
            // The as-cast gives null, instead of throwing, when the object passed in does not
            // implement IFContextMenu.
            _icontextMenu = obj as FI_TransDesigner.Rules.IFContextMenu;
        }

        /// <summary>
        /// Every step uses Add on the lists already inside configData, so one call adds one full
        /// set of rows and columns. Call it once for each configuration object.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            // Row 0 holds the header (hfd0.RowDefinitions = 0) and row 1 holds the grid
            // (bdfd0.RowDefinitions = 1), with heights 10 and 90.
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 10 });
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 90 });

            configData.DefaultVS = "TP";

            HFD hfd0 = new HFD(0);
            // The address FTabs.H0.ToString() gives the enum name "H0". Its leading H is what lets
            // the screen's ButtonProcess accept clicks from these header buttons.
            hfd0.RowDefinitions = 0; hfd0.GBRequired = false; hfd0.RequiredPopup = false; hfd0.address = FTabs.H0.ToString();

            // Header positions are pre-incremented, so the five header columns get positions 1 to
            // 5: Get=1, spacer=2, GetExciseDuty=3, spacer=4, ShowDate=5.
            int cnt = 0;
            configData.HeaderColsList.Add(GetBtn(++cnt, hfd0.address));
            configData.HeaderColsList.Add(GetEmpty(++cnt, hfd0.address));
            configData.HeaderColsList.Add(GetEFRISBtn(++cnt, hfd0.address));
            configData.HeaderColsList.Add(GetEmpty(++cnt, hfd0.address));
            configData.HeaderColsList.Add(GetShowDate(++cnt, hfd0.address));
           
            configData.HfdList.Add(hfd0);

            BFD bdfd0 = new BFD(1);
            // The B1 address is the tab the screen fetches to fill the grid, so both must use
            // FTabs.B1.
            bdfd0.TabName = "Query Excise Duty Data"; bdfd0.RowDefinitions = 1; bdfd0.RequiredFooter = 1; bdfd0.address = FTabs.B1.ToString();
            // The filter row is hidden and no default row is requested, so rows only appear when
            // the screen adds them.
            bdfd0.SetDonotShowFilterRow(1); bdfd0.RequiredDefaultRow = 0;

            // Each body position is the list count read before the Add. The ten columns therefore
            // run from 0 to 9 in the order written: id=0, exciseDutyCode=1, goodService=2, …
            // timeFormat=9. Moving a line changes the positions of every later column.
            bdfd0.bodyColsList.Add(GetId(bdfd0.bodyColsList.Count(), bdfd0.address));
            bdfd0.bodyColsList.Add(GetExciseDutyCode(bdfd0.bodyColsList.Count(), bdfd0.address));
            bdfd0.bodyColsList.Add(GetGoodService(bdfd0.bodyColsList.Count(), bdfd0.address));
            bdfd0.bodyColsList.Add(GetParentCode(bdfd0.bodyColsList.Count(), bdfd0.address));
            bdfd0.bodyColsList.Add(GetEffectiveDate(bdfd0.bodyColsList.Count(), bdfd0.address));
            bdfd0.bodyColsList.Add(GetRateTax(bdfd0.bodyColsList.Count(), bdfd0.address));
            bdfd0.bodyColsList.Add(GetIsLeafNode(bdfd0.bodyColsList.Count(), bdfd0.address));
            bdfd0.bodyColsList.Add(GetNowTime(bdfd0.bodyColsList.Count(), bdfd0.address));
            bdfd0.bodyColsList.Add(GetDateFormat(bdfd0.bodyColsList.Count(), bdfd0.address));
            bdfd0.bodyColsList.Add(GetTimeFormat(bdfd0.bodyColsList.Count(), bdfd0.address));
           
            configData.BfdList.Add(bdfd0);

            return configData;
        }

        /// <summary>
        /// A label with a single-space caption and width 150. It is placed at positions 2 and 4 to
        /// sit between the buttons.
        /// </summary>
        private TransColumnPropertiesData GetEmpty(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Empty",
                DataType = FDataTypes.Label.ToString(),
                Caption = " ",
                Width = 150,
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// This caption is the warning text that stays up until a stored import date is found.
        /// EFRISQueryExciseDutyUC.AssignDateTextAndBackGround finds this label by the name ShowDate
        /// and replaces its text and style.
        /// </summary>
        private TransColumnPropertiesData GetShowDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "ShowDate",
                DataType = FDataTypes.Label.ToString(),
                Caption = "**** Server Query Excise Duty Not Updated, Please Update Query Excise Duty. ****",               
                Width = 580,
                Position = position,
                Address = address
            };
        }

        /// <summary>
        /// ButtonProcess matches the ColumnName GetExciseDuty to start the server fetch. Caption
        /// and ToolTip only affect what is displayed.
        /// </summary>
        private TransColumnPropertiesData GetEFRISBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "GetExciseDuty",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "Get ExciseDuty",
                ToolTip = "Get EFRIS Server Excise Duty"
            };
        }

        /// <summary>
        /// ButtonProcess matches the ColumnName Get to load the grid from the stored table. No
        /// width is set here, unlike the other header columns.
        /// </summary>
        private TransColumnPropertiesData GetBtn(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Get",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Caption = "Get"
            };
        }

        /// <summary>
        /// Hidden and read-only, so each row keeps its dateFormat value without showing it.
        /// </summary>
        private TransColumnPropertiesData GetDateFormat(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "dateFormat",
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                IsHidden = true,
                Caption = "date Format"
            };
        }



        /// <summary>
        /// ShortText type, so the effective date is shown exactly as the received text and is not
        /// parsed as a date.
        /// </summary>
        private TransColumnPropertiesData GetEffectiveDate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "effectiveDate",
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Effective Date"
            };
        }

        private TransColumnPropertiesData GetExciseDutyCode(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "exciseDutyCode",
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "Excise Duty Code"

            };
        }

        private TransColumnPropertiesData GetGoodService(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "goodService",
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Address = address,
                Width = 300,
                IsReadOnly = true,
                Caption = "Good Service"
            };
        }

        /// <summary>
        /// id sits first, at position 0, with a width of 160.
        /// </summary>
        private TransColumnPropertiesData GetId(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "id",
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Address = address,
                Width = 160,
                IsReadOnly = true,
                Caption = "Id"
            };
        }

        /// <summary>
        /// Typed as ShortText because isLeafNode arrives as a string in ExciseDutyListData.
        /// </summary>
        private TransColumnPropertiesData GetIsLeafNode(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "isLeafNode",
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "IsLeaf Node"
            };
        }

        private TransColumnPropertiesData GetNowTime(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "nowTime",
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Address = address,
                Width = 150,
                IsReadOnly = true,
                Caption = "Now Time"
            };
        }

        /// <summary>
        /// The method name differs from the column, but only the ColumnName rateText has to match
        /// the property of the same name in ExciseDutyListData.
        /// </summary>
        private TransColumnPropertiesData GetRateTax(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "rateText",
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Width = 150,
                Caption = "Rate Text"
            };
        }

        private TransColumnPropertiesData GetParentCode(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "parentCode",
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Address = address,
                IsReadOnly = true,
                Caption = "ParentCode"
            };
        }

        /// <summary>
        /// Hidden and read-only like dateFormat, so the value travels with the row but is not
        /// displayed.
        /// </summary>
        private TransColumnPropertiesData GetTimeFormat(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "timeFormat",
                DataType = FDataTypes.ShortText.ToString(),
                Position = position,
                Address = address,
                Width = 200,
                IsHidden = true,
                IsReadOnly = true,
                Caption = "Time Format"
            };
        }
    }
}
