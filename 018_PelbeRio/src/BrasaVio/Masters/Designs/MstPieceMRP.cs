/*
 * Describes one editable grid column for the piece MRP value. The constructor fills a single
 * column-properties object with a fixed name, the quantity data type and a caption, and takes the
 * column's position and address from the caller.
 */
using CalroVio;
using CalroVio.Enums;
using BrasaVio.Transactions;
using ZenviRex;
using ZenviRex.Designs;
using CalveRel.Constants;
using BrasaVio.General;
using System.Windows;
using FI_DataLib;
using static BrasaVio.General.FMCGFunctions;

using static CalroVio.Transactions;
using System.Windows.Controls;
using DevExpress.Xpf.Grid.Hierarchy;
using TellaDex.Helpers;


namespace BrasaVio.Masters.Designs
{
    public struct MstPieceMRP
    {
        public TransColumnPropertiesData colData;
        public MstPieceMRP(int position, string address)
        {
            // ColumnName holds the enum member's name, because ToString on an enum returns the
            // name, not its number.
            colData = new TransColumnPropertiesData()
            {
                ColumnName = FMCGCols.PieceMRP.ToString(),
                DataType = FDataTypes.F_QTY.ToString(),
                Position = position,
                Address = address,
                Caption = "Piece MRP",
                IsReadOnly = false
            };//Setting Column Data for Transaction Designer
        }
    }
}
