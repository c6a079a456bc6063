/*
 * Sends a plain-text mail over SMTP with optional CC, BCC and file attachments, and reports
 * failures during setup and sending through a warning message box. It returns true only when Send
 * completes; every caught failure shows a warning and returns false.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

public class EmailHelper
{
    private FI_MessageLib.Helper.MSGHelper msh;

    public EmailHelper()
    {
        msh = new FI_MessageLib.Helper.MSGHelper();
    }

    public bool SendingMail(string smtp, int portNo, string fromMail, string password, string toMail, string cc, string bcc, string subject, string body, List<string> filePathList)
    {
        MailMessage smMail = new MailMessage(fromMail, toMail, subject, body);
        smMail.IsBodyHtml = false;
        if (!string.IsNullOrEmpty(cc))
        {
            smMail.CC.Add(cc);
        }
        if (!string.IsNullOrEmpty(bcc))
        {
            smMail.Bcc.Add(bcc);
        }
       
        // The message and its attachments are built before any try block, so an exception while
        // opening an attachment file reaches the caller.
        foreach (string strPath in filePathList)
        {
            smMail.Attachments.Add(new Attachment(strPath));
        }

        NetworkCredential nc = new NetworkCredential(fromMail, password);
        SmtpClient sc = new SmtpClient(smtp, portNo);
        try
        {
            // Only these three host names get SSL with explicit credentials; any other server is
            // contacted without SSL and with default credentials switched on.
            if (smtp == "smtp.gmail.com" || smtp == "smtp.live.com" || smtp == "smtp.mail.yahoo.com")
            {
                sc.EnableSsl = true;
                sc.UseDefaultCredentials = false;
            }
            else
            {
                sc.EnableSsl = false;
                sc.UseDefaultCredentials = true;
            }

            try
            {
                // Assigned after UseDefaultCredentials because setting that property replaces the
                // client's credentials; this assignment then takes effect in both branches.
                sc.Credentials = nc;
                try
                {
                    sc.Send(smMail);
                    return true;
                }
                catch (Exception ex)
                {
                    // The warning is chosen by matching the exception text; any other send failure
                    // gets the generic authentication warning.
                    if (ex.Message.Contains("To continue sending messages, please sign in to your account"))
                    {
                     
                        msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please Login Your Mail Account.");
                    }
                    else
                    {
                        msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Please authenticate your mail account, we can't send a mail.");
                    }
                }

            }
            catch
            {

                msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Invalid Sender MailId or Password.");
            }
        }
        catch
        {

            msh.MessageBox(CalroVio.Enums.MessageType.Warning, "Internet Connection is not available,we can't send a mail.");
        }
        

        return false;
    }
}
