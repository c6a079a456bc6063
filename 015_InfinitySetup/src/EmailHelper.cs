/*
 * Sends plain-text email from a fixed sender account through a fixed SMTP host on port 587,
 * reading only the password from app settings. SendMailProcess appends a fixed suffix to the
 * caller's subject and hands everything to SendingMail. SendingMail builds the message, chooses
 * SSL and credential mode from the host name, sends it, and reports failures through MessageHelper
 * dialogs instead of exceptions.
 */
using ReleaseUpdateLib.SetupDataLibProject;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace InfinitySetup
{
    public class EmailHelper
    {
        string _fromMail = "sender@mailer.example";
        string _password = System.Configuration.ConfigurationManager.AppSettings["MailPassword"];
        string _cc = "";
        string _bcc = "";
        string _subject = " Authorised Code Verification";
        string _smtp = "smtp.live.com";
        int _portNo = 587;

        public EmailHelper()
        {
        }

        /// <summary>
        /// Returns true only when the send succeeds. For example, the subject "Setup" becomes
        /// "Setup Authorised Code Verification" because the suffix starts with a space.
        /// </summary>
        public bool SendMailProcess(string toMail, string body, string subject)
        {
            string sub = subject + _subject;
            return SendingMail(_smtp, _portNo, _fromMail, _password, toMail, _cc, _bcc, sub, body, new List<string>());
        }

        /// <summary>
        /// cc and bcc are added only when they are non-empty, and each path in filePathList becomes
        /// an attachment; SendMailProcess passes an empty list, so it attaches nothing.
        /// </summary>
        private bool SendingMail(string smtp, int portNo, string fromMail, string password,
                                      string toMail, string cc, string bcc, string subject, string body, List<string> filePathList)
        {
            MailMessage msg = new MailMessage(fromMail, toMail, subject, body);
            msg.IsBodyHtml = false;

            if (!string.IsNullOrEmpty(cc))
            {
                msg.CC.Add(cc);
            }
            if (!string.IsNullOrEmpty(bcc))
            {
                msg.Bcc.Add(bcc);
            }

            foreach (string file in filePathList)
            {
                msg.Attachments.Add(new Attachment(file));
            }

            NetworkCredential cret = new NetworkCredential(fromMail, password);
            SmtpClient client = new SmtpClient(smtp, portNo);

            try
            {
                // The three listed hosts get SSL with explicit credentials; any other host gets no
                // SSL and default credentials, and assigning Credentials below replaces those
                // defaults.
                if (smtp == "smtp.gmail.com" || smtp == "smtp.live.com" || smtp == "smtp.mail.yahoo.com")
                {
                    client.EnableSsl = true;
                    client.UseDefaultCredentials = false;
                }
                else
                {
                    client.EnableSsl = false;
                    client.UseDefaultCredentials = true;
                }

                try
                {
                    client.Credentials = cret;
                    try
                    {
                        client.Send(msg);
                        return true;
                    }
                    catch (Exception ex)
                    {
                        // The server's error text decides which dialog appears; every send failure
                        // then falls through to return false.
                        if (ex.Message.Contains("To continue sending messages, please sign in to your account"))
                        {
                            MessageHelper messageHelper = new MessageHelper();
                            messageHelper.MessageBox(CalroVio.Enums.MessageType.Validation, "Please Login Your Mail Account.");
                        }
                        else
                        {
                            MessageHelper messageHelper = new MessageHelper();
                            messageHelper.MessageBox(CalroVio.Enums.MessageType.Validation, "Please authenticate your mail account, we can't send a mail.");
                        }
                    }
                }
                catch
                {
                    MessageHelper messageHelper = new MessageHelper();
                    messageHelper.MessageBox(CalroVio.Enums.MessageType.Validation, "Invalid Sender MailId or Password.");
                }
            }
            catch
            {
                // Catches failures from the SSL and credential settings above, since send errors
                // are already handled by the inner catch.
                MessageHelper messageHelper = new MessageHelper();
                messageHelper.MessageBox(CalroVio.Enums.MessageType.Validation, "Internet Connection is not available,we can't send a mail.");
            }

            return false;
        }
    }
}
