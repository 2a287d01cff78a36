using System;
using System.Net.Mail;
using System.Text;
using TelbeVio;

namespace TelbeVioExample
{
    /// <summary>
    /// Calls the TelbeVio library as another program would: reads the settings, updates one and
    /// puts it back, sends one mail and writes one log row.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            GeneralSettings settings = new GeneralSettings();
            Console.WriteLine("Version {0}, SMTPServer {1}, SMTPFromEmail {2}, MaxLoginAttempts {3}", settings.Version, settings.SMTPServer, settings.SMTPFromEmail, settings.MaxLoginAttempts);

            GeneralSettings.UpdateMaxLoginAttempts(settings.MaxLoginAttempts + 1);
            Console.WriteLine("MaxLoginAttempts read back: {0}", new GeneralSettings().MaxLoginAttempts);
            GeneralSettings.UpdateMaxLoginAttempts(settings.MaxLoginAttempts);

            string info = Email.SendMail(settings.SMTPFromEmail, "reader@example.com", "", "", "", MailPriority.Normal, "TelbeVio example", Encoding.UTF8, "<p>Sent by the TelbeVio example.</p>", new string[0], "", "", "", "", settings.SMTPSecure);
            Console.WriteLine("SendMail: \"{0}\"", info);

            ApplicationLog.AddToLog("example", "TelbeVio example ran");
            Console.WriteLine("Log row written for user example");
        }
    }
}
