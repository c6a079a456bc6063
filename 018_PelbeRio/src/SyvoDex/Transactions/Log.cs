using System;
using System.IO;

namespace SyvoDex.Transactions
{
    /// <summary>
    /// The transaction log of the sales order screens: one time-stamped line per save or update,
    /// appended to Transactions.Log.txt beside the program, as the designer writes TransId.Log.txt.
    /// </summary>
    public static class Log
    {
        public static void WriteLog(string message)
        {
            File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "/Transactions.Log.txt",
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
        }
    }
}
