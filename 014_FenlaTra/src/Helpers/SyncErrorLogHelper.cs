/*
 * Appends one time-stamped, tab-separated line per call to a daily text file in a SyncFiles folder
 * under the application base directory. The message is followed by a status word looked up from a
 * numeric id.
 */
using System;
using System.IO;

namespace FenlaTra.Helpers
{
    public class SyncErrorLogHelper
    {
        #region Variables

        #endregion

        #region Events

        #endregion

        #region Functions

        /// <summary>
        /// The line is Message, a space, then the status word, so id 2 with "Tools" logs "Tools
        /// Ended". The file name is SyncLogFile followed by two-digit day, two-digit month and
        /// four-digit year with no separators. Any exception is swallowed, so a failed write never
        /// reaches the caller.
        /// </summary>
        public void SyncErrorLog(string Message, int id)
        {
            try
            {
                string message = Message + " " + GetStatus(id);
                string timeString = string.Format("{0:HH:mm:ss}", DateTime.Now);

                string path = AppDomain.CurrentDomain.BaseDirectory + "SyncFiles";

                #region Date wise day wise log files

                string localPath = path + "\\SyncLogFile" + DateTime.Now.ToString("dd") + DateTime.Now.ToString("MM") + DateTime.Now.Year.ToString() + ".txt";
                DirectoryInfo dir = new DirectoryInfo(path);
                // The folder is created first so that the writers below can open a file inside it.
                if (!dir.Exists)
                    dir.Create();

                if (File.Exists(localPath))
                {
                    using (StreamWriter w = File.AppendText(localPath))
                    {
                        w.WriteLine(timeString + "\t" + message);
                    }
                }
                else
                {
                    // Opening in append mode also creates the file, so both branches end with the
                    // line added at the end.
                    StreamWriter w = new StreamWriter(localPath, true);
                    w.WriteLine(timeString + "\t" + message);
                    w.Flush();
                    w.Close();
                }
                #endregion
            }
            catch
            {

            }

        }



        /// <summary>
        /// Ids 1, 2 and 3 map to a word. Any other id gives an empty string, which leaves a
        /// trailing space after the message.
        /// </summary>
        private string GetStatus(int id)
        {
            switch (id)
            {
                case 1: return "Started";
                case 2: return "Ended";
                case 3: return "Failed";
                default: return string.Empty;
            }
        }

        #endregion
    }
}
