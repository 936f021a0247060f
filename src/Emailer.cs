/*
 * Sends an HTML email on a thread-pool thread and reports the outcome through the emailStatus
 * event. SMTP settings and a DPAPI-protected password come from the application settings.
 * SendAsEmail queues the work and returns at once. The work item copies the settings into the
 * static fields, builds the message and an optional HTML attachment (via
 * GenerateStreamFromString), and starts SendAsync. SendCompletedCallback then reports the result
 * and disposes the client and message; failures before the send starts are reported and cleaned up
 * in the work item's catch block.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Net.Mime;
using System.Security.Cryptography;
using System.Text;


namespace PeCODPro
{
    static class Emailer
    {
        /// <summary>
        /// These static fields are overwritten from settings on every send, so their values are
        /// shared by all sends and reflect the most recent call.
        /// </summary>
        public static string SMTPserver = "";
        public static int SMTPport = 0;
        public static string SMTPuser = "";
        public static string SMTPpass = "";
        public static string mailFrom = "";
        public static string mailTo = "";
        public static string mailSubject = "";
        public static Boolean includeSerialInSubject = false;


        /// <summary>
        /// Raised from background work, either inside the queued work item or from the
        /// send-completion callback, never synchronously within SendAsEmail.
        /// </summary>
        public static event Action<string> emailStatus;
        /// <summary>
        /// Always returns true as soon as the work is queued, before any address is checked or any
        /// message is sent; the real outcome arrives only through emailStatus.
        /// </summary>
        public static bool SendAsEmail(string mailBodyText, string serialNum = "", string attachementData = "")
        {
            System.Threading.ThreadPool.QueueUserWorkItem(t => {
                SmtpClient smtpClient = null;
                MailMessage email = null;
                try
                {
                    // Settings are reread on each call, so edits saved between sends take effect
                    // on the next send without a restart.
                    SMTPserver = PeCODPro.Properties.Settings.Default.set_mailServer;
                    SMTPport = PeCODPro.Properties.Settings.Default.set_mailPort;
                    SMTPuser = PeCODPro.Properties.Settings.Default.set_mailUser;
                    mailTo = PeCODPro.Properties.Settings.Default.set_mailTo;
                    mailFrom = PeCODPro.Properties.Settings.Default.set_mailFrom;
                    mailSubject = PeCODPro.Properties.Settings.Default.set_mailSubject;
                    includeSerialInSubject = PeCODPro.Properties.Settings.Default.set_mailSubjectIncludeSerial;

                    // With an empty stored password the whole block is skipped: no message is
                    // built or sent and no status event is raised.
                    if (PeCODPro.Properties.Settings.Default.set_mailPass != "")
                    {
                        // The stored value is Base64 text of bytes protected for the current
                        // Windows user; a bad Base64 string or a blob protected under another
                        // account throws, and the catch below reports it.
                        byte[] securedPassBytes = System.Convert.FromBase64String(PeCODPro.Properties.Settings.Default.set_mailPass);
                        byte[] entropy = new byte[] { 0, 0, 0, 0, 0 };
                        byte[] plaintext = ProtectedData.Unprotect(securedPassBytes, entropy, DataProtectionScope.CurrentUser);
                        // Decoding as ASCII turns any byte above 127 into '?'.
                        string password = System.Text.Encoding.ASCII.GetString(plaintext);

                        smtpClient = new SmtpClient
                        {
                            Credentials = new NetworkCredential(SMTPuser, password),
                            Port = SMTPport,
                            Host = SMTPserver,
                            DeliveryMethod = SmtpDeliveryMethod.Network,
                            EnableSsl = true
                        };
                        // MailAddress throws FormatException on an empty or malformed address,
                        // which lands in the catch block.
                        MailAddress from = new MailAddress(mailFrom);
                        MailAddress to = new MailAddress(mailTo);
                        email = new MailMessage(from, to);

                        email.Body = mailBodyText;
                        email.IsBodyHtml = true;
                        email.Subject = mailSubject;
                        if (includeSerialInSubject)
                        {
                            // For a subject "Report" and serial "123" the final subject is "Report
                            // from PeCOD 123".
                            email.Subject += " from PeCOD " + serialNum;
                        }
                        email.SubjectEncoding = System.Text.Encoding.UTF8;

                        if (attachementData != "")
                        {
                            // The attachment reads from an in-memory stream, is labelled text/html
                            // and is named Report.html.
                            Attachment attachment = new Attachment(GenerateStreamFromString(attachementData), new ContentType("text/html")) { Name = "Report.html" };

                            email.Attachments.Add(attachment);
                        }

                        // The handler is attached before SendAsync so the completion is not
                        // missed; passing the message as user state lets the callback dispose it.
                        smtpClient.SendCompleted += new SendCompletedEventHandler(SendCompletedCallback);
                        smtpClient.SendAsync(email, email);
                    }
                }
                catch (Exception ex)
                {
                    // a send that failed before it started has no completion callback to free these
                    if (email != null) { email.Dispose(); }
                    if (smtpClient != null) { smtpClient.Dispose(); }
                    if (emailStatus != null)
                    {
                        emailStatus("Error sending email: " + ex.ToString());
                    }
                }
            });

            return true;
        }

        /// <summary>
        /// Writes the string with the StreamWriter's default UTF-8 encoding and rewinds to position
        /// 0; without the rewind the reader would start at the end and see no content.
        /// </summary>
        public static MemoryStream GenerateStreamFromString(string s)
        {
            MemoryStream stream = new MemoryStream();
            StreamWriter writer = new StreamWriter(stream);
            writer.Write(s);
            writer.Flush();
            stream.Position = 0;

            return stream;
        }

        /// <summary>
        /// Runs when SendAsync finishes. It reports success or the error, then disposes the message
        /// and the client in every case.
        /// </summary>
        private static void SendCompletedCallback(System.Object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The user state is the MailMessage passed to SendAsync; the sender is the SmtpClient
            // that raised the event.
            MailMessage email = (MailMessage)e.UserState;
            ((SmtpClient)sender).Dispose();
            if (e.Cancelled)
            {
                if (emailStatus != null)
                {
                    emailStatus("Error sending email: " + e.Error.ToString());
                }
            }
            if (e.Error != null)
            {
                if (emailStatus != null)
                {
                    emailStatus("Error sending email: " + e.Error.ToString());
                }
            }
            else
            {
                if (emailStatus != null)
                {
                    emailStatus("Email sent successfully");
                }

                if (e.UserState is MailMessage)
                {
                    MailMessage msg = e.UserState as MailMessage;
                    msg.Dispose();
                }
            }

            if (email != null)
            {
                email.Dispose();
            }
        }
    }
}
