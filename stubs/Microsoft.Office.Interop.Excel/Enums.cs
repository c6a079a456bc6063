// Stand-in for the Excel object model's enums: only the members the code names.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlExclusive = 3 }
    public enum XlHAlign { xlHAlignCenter = -4108 }
    public enum XlVAlign { xlVAlignCenter = -4108 }
    public enum XlBorderWeight { xlThin = 2 }
}
