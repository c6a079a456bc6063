/*
 * Defines small structs that each build one FMstColumnPropertiesData describing a column: a fixed
 * column name taken from FTMstCols, a caption, an editor data type and flags, with the caller
 * supplying position and address. Several FIMst variants give editable combo columns marked
 * required. Each BFD variant gives a read-only string column that reuses an FIMst column name and
 * sets a width of 150 or 130.
 */
using CalroVio.Enums;
using ZenviRex.Enums;
using ZenviRex.MastersData;

namespace ZenviRex.Views.MastersProperties
{
	/// <summary>
	/// Editable tab-name picker. It uses a single-choice combo, must be filled and is 150 wide;
	/// BFDTabName is the read-only display of the same column.
	/// </summary>
	public struct FIMstTabName
	{
		public FMstColumnPropertiesData colData;

		public FIMstTabName(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.TabName.ToString(), Caption = "Tab Name", DataType = FDataTypes.Combo.ToString(), Width = 150d, Position = position, Address = address, IsRequired = true };
		}
	}

	/// <summary>
	/// Read-only counterpart of FIMstTabName with the same column name and width. The value is
	/// shown as plain text, not picked from a combo.
	/// </summary>
	public struct BFDTabName
	{
		public FMstColumnPropertiesData colData;

		public BFDTabName(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.TabName.ToString(), Caption = "Tab Name", DataType = FDataTypes.String.ToString(), Width = 150d, Position = position, Address = address, IsReadOnly = true };
		}
	}

	/// <summary>
	/// Uses its own ReqTabName column and a multi-select combo. It is neither required nor
	/// read-only, so several tabs may be chosen or none.
	/// </summary>
	public struct FIMstReqTabName
	{
		public FMstColumnPropertiesData colData;

		public FIMstReqTabName(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.ReqTabName.ToString(), Caption = "Tab Name", DataType = FDataTypes.MultiCombo.ToString(), Width = 150d, Position = position, Address = address };
		}
	}

	/// <summary>
	/// This header data-type combo takes its editor type from FMstDataTypes, not FDataTypes. No
	/// width is set here.
	/// </summary>
	public struct FIMstHDataType
	{
		public FMstColumnPropertiesData colData;

		public FIMstHDataType(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.HDataType.ToString(), Caption = "Data Type", DataType = FMstDataTypes.Combo.ToString(), Position = position, Address = address, IsRequired = true };
		}
	}

	/// <summary>
	/// Required header address picker. It has the same caption as FIMstAddress but its own HAddress
	/// column and a combo editor.
	/// </summary>
	public struct FIMstHAddress
	{
		public FMstColumnPropertiesData colData;

		public FIMstHAddress(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.HAddress.ToString(), Caption = "Address", DataType = FDataTypes.Combo.ToString(), Position = position, Address = address, IsRequired = true };
		}
	}

	/// <summary>
	/// Shows the Address column as read-only text, unlike the required HAddress combo above.
	/// </summary>
	public struct FIMstAddress
	{
		public FMstColumnPropertiesData colData;

		public FIMstAddress(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.Address.ToString(), Caption = "Address", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true };
		}
	}

	/// <summary>
	/// Marked both read-only and required, so the value is checked but not typed by the user.
	/// </summary>
	public struct FIMstDataType
	{
		public FMstColumnPropertiesData colData;

		public FIMstDataType(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.DataType.ToString(), Caption = "Data Type", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true, IsRequired = true };
		}
	}

	/// <summary>
	/// Shares the DataType column name with FIMstDataType and BFDColDataType but is an editable,
	/// required combo.
	/// </summary>
	public struct FIMstColDataType
	{
		public FMstColumnPropertiesData colData;

		public FIMstColDataType(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.DataType.ToString(), Caption = "Data Type", DataType = FDataTypes.Combo.ToString(), Position = position, Address = address, IsRequired = true };
		}
	}

	/// <summary>
	/// Read-only DataType display, 130 wide, typed from FMstDataTypes.String.
	/// </summary>
	public struct BFDColDataType
	{
		public FMstColumnPropertiesData colData;

		public BFDColDataType(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.DataType.ToString(), Caption = "Data Type", DataType = FMstDataTypes.String.ToString(), Position = position, Address = address, Width = 130d, IsReadOnly = true };
		}
	}

	/// <summary>
	/// Required combo for ColumnType; BFDColumnType shows the same column read-only.
	/// </summary>
	public struct FIMstColumnType
	{
		public FMstColumnPropertiesData colData;

		public FIMstColumnType(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.ColumnType.ToString(), Caption = "Column Type", DataType = FDataTypes.Combo.ToString(), Position = position, Address = address, IsRequired = true };
		}
	}

	public struct BFDColumnType
	{
		public FMstColumnPropertiesData colData;

		public BFDColumnType(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.ColumnType.ToString(), Caption = "Column Type", DataType = FDataTypes.String.ToString(), Position = position, Address = address, IsReadOnly = true, Width = 130d };
		}
	}

	/// <summary>
	/// Check-box column with an empty caption, so its header shows no text.
	/// </summary>
	public struct FIMstOptions
	{
		public FMstColumnPropertiesData colData;

		public FIMstOptions(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.Options.ToString(), Caption = "", DataType = FDataTypes.CheckBox.ToString(), Position = position, Address = address };
		}
	}

	/// <summary>
	/// Plain string column for the master type name, 180 wide, with no required or read-only flag.
	/// </summary>
	public struct FIMstMstTypeName
	{
		public FMstColumnPropertiesData colData;

		public FIMstMstTypeName(int position, string address)
		{
			colData = new FMstColumnPropertiesData() { ColumnName = FTMstCols.MstTypeName.ToString(), Caption = "Mst Type Name", DataType = FDataTypes.String.ToString(), Position = position, Address = address, Width = 180d };
		}
	}
}
