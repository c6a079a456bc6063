/*
 * Holds one small struct per transaction-grid column. Each struct builds a single
 * TransColumnPropertiesData in its constructor, and the caller copies out colData, using the
 * public colData field as the only state. Caption, data type, width, flags and, for many columns,
 * the table and column they map to are fixed in these constructors. Position and address are the
 * only inputs and pass through unchanged, so the caller decides where each column sits.
 * Constructors that take an extra bool set only IsReadOnly and otherwise match their two-argument
 * twin. The three tax-rate columns also consult ZRAHelper when they are built.
 */
using CalroVio.Enums;
using BrasaVio.Masters;
using TellaDex.Helpers;
using CalveRel.Constants;
using System;

namespace BrasaVio.Transactions
{
	/// <summary>
	/// Piece MRP column, editable and stored in FI_Trans_FMCG_Products. The formula in
	/// FMCGMRPAmount refers to this column by name.
	/// </summary>
	public struct FMCGMRP
	{
		public TransColumnPropertiesData colData;
		public FMCGMRP(int position, string address)
		{
			this.colData = new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.PieceMRP.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				Position = position,
				Address = address,
				Caption = "Piece MRP",
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),// Products
				TableColumnName = FMCGCols.PieceMRP.ToString(),
				Width=100,
			};
		}
	}

	/// <summary>
	/// Derived amount column. It has no table mapping and is hidden and read-only, so it is never
	/// entered directly.
	/// </summary>
	public struct FMCGMRPAmount
	{
		public TransColumnPropertiesData colData;
		public FMCGMRPAmount(int position, string address)
		{
			this.colData = new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.MRPAmount.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				FormulaNew = FMCGCols.QtyInBU.ToString() + "*" + FMCGCols.PieceMRP.ToString(),
				Position = position,
				Address = address,
				Caption = "Piece MRP Amount",
				Width = 100,
				IsHidden=true,
				IsReadOnly=true
			};
		}
	}

	/// <summary>
	/// Quantity column used as the left operand of the MRP amount formula. It is read-only, has no
	/// table mapping here and is shown in the grid, unlike its free-quantity sibling.
	/// </summary>
	public struct FMCGQtyInBu
	{
		public TransColumnPropertiesData colData;
		public FMCGQtyInBu(int position, string address)
		{
			this.colData = new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.QtyInBU.ToString(),
				DataType = FDataTypes.dDecimal.ToString(),
				Position = position,
				Address = address,
				Caption = "Case Qty Or Piece Qty",
				Width = 100,
				IsReadOnly=true,
			};
		}
	}

	/// <summary>
	/// Free quantity in the same unit as QtyInBU. It is hidden and read-only, and it is not
	/// referenced by any formula in this file.
	/// </summary>
	public struct FMCGFreeQtyInBu
	{
		public TransColumnPropertiesData colData;
		public FMCGFreeQtyInBu(int position, string address)
		{
			this.colData = new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.FreeQtyInBU.ToString(),
				DataType = FDataTypes.dDecimal.ToString(),
				Position = position,
				Address = address,
				Caption = "Case Free Qty Or Piece Free Qty",
				Width = 100,
				IsReadOnly = true,
				IsHidden=true
			};
		}
	}

	/// <summary>
	/// Total quantity column. It is the only quantity column here marked IsRequired, while still
	/// being read-only, so its value must come from elsewhere than user entry.
	/// </summary>
	public struct FMCGCPTotalQty
	{
		public TransColumnPropertiesData colData;
		public FMCGCPTotalQty(int position, string address)
		{
			this.colData = new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.TotalQty.ToString(),
				DataType = FDataTypes.dDecimal.ToString(),
				Position = position,
				Address = address,
				Caption = "Total Qty",
				Width = 100,
				IsReadOnly = true,
				IsRequired=true
			};
		}
	}

	/// <summary>
	/// Batch balance column typed dLong rather than dDecimal. It is 80 wide against the 100 used by
	/// most columns here, and it is read-only with no table mapping.
	/// </summary>
	public struct FMCGBatchBalQty
	{
		public TransColumnPropertiesData colData;
		public FMCGBatchBalQty(int position, string address)
		{
			this.colData = new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.BatchBalQty.ToString(),
				DataType = FDataTypes.dLong.ToString(),
				Position = position,
				Address = address,
				Caption = "Batch Bal Qty",
				Width = 80,
				IsReadOnly = true
			};
		}
	}

	/// <summary>
	/// Discount rate stored in FI_Trans_FMCG_Products under FTableColumns.DiscRate. This overload
	/// leaves IsReadOnly at the default of TransColumnPropertiesData.
	/// </summary>
	public struct DiscRate
	{
		public TransColumnPropertiesData colData;
		public DiscRate(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.DiscRate.ToString(),
				Caption = "Disc Rate",
				DataType = FDataTypes.dRate.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.DiscRate.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				EditCatogery=EditCatogery.TransTable.ToString()
			};

		}
		/// <summary>
		/// Same column as the two-argument overload, with IsReadOnly set from the caller. Any
		/// change to one overload must be repeated in the other, because they share no code.
		/// </summary>
		public DiscRate(int position, string address,bool isReadonly)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.DiscRate.ToString(),
				Caption = "Disc Rate",
				DataType = FDataTypes.dRate.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.DiscRate.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				EditCatogery=EditCatogery.TransTable.ToString(),
				IsReadOnly = isReadonly
			};

		}
	}

	/// <summary>
	/// Discount amount column typed dMaoney and stored in the products table. No Caption is set, so
	/// the grid gets whatever TransColumnPropertiesData uses when Caption is empty.
	/// </summary>
	public struct Disc
	{
		public TransColumnPropertiesData colData;
		public Disc(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.Disc.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.Disc.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
		/// <summary>
		/// Matches the two-argument Disc constructor except that IsReadOnly comes from the caller.
		/// </summary>
		public Disc(int position, string address,bool isReadOnly)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.Disc.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.Disc.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				IsReadOnly = isReadOnly,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
	}
	/// <summary>
	/// Read-only discount amount with no table mapping and no caption, in the TransTable edit
	/// category like the other discount columns.
	/// </summary>
	public struct DiscAmount
	{
		public TransColumnPropertiesData colData;
		public DiscAmount(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.DiscAmount.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				IsReadOnly = true,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
	}
	/// <summary>
	/// Piece PDisc rate column under FMCGCols.PiecePDiscRate. It is typed as money despite the rate
	/// in its caption, and it has no table mapping, edit category or read-only flag.
	/// </summary>
	public struct BDiscPPieceRate
	{
		public TransColumnPropertiesData colData;
		public BDiscPPieceRate(int position, string address)
		{
			colData = new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.PiecePDiscRate.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				Caption = "Piece PDisc Rate"
			};
		}
	}
	/// <summary>
	/// Per-piece discount stored in the products table under its own FMCGCols name, not an
	/// FTableColumns entry.
	/// </summary>
	public struct DiscPerPiece
	{
		public TransColumnPropertiesData colData;
		public DiscPerPiece(int position, string address)
		{
			this.colData = new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.DiscPerPiece.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				Caption = "Disc/Piece",
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FMCGCols.DiscPerPiece.ToString(),
			};
		}
	}

	/// <summary>
	/// Hidden additional discount rate. The caption here is "Addl DiscRate", while the
	/// three-argument overload uses "Addl Disc Rate", so the shown text depends on which
	/// constructor the caller picks.
	/// </summary>
	public struct AddlDiscRate
	{
		public TransColumnPropertiesData colData;	
		public AddlDiscRate(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.AddlDiscRate.ToString(),
				Caption = "Addl DiscRate",
				DataType = FDataTypes.dRate.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.AddlDiscRate.ToString(),
				Position = position,
				Address = address,
				IsHidden = true,
				Width = 100,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
		/// <summary>
		/// Same hidden column as above, with IsReadOnly taken from the caller.
		/// </summary>
		public AddlDiscRate(int position, string address,bool isReadonly)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.AddlDiscRate.ToString(),
				Caption = "Addl Disc Rate",
				DataType = FDataTypes.dRate.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.AddlDiscRate.ToString(),
				Position = position,
				Address = address,
				IsHidden = true,
				Width = 100,
				EditCatogery = EditCatogery.TransTable.ToString() ,
				IsReadOnly = isReadonly
			};
		}
	}

	/// <summary>
	/// Hidden additional discount amount stored in the products table. It has no caption, like
	/// Disc.
	/// </summary>
	public struct AddlDisc
	{
		public TransColumnPropertiesData colData;	
		public AddlDisc(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.AddlDisc.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.AddlDisc.ToString(),
				Position = position,
				Address = address,
				IsHidden = true,
				Width = 100,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
		/// <summary>
		/// Caller-controlled read-only variant of AddlDisc. All other settings match the
		/// two-argument form.
		/// </summary>
		public AddlDisc(int position, string address,bool isReadOnly)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.AddlDisc.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.AddlDisc.ToString(),
				Position = position,
				Address = address,
				IsHidden = true,
				Width = 100,
				IsReadOnly = isReadOnly,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
	}
	/// <summary>
	/// The caption reads Spl Disc, but the column name and the stored column are both
	/// FMCGCols.SchDisc. Code that looks the column up by name must use SchDisc.
	/// </summary>
	public struct FMCGSplDisc
	{
		public TransColumnPropertiesData colData;
		public FMCGSplDisc(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.SchDisc.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FMCGCols.SchDisc.ToString(),
				Caption = "Spl Disc",
				Position = position,
				Address = address,
				IsHidden = true,
				Width = 100,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
		/// <summary>
		/// Same as the two-argument FMCGSplDisc, plus IsReadOnly from the caller.
		/// </summary>
		public FMCGSplDisc(int position, string address,bool isReadOnly)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.SchDisc.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FMCGCols.SchDisc.ToString(),
				Caption = "Spl Disc",
				Position = position,
				Address = address,
				IsHidden = true,
				Width = 100,
				IsReadOnly = isReadOnly,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
	}
	/// <summary>
	/// Hidden rate column stored under FMCGCols.SchDiscRate. This overload types it as dRate.
	/// </summary>
	public struct FMCGSplDiscRate
	{
		public TransColumnPropertiesData colData;
		public FMCGSplDiscRate(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.SchDiscRate.ToString(),
				DataType = FDataTypes.dRate.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FMCGCols.SchDiscRate.ToString(),
				Caption = "Spl Disc Rate",
				Position = position,
				Address = address,
				IsHidden = true,
				Width = 100,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
		/// <summary>
		/// This overload sets the data type to dMaoney rather than dRate, so the two constructors
		/// do not produce identical columns apart from IsReadOnly.
		/// </summary>
		public FMCGSplDiscRate(int position, string address,bool isReadOnly)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.SchDiscRate.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FMCGCols.SchDiscRate.ToString(),
				Caption = "Spl Disc Rate",
				Position = position,
				Address = address,
				IsHidden = true,
				Width = 100,
				IsReadOnly = isReadOnly,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
	}

	/// <summary>
	/// Read-only AV column stored in the products table, typed as money.
	/// </summary>
	public struct AV
	{
		public TransColumnPropertiesData colData;
		public AV(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.AV.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.AV.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				IsReadOnly = true,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
	}

	/// <summary>
	/// CGST rate column, hidden and read-only by default, stored in the products table.
	/// </summary>
	public struct CGSTRate
	{
		public TransColumnPropertiesData colData;
		public CGSTRate(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.CGSTRate.ToString(),
				DataType = FDataTypes.dRate.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.CGSTRate.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				IsHidden = true,
				IsReadOnly = true,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
			// A new ZRAHelper is created on every construction. When ZRAValidation returns true,
			// the caption becomes Excise Rate. The column stays hidden either way, because
			// IsHidden is already true above.
			if (new ZRAHelper().ZRAValidation())
			{
				colData.Caption = "Excise Rate";
				colData.IsHidden = true;
			}
		}
	}

	/// <summary>
	/// SGST rate column, hidden and read-only unless the ZRAHelper check below passes.
	/// </summary>
	public struct SGSTRate
	{
		public TransColumnPropertiesData colData;
		public SGSTRate(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.SGSTRate.ToString(),
				DataType = FDataTypes.dRate.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.SGSTRate.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				IsHidden = true,
				IsReadOnly = true,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
			// This runs after the initializer, so its values replace those set above. When
			// ZRAValidation is true, this is the only one of the three tax-rate columns that
			// becomes visible, and it is captioned VAT Rate.
			if (new ZRAHelper().ZRAValidation())
			{
				colData.IsHidden = false;
				colData.Caption="VAT Rate";
			}
		}
	}

	/// <summary>
	/// IGST rate column, hidden and read-only and stored in the products table.
	/// </summary>
	public struct IGSTRate
	{
		public TransColumnPropertiesData colData;
		public IGSTRate(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.IGSTRate.ToString(),
				DataType = FDataTypes.dRate.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.IGSTRate.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				IsHidden = true,
				IsReadOnly = true,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
			// When ZRAValidation is true, IsHidden is set to true again. IGSTRate therefore stays
			// hidden whatever the check returns.
			if (new ZRAHelper().ZRAValidation())
			{
				colData.IsHidden = true;
			}
		}
	}

	/// <summary>
	/// Cess rate column stored under FCols.CessRate in the products table, hidden and read-only.
	/// </summary>
	public struct FMCGCessRate
	{
		public TransColumnPropertiesData colData;
		public FMCGCessRate(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.CessRate.ToString(),
				DataType = FDataTypes.dRate.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FCols.CessRate.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				IsHidden = true,
				IsReadOnly = true,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
	}

	/// <summary>
	/// Cess amount with no table mapping, hidden and read-only like its rate column.
	/// </summary>
	public struct FMCGCess
	{
		public TransColumnPropertiesData colData;
		public FMCGCess(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.Cess.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				IsHidden = true,
				IsReadOnly = true,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
	}

	/// <summary>
	/// Rate column for cess per thousand quantity. It is stored in the products table under
	/// FCols.CessPer1KQty and is hidden and read-only.
	/// </summary>
	public struct FMCGCessPer1KQty
	{
		public TransColumnPropertiesData colData;

		public FMCGCessPer1KQty(int position,string address)
		{
			colData = new TransColumnPropertiesData()
			{
				ColumnName = FCols.CessPer1KQty.ToString(),
				DataType = FDataTypes.dRate.ToString(),
				Caption = "Cess Per Thousand",
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FCols.CessPer1KQty.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				IsHidden = true,
				IsReadOnly = true,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
	}

	/// <summary>
	/// Amount companion to FMCGCessPer1KQty. It has no table mapping and is hidden and read-only.
	/// </summary>
	public struct FMCGCessPer1KAmount
	{
		public TransColumnPropertiesData colData;
		public FMCGCessPer1KAmount(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.CessPer1KAmount.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				Caption = "Cess Per Thousand Amount",
				Position = position,
				Address = address,
				Width = 100,
				IsHidden = true,
				IsReadOnly = true,
				EditCatogery = EditCatogery.TransTable.ToString()
			};
		}
	}

	/// <summary>
	/// MRP column stored under FTableColumns.MRP. It is distinct from FMCGMRP, which uses
	/// FMCGCols.PieceMRP. This overload leaves IsReadOnly at its default.
	/// </summary>
	public struct MRP
	{
		public TransColumnPropertiesData colData;
		public MRP(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.MRP.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.MRP.ToString(),
				Position = position,
				Address = address,
				Width = 100
			};
		}
		/// <summary>
		/// Same MRP column with IsReadOnly chosen by the caller.
		/// </summary>
		public MRP(int position,string address,bool isReadonly)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.MRP.ToString(),
				DataType = FDataTypes.dMaoney.ToString(),
				TableName = FMCGTables.FI_Trans_FMCG_Products.ToString(),
				TableColumnName = FTableColumns.MRP.ToString(),
				Position = position,
				Address = address,
				Width = 100,
				IsReadOnly = isReadonly
			};
		}
	}

	/// <summary>
	/// Required reason column typed dMstType. It is stored in FTransReasons rather than the
	/// products table.
	/// </summary>
	public struct FMCGReason
	{
		public TransColumnPropertiesData colData;
		public FMCGReason(int position, string address)
		{
			this.colData = new TransColumnPropertiesData()
			{
				ColumnName = FCols.Reason.ToString(),
				DataType = FDataTypes.dMstType.ToString(),
				MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Reasons) },
				TableName = FMCGTables.FTransReasons.ToString(),
				TableColumnName = FMCGCols.Reason.ToString(),
				Caption = "Reason",
				Position = position,
				Address = address,
				IsRequired = true
			};
		}
	}

	/// <summary>
	/// Required free-text comments, stored in FTransReasons next to the reason column.
	/// </summary>
	public struct FMCGComments
	{
		public TransColumnPropertiesData colData;
		public FMCGComments(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.Comments.ToString(),
				DataType = FDataTypes.dVarcharText.ToString(),
				TableName = FMCGTables.FTransReasons.ToString(),
				TableColumnName = FCols.Comments.ToString(),
				Caption = "Comments",
				Position = position,
				Address = address,
				IsRequired = true
			};
		}
	}

	/// <summary>
	/// Required bill-discount account. It is stored in FI_Trans_FMCG_SalesHeader, grouped under
	/// Expenses by id only, and marked as a popup column for the FMCGERP version.
	/// </summary>
	public struct FMCGBillDiscAccount
	{
		public TransColumnPropertiesData colData;
		public FMCGBillDiscAccount(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.BillDiscAccId.ToString(),
				DataType = FDataTypes.dAccountId.ToString(),
				Caption = "BillDisc A/C",
				IsRequired = true,
				MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Expenses) },
				TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
				TableColumnName = FMCGCols.BillDiscAccId.ToString(),
				Position = position,
				Address = address,
				Version = Convert.ToInt32(FMCGVersion.FMCGERP),
				EditCatogery = EditCatogery.TransTable.ToString(),
				IsPopupColumn=true
			};
		}
	}

	/// <summary>
	/// Required cash account in the sales header. Its MstType carries both an Id and a Name, taken
	/// from two MstTypeGroups members. Unlike the bill-discount and UPI accounts, it sets no edit
	/// category.
	/// </summary>
	public struct FMCGCashAccount
	{
		public TransColumnPropertiesData colData;
		public FMCGCashAccount(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.CashAccId.ToString(),
				DataType = FDataTypes.dAccountId.ToString(),
				Caption = "Cash A/C",
				MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.CashAtHand), Name= MstTypeGroups.CashInHand.ToString() },
				TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
				TableColumnName = FMCGCols.CashAccId.ToString(),
				Position = position,
				Address = address,
				IsRequired = true,
				Version = Convert.ToInt32(FMCGVersion.FMCGERP),
				IsPopupColumn = true
			};
		}
	}

	/// <summary>
	/// Required card account in the sales header. Id and Name both come from MstTypeGroups.Bank, so
	/// it shares its group with the UPI account.
	/// </summary>
	public struct FMCGCardAccount
	{
		public TransColumnPropertiesData colData;
		public FMCGCardAccount(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.CardAccId.ToString(),
				DataType = FDataTypes.dAccountId.ToString(),
				Caption = "Card A/C",
				MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Bank), Name = MstTypeGroups.Bank.ToString() },
				TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
				TableColumnName = FMCGCols.CardAccId.ToString(),
				Position = position,
				Address = address,
				IsRequired=true,
				Version = Convert.ToInt32(FMCGVersion.FMCGERP),
				IsPopupColumn=true
			};
		}
	}

	/// <summary>
	/// Required UPI account in the sales header, in the Bank group like the card account. It also
	/// sets the TransTable edit category.
	/// </summary>
	public struct FMCGUPIAccount
	{
		public TransColumnPropertiesData colData;
		public FMCGUPIAccount(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.UPIAccId.ToString(),
				DataType = FDataTypes.dAccountId.ToString(),
				IsRequired = true,
				Caption = "UPI A/C",
				MstTypeGroup = new MstType { Id = Convert.ToInt64(MstTypeGroups.Bank), Name = MstTypeGroups.Bank.ToString() },
				TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
				TableColumnName = FMCGCols.UPIAccId.ToString(),
				Position = position,
				Address = address,
				EditCatogery = EditCatogery.TransTable.ToString(),
				Version = Convert.ToInt32(FMCGVersion.FMCGERP),
				IsPopupColumn = true
			};
		}
	}

	/// <summary>
	/// Hidden, read-only customer id typed dMstCustomer. It is the only customer column in this
	/// file mapped to a table, FI_Trans_FMCG_SalesHeader.
	/// </summary>
	public struct FMCGCustomerId
	{
		public TransColumnPropertiesData colData;
		public FMCGCustomerId(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.CustomerId.ToString(),
				DataType = FDataTypes.dMstCustomer.ToString(),
				Position = position,
				Address = address,
				IsReadOnly=true,
				IsHidden=true,
				TableName= FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
				TableColumnName = FMCGCols.CustomerId.ToString(),
				IsPopupColumn = true
			};
		}
	}

	/// <summary>
	/// Visible read-only customer name with no table mapping. It is not a popup column, unlike the
	/// address fields.
	/// </summary>
	public struct FMCGCustName
	{
		public TransColumnPropertiesData colData;
		public FMCGCustName(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.CustName.ToString(),
				DataType = FDataTypes.dVarcharText.ToString(),
				Caption = "Customer",
				Position = position,
				Address = address,
				IsReadOnly = true
			};
		}
	}

	/// <summary>
	/// Visible read-only mobile number, built the same way as the customer name.
	/// </summary>
	public struct FMCGCustMobileNo
	{
		public TransColumnPropertiesData colData;
		public FMCGCustMobileNo(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.CustMobileNo.ToString(),
				DataType = FDataTypes.dVarcharText.ToString(),
				Caption = "Mobile No",
				Position = position,
				Address = address,
				IsReadOnly = true
			};
		}
	}

	/// <summary>
	/// First address line: hidden, read-only and shown as a popup column, with no table mapping.
	/// </summary>
	public struct FMCGCustAddress1
	{
		public TransColumnPropertiesData colData;
		public FMCGCustAddress1(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.CustAddress1.ToString(),
				DataType = FDataTypes.dVarcharText.ToString(),
				Caption = "Address1",
				Position = position,
				Address = address,
				IsReadOnly = true,
				IsHidden=true,
				IsPopupColumn=true
			};
		}
	}
	/// <summary>
	/// Second address line, with the same flags as Address1.
	/// </summary>
	public struct FMCGCustAddress2
	{
		public TransColumnPropertiesData colData;
		public FMCGCustAddress2(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.CustAddress2.ToString(),
				DataType = FDataTypes.dVarcharText.ToString(),
				Caption = "Address2",
				Position = position,
				Address = address,
				IsReadOnly = true,
				IsHidden=true,
				IsPopupColumn=true
			};
		}
	}
	/// <summary>
	/// Third address line, with the same flags as the other address columns.
	/// </summary>
	public struct FMCGCustAddress3
	{
		public TransColumnPropertiesData colData;
		public FMCGCustAddress3(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.CustAddress3.ToString(),
				DataType = FDataTypes.dVarcharText.ToString(),
				Caption = "Address3",
				Position = position,
				Address = address,
				IsReadOnly = true,
				IsHidden = true,
				IsPopupColumn=true
			};
		}
	}

	/// <summary>
	/// Customer GSTN text: hidden, read-only and popup, with no table mapping.
	/// </summary>
	public struct FMCGCustGSTN
	{
		public TransColumnPropertiesData colData;
		public FMCGCustGSTN(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.CustGSTN.ToString(),
				DataType = FDataTypes.dVarcharText.ToString(),
				Caption = "GSTN",
				Position = position,
				Address = address,
				IsReadOnly = true,
				IsHidden=true,
				IsPopupColumn=true
			};
		}
	}
	/// <summary>
	/// Customer state column. It takes its name from FCols rather than FMCGCols and is typed
	/// dWideString, not dVarcharText, while keeping the same hidden, read-only and popup flags as
	/// the other customer details.
	/// </summary>
	public struct FMCGCustState
	{
		public TransColumnPropertiesData colData;
		public FMCGCustState(int position,string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FCols.CustState.ToString(),
				DataType = FDataTypes.dWideString.ToString(),
				Caption = "State",
				Position = position,
				Address = address,
				IsReadOnly = true,
				IsHidden=true,
				IsPopupColumn=true
			};
		}
	}

	/// <summary>
	/// Cash amount stored in the sales header. It is the only column here with font settings, drawn
	/// bold at size 14, and it has no read-only or required flag.
	/// </summary>
	public struct FMCGCash
	{
		public TransColumnPropertiesData colData;
		public FMCGCash(int position, string address)
		{
			this.colData= new TransColumnPropertiesData()
			{
				ColumnName = FMCGCols.CashAmt.ToString(),
				Caption = "Cash",
				DataType = FDataTypes.dMaoney.ToString(),
				Position = position,
				Address = address,
				FontWeight = "Bold",
				FontSize = 14,
				TableName = FMCGTables.FI_Trans_FMCG_SalesHeader.ToString(),
				TableColumnName = FMCGCols.CashAmt.ToString()
			};
		}
	}
}
