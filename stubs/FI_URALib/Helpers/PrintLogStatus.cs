// Stand-in (FI_URALib): the EFRIS interface log, one text file a day under EFRISLogs beside the program.
using System;
using System.IO;

namespace FI_URALib.Helpers
{
    public static class PrintLogStatus
    {
        /// <summary>
        /// Appends a time-stamped entry for the interface code to today's log file.
        /// </summary>
        public static void WriteStatusToFile(string int_Code, string content)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EFRISLogs");
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd") + ".txt");
            File.AppendAllText(file, DateTime.Now.ToString("HH:mm:ss") + " [" + int_Code + "] " + content + Environment.NewLine);
        }
    }
}
