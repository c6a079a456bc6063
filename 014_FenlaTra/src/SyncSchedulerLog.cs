using System;
using System.IO;

namespace FenlaTra
{
    /// <summary>
    /// This writes scheduler messages to a monthly text file under _syncLogFilePath. For example, a
    /// March 2024 run appends to SyncLogFileMarch2024.txt. Every failure is swallowed, so logging
    /// never throws.
    /// </summary>
    public static class SyncSchedulerLog
    {
        public static void WriteErrorLog(Exception ex)
        {
            StreamWriter sw = null;
            try
            {
                string sLogFormat = CalroVio.Enums.LoginUserSessionForDataLib._syncLogFilePath;

                // The month name comes from the current culture, so the file name depends on the
                // machine's language settings.
                string sYear = DateTime.Now.ToString("MMMM") + DateTime.Now.Year.ToString();

                string sPathName = sLogFormat + "\\" + "SyncLogFile" + sYear + ".txt";

                DirectoryInfo dirQuery = new DirectoryInfo(sLogFormat);

                // The log directory is created on first use.
                if (!dirQuery.Exists)
                {
                    dirQuery.Create();
                }


                // The file is opened in append mode, so each call adds one line.
                sw = new StreamWriter(sPathName, true);

                // A null ex.Source throws here, and the catch below absorbs that, so the entry is
                // lost.
                sw.WriteLine(DateTime.Now.ToString() + ":" + ex.Source.ToString().Trim() + ";" + ex.Message.ToString());
                sw.Flush();
                sw.Close();
            }
            catch
            {

            }


        }
        public static void WriteErrorLog(string Message)
        {
            try
            {
                string sLogFormat = CalroVio.Enums.LoginUserSessionForDataLib._syncLogFilePath;

                string sYear = DateTime.Now.ToString("MMMM") + DateTime.Now.Year.ToString();

                string sPathName = sLogFormat + "\\" + "SyncLogFile" + sYear + ".txt";

                DirectoryInfo dirQuery = new DirectoryInfo(sLogFormat);

                if (!dirQuery.Exists)
                {
                    dirQuery.Create();
                }


                StreamWriter sw = new StreamWriter(sPathName, true);

                // Each line is prefixed with the local time in the current culture's default
                // format.
                sw.WriteLine(DateTime.Now.ToString() + ":" + Message);
                sw.Flush();
                sw.Close();
            }
            catch
            {

            }


        }
    }
}
