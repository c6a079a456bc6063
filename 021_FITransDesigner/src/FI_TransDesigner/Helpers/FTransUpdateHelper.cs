using TellaDex;
using CalveRel;
using CalroVio.Enums;
using FI_TransDesigner.TransData;
using System.Windows;

namespace FI_TransDesigner.Helpers
{
    public struct FTransUpdateHelper : System.IDisposable
    {
        /// <summary>
        /// The helper holds nothing to release; it is disposable for the callers' using blocks.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Shows the update-reason window modally and returns it after it closes, so the caller can
        /// read what was entered.
        /// </summary>
        public OtherWindows.V2UpdateTransWindow UpdateTransactionReasonProcess()
        {
            OtherWindows.V2UpdateTransWindow cv = new OtherWindows.V2UpdateTransWindow();
           
            cv.cwin.ShowDialog();
            
            return cv;
        }
    }
}
