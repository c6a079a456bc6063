/*
 * Builds the grid column description for FMCGCols.LastSPieceRate as a dRate value that is both
 * read-only and hidden, at the position and address the caller passes.
 */
using CalroVio.Enums;
using BrasaVio.Masters;
using CalveRel.Constants;

namespace BrasaVio.Transactions
{
	public struct FMCGLSPieceRate
	{
		public TransColumnPropertiesData colData;
		public FMCGLSPieceRate(int position, string address)
		{
			colData = new TransColumnPropertiesData()
			{
				ColumnName = (FMCGCols.LastSPieceRate).ToString(),
				DataType = (FDataTypes.dRate).ToString(),
				Position = position,
				Address = address,
				Caption = "Last S Piece Rate",
				IsReadOnly = true,
				IsHidden = true,
			};
		}
	}
}
