/*
 * Checks the settings store and the mail sender against the shared database and the mail folder
 * the test host writes to. The settings tests change stored rows and put them back in finally
 * blocks, because other tests rely on the seeded values, such as three login attempts. The mail
 * tests send through Email.SendMail and then find the raw message by its unique recipient address.
 * They look in it for headers, views and attachment parts. Failures are checked through the
 * returned text and through new log rows.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Text;
using CyreTia.DAL;
using TelbeVio;
using Xunit;
using static Tests.TestEnvironment;

namespace Tests
{
    public class TelbeVioTests
    {
        [Fact]
        public void SettingsAreReadAndEachUpdateIsReadBack()
        {
            // A snapshot of the seeded values, checked first and later used to restore them.
            GeneralSettings stored = new GeneralSettings();
            Assert.Equal("1.0", stored.Version);
            Assert.False(stored.AnonymousLogin);
            Assert.Equal(3, stored.MaxLoginAttempts);
            Assert.Equal("127.0.0.1:2525", stored.SMTPServer);
            Assert.Equal("0", stored.SMTPAuthendication);
            Assert.False(stored.SMTPSecure);
            Assert.Equal("", stored.SMTPUserName);
            Assert.Equal("", stored.SMTPPassword);
            Assert.Equal("workflow@localhost", stored.SMTPFromEmail);
            try
            {
                GeneralSettings.UpdateAnonymousLogin(true);
                GeneralSettings.UpdateMaxLoginAttempts(5);
                GeneralSettings.UpdateSMTPServer("mail.example.com:587");
                GeneralSettings.UpdateSMTPAuthendication("1");
                GeneralSettings.UpdateSMTPSecure(true);
                GeneralSettings.UpdateSMTPUserName("user");
                GeneralSettings.UpdateSMTPPassword("secret");
                GeneralSettings.UpdateSMTPFromEmail("from@example.com");
                // A new instance reads the store again, so each update is confirmed as saved.
                GeneralSettings updated = new GeneralSettings();
                Assert.True(updated.AnonymousLogin);
                Assert.Equal(5, updated.MaxLoginAttempts);
                Assert.Equal("mail.example.com:587", updated.SMTPServer);
                Assert.Equal("1", updated.SMTPAuthendication);
                Assert.True(updated.SMTPSecure);
                Assert.Equal("user", updated.SMTPUserName);
                Assert.Equal("secret", updated.SMTPPassword);
                Assert.Equal("from@example.com", updated.SMTPFromEmail);
            }
            finally
            {
                // Restores every value even when an assertion above fails, so later tests see the
                // defaults.
                GeneralSettings.UpdateAnonymousLogin(stored.AnonymousLogin);
                GeneralSettings.UpdateMaxLoginAttempts(stored.MaxLoginAttempts);
                GeneralSettings.UpdateSMTPServer(stored.SMTPServer);
                GeneralSettings.UpdateSMTPAuthendication(stored.SMTPAuthendication);
                GeneralSettings.UpdateSMTPSecure(stored.SMTPSecure);
                GeneralSettings.UpdateSMTPUserName(stored.SMTPUserName);
                GeneralSettings.UpdateSMTPPassword(stored.SMTPPassword);
                GeneralSettings.UpdateSMTPFromEmail(stored.SMTPFromEmail);
            }
        }

        [Fact]
        public void AMissingSettingMakesTheConstructorThrow()
        {
            IWebWFDataContext db = new IWebWFDataContext();
            // Removing just this row is enough for the constructor to throw NullReferenceException
            // instead of using a default.
            IWebWFSetting row = db.IWebWFSettings.Single(setting => setting.Setting == "SMTPFromEmail");
            db.IWebWFSettings.DeleteOnSubmit(row);
            db.SubmitChanges();
            try
            {
                Assert.Throws<NullReferenceException>(() => new GeneralSettings());
            }
            finally
            {
                // Adds a new row copied from the deleted one through a fresh context, because the
                // first context still tracks the old entity as deleted.
                IWebWFDataContext restore = new IWebWFDataContext();
                restore.IWebWFSettings.InsertOnSubmit(new IWebWFSetting { Setting = row.Setting, SettingValue = row.SettingValue });
                restore.SubmitChanges();
            }
        }

        [Fact]
        public void AnHtmlMailGoesOutWithBothViewsAndItsAttachments()
        {
            string to = Unique("to"), second = Unique("second"), cc = Unique("cc");
            string first = Path.GetTempFileName(), other = Path.GetTempFileName();
            File.WriteAllText(first, "first attachment");
            File.WriteAllText(other, "second attachment");

            // Recipients are split at ';' and attachment paths at '|', and an empty string back
            // means success. Because the body is HTML, the mail carries both a plain and an HTML
            // view.
            Assert.Equal("", Email.SendMail(to + ";" + second, cc, "", "", "  Weekly report  ", "<p>Fish &amp; chips</p>Tea<br/>Cake", first + "|" + other));

            string mail = MailTo(to).Single();
            Assert.Contains("To: " + to + ", " + second, mail);
            Assert.Contains("Cc: " + cc, mail);
            // The spaces around the subject are trimmed.
            Assert.Contains("Subject: Weekly report\n", mail);
            Assert.Contains("Content-Type: text/plain", mail, StringComparison.OrdinalIgnoreCase);
            // In the plain view the entity becomes '&', and the paragraph end and the break each
            // become a newline. The HTML view keeps the markup as written.
            Assert.Contains("Fish & chips\nTea\nCake", mail);
            Assert.Contains("Content-Type: text/html", mail, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("Fish &amp; chips", mail);
            Assert.Contains("attachment; filename=" + Path.GetFileName(first), mail);
            Assert.Contains("attachment; filename=" + Path.GetFileName(other), mail);
        }

        [Fact]
        public void APlainMailHasOnlyItsTextAndAnEmptyListSendsNoAttachment()
        {
            string to = Unique("plain");

            // An empty attachment string adds no attachment part, and a body without angle
            // brackets gives a text view only.
            Assert.Equal("", Email.SendMail(to, "", "", "", "Plain", "Just a line", ""));

            string mail = MailTo(to).Single();
            Assert.Contains("Content-Type: text/plain", mail, StringComparison.OrdinalIgnoreCase);
            Assert.Contains("Just a line", mail);
            Assert.DoesNotContain("text/html", mail);
            Assert.DoesNotContain("attachment", mail);
        }

        /// <summary>
        /// The first case names a port where nothing listens. The second gives an invalid recipient
        /// and an empty server. Both must return non-empty text and add log rows.
        /// </summary>
        [Theory]
        [InlineData("nobody@example.com", "localhost:1")]
        [InlineData("not an address", "")]
        public void AFailedMailReturnsTheErrorAndLogsIt(string mailTo, string server)
        {
            int lastLog = LastLogId();

            // The longer overload is given the server directly, here either unreachable or empty.
            string info = Email.SendMail("workflow@localhost", mailTo, "", "", "", MailPriority.Normal, "Subject", Encoding.UTF8, "Body", new string[0], server, "", "", "", false);

            Assert.NotEqual("", info);
            Assert.NotEmpty(LogSince(lastLog));
        }

        [Fact]
        public void AMessageThatCannotBeBuiltIsNotSentAndItsErrorIsReturned()
        {
            string to = Unique("incomplete"), missing = "/no/such/attachment.txt";

            // A missing attachment fails while the message is built. The returned text starts with
            // the recipient and names the path, and no message reaches the folder.
            string info = Email.SendMail(to, "", "", "", "Subject", "Body", missing);

            Assert.StartsWith(to + ": ", info);
            Assert.Contains(missing, info);
            Assert.Empty(MailTo(to));
        }

        [Fact]
        public void AnyPairOfAngleBracketsCountsAsHtml()
        {
            // A '<' followed anywhere later by a '>' counts, even in a plain comparison. A lone
            // '<' does not.
            Assert.True(Email.IsHTMLMail("x < y > z"));
            Assert.False(Email.IsHTMLMail("x < y"));
        }
    }
}
