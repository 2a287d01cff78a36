/*
 * Builds an email and sends it over SMTP, returning an empty string when it is sent and an error
 * text when building or sending fails. The short overload loads GeneralSettings, splits a
 * pipe-separated attachment list and calls the full overload with empty server and credential
 * arguments, so those fall back to the stored settings. The full overload assembles a MailMessage
 * with a plain-text view and, for tag-like bodies, an HTML view, then configures an SmtpClient and
 * sends. Failures are written to ApplicationLog and returned as text.
 */
using System;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;

namespace TelbeVio
{
    public class Email
    {
        public Email()
        {
        }

        /// <summary>
        /// strAttachment must not be null; an empty string splits into one empty entry, which the
        /// attachment loop skips, so an empty string means no attachments.
        /// </summary>
        public static string SendMail(string MailTo, string Cc, string Bcc, string ReplyTo, string Subject, string Body, string strAttachment)
        {
            GeneralSettings settings = new GeneralSettings();

            string[] Attachment = strAttachment.Split('|');

            // The four empty strings make the full overload read server, authentication code, user
            // name and password from the settings, and SSL comes from SMTPSecure.
            return SendMail(settings.SMTPFromEmail, MailTo, Cc, Bcc, ReplyTo, MailPriority.Normal, Subject, Encoding.UTF8, Body, Attachment, "", "", "", "", settings.SMTPSecure);
        }

        public static string SendMail(string MailFrom, string MailTo, string Cc, string Bcc, string ReplyTo, MailPriority Priority, string Subject, Encoding BodyEncoding, string Body, string[] Attachment, string SMTPServer, string SMTPAuthentication, string SMTPUsername, string SMTPPassword, bool SMTPEnableSSL)
        {
            // the info message
            string info = "";

            GeneralSettings settings = new GeneralSettings();

            // set required helpers if empty
            if (SMTPServer == "")
                SMTPServer = settings.SMTPServer;

            // Only an exact empty string triggers a fallback; a null argument is left as null.
            if (SMTPAuthentication == "")
                SMTPAuthentication = settings.SMTPAuthendication;

            if (SMTPUsername == "")
                SMTPUsername = settings.SMTPUserName;

            if (SMTPPassword == "")
                SMTPPassword = settings.SMTPPassword;

            // MailMessage and the CC and Bcc collections accept comma-separated lists, so "a;b"
            // becomes "a,b" and both addresses are added.
            MailTo = MailTo.Replace(";", ",");
            Cc = Cc.Replace(";", ",");
            Bcc = Bcc.Replace(";", ",");

            // create the message
            MailMessage mail = null;
            try
            {
                mail = new MailMessage(MailFrom, MailTo);
                if (Cc != "")
                    mail.CC.Add(Cc);
                if (Bcc != "")
                    mail.Bcc.Add(Bcc);
                if (ReplyTo != string.Empty) mail.ReplyTo = new MailAddress(ReplyTo);
                mail.Priority = Priority;
                mail.IsBodyHtml = IsHTMLMail(Body);
                foreach (string attach in Attachment)
                {
                    // Empty entries are skipped, so a trailing pipe as in "report.pdf|" adds one
                    // file; a path that cannot be opened throws and the message is not sent.
                    if (attach != "")
                        mail.Attachments.Add(new Attachment(attach));
                }
                mail.SubjectEncoding = BodyEncoding;
                mail.Subject = Subject.Trim();
                mail.BodyEncoding = BodyEncoding;

                AlternateView TextView = AlternateView.CreateAlternateViewFromString(Utility.ConvertToText(Body), null, "text/plain");
                mail.AlternateViews.Add(TextView);
                // The HTML view goes after the text view because in multipart/alternative the last
                // part is the one a capable client prefers.
                if (IsHTMLMail(Body))
                {
                    AlternateView HTMLView = AlternateView.CreateAlternateViewFromString(Body, null, "text/html");
                    mail.AlternateViews.Add(HTMLView);
                }

            }
            catch (Exception ex)
            {
                // The returned text is the recipient list, a colon and the exception message,
                // while the log gets only the message.
                info = MailTo + ": " + ex.Message;
                ApplicationLog.AddToLog("", ex.Message);
                // a message that could not be built in full is not sent
                if (mail != null)
                {
                    mail.Dispose();
                    mail = null;
                }
            }

            // send mail
            if (mail != null)
            {
                // "host:587" yields host "host" and port 587; without a colon, port 25 is used. A
                // non-numeric port disposes the message and throws out of this method, not into the result.
                int? SMTPPort = null;
                int colonIdx = SMTPServer.IndexOf(":");
                if (colonIdx > -1)
                {
                    try
                    {
                        SMTPPort = int.Parse(SMTPServer.Substring(colonIdx + 1, SMTPServer.Length - colonIdx - 1));
                    }
                    catch
                    {
                        mail.Dispose();
                        throw;
                    }
                    SMTPServer = SMTPServer.Substring(0, colonIdx);
                }

                SmtpClient SmtpMail = new SmtpClient();
                // With an empty server the client keeps the host and port it took from application
                // configuration, and the authentication codes below are ignored.
                if (SMTPServer != "")
                {
                    SmtpMail.Host = SMTPServer;
                    SmtpMail.Port = SMTPPort == null ? 25 : SMTPPort.Value;
                    // "2" uses the process's default credentials, "1" uses the user name and
                    // password only when both are non-empty, and any other code leaves credentials
                    // unset.
                    switch (SMTPAuthentication)
                    {
                        case "2":
                            SmtpMail.UseDefaultCredentials = true;
                            break;

                        case "1":
                            if ((SMTPUsername != "") && (SMTPPassword != ""))
                            {
                                SmtpMail.UseDefaultCredentials = false;
                                SmtpMail.Credentials = new System.Net.NetworkCredential(SMTPUsername, SMTPPassword);
                            }
                            break;

                        default:
                            break;
                    }
                }

                SmtpMail.EnableSsl = SMTPEnableSSL;

                // send the message
                try
                {
                    SmtpMail.Send(mail);

                    info = "";
                }
                catch (Exception ex)
                {
                    // With an inner exception the caller gets both messages on two lines and the
                    // log gets the inner exception's full ToString text, stack trace included.
                    if (ex.InnerException != null)
                    {
                        info = ex.Message + Environment.NewLine + ex.InnerException.Message;
                        ApplicationLog.AddToLog("", ex.InnerException.ToString());
                    }
                    else
                    {
                        info = ex.Message;
                        ApplicationLog.AddToLog("", ex.Message);
                    }
                }
                finally
                {
                    // Runs whether or not Send threw, so attachment files opened by the message
                    // are released after each attempt.
                    mail.Dispose();
                    SmtpMail.Dispose();
                }
            }

            // return a message indicating any errors
            return info;
        }

        /// <summary>
        /// Treats the body as HTML when any "&lt;" is later followed by "&gt;", so "a &lt; b &gt;
        /// c" counts while "a &lt; b" does not; a null body throws ArgumentNullException.
        /// </summary>
        public static Boolean IsHTMLMail(string Body)
        {
            return Regex.IsMatch(Body, @"<[^>]*>");
        }

    }
}
