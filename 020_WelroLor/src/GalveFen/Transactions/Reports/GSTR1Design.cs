/*
 * Builds the header layout for a GSTR1 report screen by filling a caller-supplied
 * FTransFeaturesData with two design rows, the default view name and eight header controls.
 * GetSystemDefinedColumns is the only public entry point, and each private Get* method returns one
 * column description. The call order in GetSystemDefinedColumns fixes each column's Position, and
 * every column shares the address of one header row.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CalroVio.Enums;
using CalveRel;
using CalveRel.Constants;

using FI_TransDesigner;
using FI_TransDesigner.TransData;
using FI_TransDesigner.Rules;

namespace GalveFen.Transactions.Reports
{
    public class GSTR1Design
    {
        /// <summary>
        /// Set only by the constructor; it stays null when the supplied object does not implement
        /// IFContextMenu.
        /// </summary>
        private IFContextMenu _icontextMenu;

        public GSTR1Design(object obj)
        {
            // The "as" cast yields null instead of throwing when obj is null or of another type,
            // so construction never fails on a wrong argument.
            _icontextMenu = obj as IFContextMenu;
        }

        /// <summary>
        /// Mutates configData in place and returns that same instance; a null argument throws at
        /// the first DesignList access. Each call appends again, so calling twice on one object
        /// duplicates the design rows, columns and header row.
        /// </summary>
        public FTransFeaturesData GetSystemDefinedColumns(FTransFeaturesData configData)
        {
            //Design properties
            configData.DesignList.Add(new TransConfigDesignData { Row = 0, RowHeight = 40});
            // Row 0 gets height 40 and row 1 gets height 60; these are appended after any entries
            // already in DesignList.
            configData.DesignList.Add(new TransConfigDesignData { Row = 1, RowHeight = 60});

            //General properties
            configData.DefaultVS = "GSTR1";

            //Header Data
            var headerList = new HFD(0)
            {
                RowDefinitions = 0,
                GBRequired = false,
                RequiredPopup = false,
                address = FTabs.H0.ToString()
            };

            // The pre-increment numbers positions from 1, so Month is 1, Year 2, Branch 3, HSNDesc
            // 4, ZRR 5, RS 6, View 7 and Generate 8. Reordering these calls changes the positions.
            int i = 0;
            // Every header column uses the address of the single header row added below, which
            // ties all eight controls to tab H0.
            configData.HeaderColsList.Add(GetMonths(++i, headerList.address));
            configData.HeaderColsList.Add(GetYear(++i, headerList.address));
            configData.HeaderColsList.Add(GetBranch(++i, headerList.address));
            configData.HeaderColsList.Add(GetHSNDesc(++i, headerList.address));
            configData.HeaderColsList.Add(GetZRR(++i, headerList.address));
            configData.HeaderColsList.Add(GetRS(++i, headerList.address));
            configData.HeaderColsList.Add(GetView(++i, headerList.address));
            configData.HeaderColsList.Add(GetGenerate(++i, headerList.address));

            //Header Rows
            configData.HfdList.Add(headerList);

            // The header row is added only after the columns that point to its address.
            return configData;
        }

        /// <summary>
        /// View is a checkbox and Generate a button, each 120 wide.
        /// </summary>
        private TransColumnPropertiesData GetView(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "View",
                DataType = FDataTypes.CheckBox.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "View"
            };
        }

        /// <summary>
        /// Follows the same pattern as View, differing only in name, caption and the Button data
        /// type.
        /// </summary>
        private TransColumnPropertiesData GetGenerate(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Generate",
                DataType = FDataTypes.Button.ToString(),
                Position = position,
                Address = address,
                Width = 120,
                Caption = "Generate"
            };
        }

        /// <summary>
        /// Gets its list from the MstTypeGroups.Months group, widened to long for MstType.Id, and
        /// is the widest column at 180.
        /// </summary>
        private TransColumnPropertiesData GetMonths(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Month",
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Months) },
                Position = position,
                Address = address,
                Width = 180,
                Caption = "Month"
            };
        }

        /// <summary>
        /// No Width is set, so it keeps whatever default TransColumnPropertiesData gives. Its
        /// lookup id comes from MstTypeId.FY rather than MstTypeGroups.
        /// </summary>
        private TransColumnPropertiesData GetYear(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "Year",
                DataType = FDataTypes.CCtrlV.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.FY) },
                Position = position,
                Address = address,
                Caption = "Year"
            };
        }

        /// <summary>
        /// The stored column name is BranchId while the caption shown is Branch, so the data and
        /// display names differ. Width is left at its default.
        /// </summary>
        private TransColumnPropertiesData GetBranch(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "BranchId",
                DataType = FDataTypes.ComboBox.ToString(),
                MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeId.Branches) },
                Position = position,
                Address = address,
                Caption = "Branch"
            };
        }

        /// <summary>
        /// This switch and the ZRR switch set no Width; only RS among the three switches sets one.
        /// </summary>
        private TransColumnPropertiesData GetHSNDesc(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "HSNDesc",
                DataType = FDataTypes.Switch.ToString(),
                Position = position,
                Address = address,
                Caption = "HSN Desc",
                ToolTip = "HSN On Description"
            };
        }

        private TransColumnPropertiesData GetZRR(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "IsZRR",
                DataType = FDataTypes.Switch.ToString(),
                Position = position,
                Address = address,
                Caption = "ZRR",
                ToolTip = "Zero Rate Required"
            };
        }

        /// <summary>
        /// The only column that also sets a CommonMst, carrying the name "1", along with an 80
        /// width.
        /// </summary>
        private TransColumnPropertiesData GetRS(int position, string address)
        {
            return new TransColumnPropertiesData
            {
                ColumnName = "IsRS",
                DataType = FDataTypes.Switch.ToString(),
                Position = position,
                Address = address,
                Width = 80,
                CommonMst = new CommonMstData{Name="1"},
                Caption = "RS",
                ToolTip = "Remove Space In InvoiceNo"
            };
        }
    }
}
