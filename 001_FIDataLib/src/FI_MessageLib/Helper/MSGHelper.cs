using CalroVio.Enums;
using FI_DataLib;
using System;
using System.Windows;

namespace FI_MessageLib.Helper
{
    /// <summary>
    /// The application's message boxes: each call shows FI_DataLib's CustomMessageBox as a dialog over
    /// the main window and waits for it. The forms that ask return true only when the first (OK) button
    /// closed the box; Escape, X and the second button give false. A struct holding nothing: many callers
    /// keep an MSGHelper field that they never assign, and its default value serves them.
    /// </summary>
    public struct MSGHelper : IDisposable
    {
        /// <summary>Shows the message with an OK button only.</summary>
        public void MessageBox(MessageType msgType, string content)
        {
            ShowDialog(() => new CustomMessageBox(msgType, content));
        }

        /// <summary>OK and Cancel buttons; true when OK was clicked.</summary>
        public bool MessageBox(MessageType msgType, string content, bool OKnCancel)
        {
            return ShowDialog(() => new CustomMessageBox(msgType, content, OKnCancel));
        }

        /// <summary>Two buttons with the given captions (for example "Yes" and "No"); true for the first.</summary>
        public bool MessageBox(MessageType msgType, string content, string okTitle, string closeTitle)
        {
            return ShowDialog(() => new CustomMessageBox(msgType, content, okTitle, closeTitle));
        }

        /// <summary>The button captions as an array: the first is the OK button, the second the closing one.</summary>
        public bool MessageBox(MessageType msgType, string content, string[] buttonTitles)
        {
            string okTitle = buttonTitles != null && buttonTitles.Length > 0 ? buttonTitles[0] : "OK";
            string closeTitle = buttonTitles != null && buttonTitles.Length > 1 ? buttonTitles[1] : "Cancel";
            return MessageBox(msgType, content, okTitle, closeTitle);
        }

        /// <summary>Shows the message as a toast that closes by itself.</summary>
        public void ToastMessage(MessageType msgType, string content)
        {
            new ToastMSGHelper().ToastMessage(msgType, content);
        }

        /// <summary>The message followed by the line that tells the user to contact support.</summary>
        public string LandevelContactsNo(string message)
        {
            return message + Environment.NewLine + "Please contact the support team.";
        }

        /// <summary>Holds nothing to release; callers may keep it in a using block.</summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Builds and shows the box on the UI thread (callers include worker threads), owned by the main
        /// window when that is shown.
        /// </summary>
        private static bool ShowDialog(Func<CustomMessageBox> create)
        {
            Application app = Application.Current;
            if (app != null && !app.Dispatcher.CheckAccess())
            {
                return app.Dispatcher.Invoke(() => ShowDialog(create));
            }
            CustomMessageBox msgboxInstance = create();
            Window owner = app?.MainWindow;
            if (owner != null && owner != msgboxInstance && owner.IsVisible)
            {
                msgboxInstance.Owner = owner;
            }
            msgboxInstance.ShowDialog();
            return msgboxInstance.OKClicked;
        }
    }
}
