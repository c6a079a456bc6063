// Stand-in for the Excel object model's Application: the Excel host program is not run; its workbooks are
// ClosedXML workbooks held in memory until they are saved.
using System;
using System.IO;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; }

        /// <summary>The folder a workbook saved under a bare file name goes to.</summary>
        public string DefaultFilePath { get; set; } = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);

        /// <summary>The sheets of the active (last opened or added) workbook.</summary>
        public Sheets Worksheets => ActiveWorkbook.Worksheets;

        /// <summary>The active sheet of the active workbook.</summary>
        public Worksheet ActiveSheet => ActiveWorkbook.Worksheets.Active;

        internal Workbook ActiveWorkbook => Workbooks.Active ?? throw new InvalidOperationException("No workbook is open.");

        /// <summary>Closes every open workbook without saving it.</summary>
        public void Quit()
        {
            Workbooks.CloseAll();
        }

        internal string ResolvePath(string fileName)
        {
            return Path.IsPathRooted(fileName) ? fileName : Path.Combine(DefaultFilePath ?? "", fileName);
        }
    }
}
