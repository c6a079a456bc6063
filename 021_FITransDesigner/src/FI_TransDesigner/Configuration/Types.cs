/*
 * Builds column descriptions for a configuration grid, one small struct per column. Each
 * constructor fills a new TransColumnPropertiesData with a column name taken from an FConfigCols
 * member's ToString, a caption, an editor type from FDataTypes, and the caller's position and
 * address. Most constructors also set a width. Callers order the columns through the position
 * argument and read the result from the public colData field. The structs share no state and do
 * not depend on one another, so they can be built in any order. Renaming an FConfigCols member
 * changes the stored column name.
 */
using CalroVio.Enums;
using CalveRel.Constants;
using System;

namespace FI_TransDesigner.Configuration
{
    //--- Configurations TAB Start ---//
    public struct FConfigTabName
    {
        /// <summary>
        /// Holds the finished column description that callers read after construction. The
        /// parameterless default of the struct skips the constructor below, so a default instance
        /// leaves colData at its default value.
        /// </summary>
        public TransColumnPropertiesData colData;
        /// <summary>
        /// The constructor copies position and address as given, with no checks, so a negative,
        /// duplicate or null value reaches colData unchanged. For example, new FConfigTabName(0,
        /// addr) yields a read-only TextBox column at position 0 with width 130, named by
        /// FConfigCols.TabName.
        /// </summary>
        public FConfigTabName(int position, string address)
        {
            // colData is assigned before any property is set on it, which also meets C#'s rule
            // that a struct constructor assigns every field.
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.TabName.ToString();
            colData.Caption = "Tab Name";
            colData.DataType = FDataTypes.TextBox.ToString();
            colData.Position = position;
            colData.Address = address;
            // Only this struct sets IsReadOnly; every other struct in this file leaves it at
            // TransColumnPropertiesData's default.
            colData.IsReadOnly = true;
            colData.Width = 130;
        }
    }
    /// <summary>
    /// Follows the tab name pattern, but IsReadOnly is not set here.
    /// </summary>
    public struct FConfigGBName
    {
        public TransColumnPropertiesData colData;
        public FConfigGBName(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.GBName.ToString();
            colData.Caption = "GB Name";
            colData.DataType = FDataTypes.TextBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
        }
    }

    /// <summary>
    /// Uses the Numeric editor type, like the column span, row and column definition and body
    /// height columns.
    /// </summary>
    public struct FConfigRowSpan
    {
        public TransColumnPropertiesData colData;
        /// <summary>
        /// Position and address pass through unvalidated, as in every constructor here.
        /// </summary>
        public FConfigRowSpan(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.RowSpan.ToString();
            colData.Caption = "Row Span";
            colData.DataType = FDataTypes.Numeric.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
        }
    }

    public struct FConfigColSpan
    {
        public TransColumnPropertiesData colData;
        public FConfigColSpan(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.ColSpan.ToString();
            colData.Caption = "Col Span";
            colData.DataType = FDataTypes.Numeric.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
        }
    }
    /// <summary>
    /// Uses a YesNo editor under the RequiredPopup column name with width 130.
    /// </summary>
    public struct FConfigRequiredPopup
    {
        public TransColumnPropertiesData colData;
        public FConfigRequiredPopup(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.RequiredPopup.ToString();
            colData.Caption = "Required Popup";
            colData.DataType = FDataTypes.YesNo.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
        }
    }
    public struct FConfigGridLength
    {
        public TransColumnPropertiesData colData;
        public FConfigGridLength(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.GridLength.ToString();
            // The caption reads "Auto Adjust" while the column name stays GridLength, so
            // grid code must match on the name, not the caption.
            colData.Caption = "Auto Adjust";
            colData.DataType = FDataTypes.YesNo.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
        }
    }
    /// <summary>
    /// Numeric column stored under FConfigCols.RowDefinition, so the struct's short name differs
    /// from the stored name.
    /// </summary>
    public struct FConfigRowDefi
    {
        public TransColumnPropertiesData colData;
        public FConfigRowDefi(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.RowDefinition.ToString();
            colData.Caption = "Row Def";
            colData.DataType = FDataTypes.Numeric.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
        }
    }
    /// <summary>
    /// Numeric column stored under FConfigCols.ColDefinition, the column counterpart of the row
    /// definition struct.
    /// </summary>
    public struct FConfigColDefi
    {
        public TransColumnPropertiesData colData;
        public FConfigColDefi(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.ColDefinition.ToString();
            colData.Caption = "Col Def";
            colData.DataType = FDataTypes.Numeric.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Width = 130;
        }
    }
    /// <summary>
    /// Sets no Width, so this column keeps TransColumnPropertiesData's default width. The caption
    /// is assigned last, which has no effect on the result because each assignment is independent.
    /// </summary>
    public struct FHIsPopupColumn
    {
        public TransColumnPropertiesData colData;
        public FHIsPopupColumn(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.IsPopupColumn.ToString();
            colData.DataType = FDataTypes.YesNo.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Popup Col";
        }
    }
    /// <summary>
    /// Its column name comes from the FConfigCols member FConfigMaxBodyHeight, which shares the
    /// struct's own name. It sets no Width.
    /// </summary>
    public struct FConfigMaxBodyHeight
    {
        public TransColumnPropertiesData colData;
        public FConfigMaxBodyHeight(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.FConfigMaxBodyHeight.ToString();
            colData.DataType = FDataTypes.Numeric.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Body Height";
        }
    }
    /// <summary>
    /// A YesNo column 120 wide, unlike the 130 used by most of the earlier columns.
    /// </summary>
    public struct FConfigDonotShowFilterRow
    {
        public TransColumnPropertiesData colData;
        public FConfigDonotShowFilterRow(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.DonotShowFilterRow.ToString();
            colData.DataType = FDataTypes.YesNo.ToString();
            colData.Position = position;
            colData.Address = address;
            // The caption and the column name do not use the same wording. Code that reads this
            // value goes by DonotShowFilterRow.
            colData.Caption = "Show filter Row";
            colData.Width = 120;
        }
    }
    /// <summary>
    /// Its 140 width matches the row modify and default row columns, which also have longer
    /// captions.
    /// </summary>
    public struct FConfigDonotRequiredRowDetele
    {
        public TransColumnPropertiesData colData;
        public FConfigDonotRequiredRowDetele(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.DonotRequiredRowDelete.ToString();
            colData.DataType = FDataTypes.YesNo.ToString();
            colData.Position = position;
            colData.Address = address;
            // The YesNo value here is stored under the DonotRequiredRowDelete column name.
            colData.Caption = "Disable Row Delete";
            colData.Width = 140;
        }
    }
    /// <summary>
    /// A YesNo column stored under DonotRequiredRowModify with the caption "Disable Row Modify".
    /// </summary>
    public struct FConfigDonotRequiredRowModify
    {
        public TransColumnPropertiesData colData;
        public FConfigDonotRequiredRowModify(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.DonotRequiredRowModify.ToString();
            colData.DataType = FDataTypes.YesNo.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Disable Row Modify";
            colData.Width = 140;
        }
    }
    /// <summary>
    /// A YesNo column stored under RequiredDefaultRow, 140 wide.
    /// </summary>
    public struct FConfigRequiredDefaultRow
    {
        public TransColumnPropertiesData colData;
        public FConfigRequiredDefaultRow(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.RequiredDefaultRow.ToString();
            colData.DataType = FDataTypes.YesNo.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Req Default Row";
            colData.Width = 140;
        }
    }
    /// <summary>
    /// A ComboBox column with a width of 200, the widest in this file.
    /// </summary>
    public struct FConfigSummaryView
    {
        public TransColumnPropertiesData colData;
        public FConfigSummaryView(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            // The column name is SummaryView, which the screen's ButtonProcess matches on a body
            // row.
            colData.ColumnName = FConfigCols.SummaryView.ToString();
            colData.DataType = FDataTypes.ComboBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Summary View";
            colData.Width = 200;
        }
    }
    /// <summary>
    /// A ComboBox column stored under MobileSave.
    /// </summary>
    public struct FIMobileSave
    {
        public TransColumnPropertiesData colData;
        public FIMobileSave(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.MobileSave.ToString();
            colData.DataType = FDataTypes.ComboBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Mobile Save";
            // Only this struct sets ToolTip; the others leave it at TransColumnPropertiesData's
            // default.
            colData.ToolTip = "Save screen configuration for mobile app";
            colData.Width = 120;
        }
    }
    /// <summary>
    /// A ComboBox column stored under MobileGet, 120 wide, with no tooltip, unlike its save
    /// counterpart.
    /// </summary>
    public struct FIMobileGet
    {
        public TransColumnPropertiesData colData;
        public FIMobileGet(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            colData.ColumnName = FConfigCols.MobileGet.ToString();
            colData.DataType = FDataTypes.ComboBox.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Mobile Get";
            colData.Width = 120;
        }
    }
    /// <summary>
    /// A YesNo column that sets no Width, so it keeps TransColumnPropertiesData's default width,
    /// like the popup and body height columns.
    /// </summary>
    public struct FReqKeyBoard
    {
        public TransColumnPropertiesData colData;
        public FReqKeyBoard(int position, string address)
        {
            colData = new TransColumnPropertiesData();
            // The column name is ReqKeyboard with a lower-case b, unlike the struct name
            // FReqKeyBoard.
            colData.ColumnName = FConfigCols.ReqKeyboard.ToString();
            colData.DataType = FDataTypes.YesNo.ToString();
            colData.Position = position;
            colData.Address = address;
            colData.Caption = "Req Keyboard";
        }
    }
}
