using CalroVio.Enums;
using DorbeVio;
using FI_MessageLib.Helper;

namespace FenlaTra.Helpers
{
    /// <summary>
    /// Messages of the sync: shown to the user in a message box, or, when the sync runs under the
    /// scheduler (where nobody sees a box), written to the sync log instead.
    /// </summary>
    public class SynMSGHelper
    {
        private MSGHelper _msgh = new MSGHelper();

        /// <summary>
        /// A progress or state message of the sync.
        /// </summary>
        public void CommonMsg(string message)
        {
            Show(MessageType.Information, message);
        }

        /// <summary>
        /// A message the user must act on (for example to log in again).
        /// </summary>
        public void CommonMessageBox(string message)
        {
            Show(MessageType.Message, message);
        }

        private void Show(MessageType messageType, string message)
        {
            if (LoginUserSessionForDataLib._isSchedulerSync)
            {
                HostManager.WriteServiceLog("Sync \n", message);
            }
            else
            {
                _msgh.MessageBox(messageType, message);
            }
        }
    }
}
