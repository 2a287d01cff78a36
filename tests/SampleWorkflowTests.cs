/*
 * Runs the sample workflow web service end to end against the shared database. Each test creates
 * its own user row and drives the service through start, status changes, status reads and stop. It
 * then checks the answers and the stored user row. Login failures are checked through the
 * LoginFailures and Active columns and through log rows written after a remembered LogID.
 */
using System;
using System.Linq;
using System.Net;
using CyreTia.DAL;
using SampleWorkflow;
using TelbeVio;
using Xunit;
using static Tests.TestEnvironment;

namespace Tests
{
    public class SampleWorkflowTests
    {
        /// <summary>
        /// Inserts an account whose password is always "secret"; passing false gives an inactive
        /// account. The returned name is a unique address.
        /// </summary>
        private static string NewUser(bool active)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            IWebWFUser user = new IWebWFUser { UserName = Unique("user"), Password = "secret", Active = active };
            db.IWebWFUsers.InsertOnSubmit(user);
            db.SubmitChanges();
            return user.UserName;
        }

        /// <summary>
        /// Uses a new data context on each call, so values the service wrote are read from the
        /// database and not from an earlier context's cache.
        /// </summary>
        private static IWebWFUser Stored(string userName)
        {
            return new IWebWFDataContext().IWebWFUsers.Single(user => user.UserName == userName);
        }

        [Fact]
        public void TheStatusIsSetAndReadUntilTheWorkflowStops()
        {
            string user = NewUser(true);
            Workflow_WebService service = new Workflow_WebService();

            Assert.NotEqual(Guid.Empty, service.StartWorkflow(user, "secret"));
            Assert.True(service.ChangeStatus(user, "secret", "Approved"));
            Assert.Equal("Approved", service.GetStatus(user, "secret"));
            service.StopWorkflow(user, "secret");

            Assert.Throws<InvalidOperationException>(() => service.GetStatus(user, "secret"));
        }

        [Fact]
        public void WrongPasswordsAreCountedLoggedAndLockTheAccount()
        {
            string user = NewUser(true);
            Workflow_WebService service = new Workflow_WebService();
            service.StartWorkflow(user, "secret");
            service.ChangeStatus(user, "secret", "Open");
            // Tests run one at a time, so log rows above this ID were written by this test.
            int lastLog = LastLogId();

            Assert.Null(service.GetStatus(user, "wrong"));
            Assert.Equal(1, Stored(user).LoginFailures);
            // With the seeded limit of three attempts, one failure leaves 3 - 1 = 2.
            Assert.Contains(LogSince(lastLog), log => log.Contains("The password entered is incorrect. Account has 2 more attempts"));

            Assert.Equal("Open", service.GetStatus(user, "secret"));
            Assert.Equal(0, Stored(user).LoginFailures);

            int maxLoginAttempts = new GeneralSettings().MaxLoginAttempts;
            // Starting from zero failures after the reset, this many wrong tries deactivate the
            // account. After that, even the right password gets null.
            for (int attempt = 0; attempt < maxLoginAttempts; attempt++)
                service.GetStatus(user, "wrong");
            Assert.False(Stored(user).Active);
            Assert.Null(service.GetStatus(user, "secret"));
            Assert.Contains(LogSince(lastLog), log => log.Contains("Account has been locked out"));
        }

        [Fact]
        public void AnUnknownUserOrALockedAccountEndsTheWorkflowAtOnce()
        {
            // An unknown name and an inactive account each end the workflow during start, so the
            // first status read throws.
            foreach (string user in new[] { Unique("nobody"), NewUser(false) })
            {
                Workflow_WebService service = new Workflow_WebService();
                service.StartWorkflow(user, "secret");
                Assert.Throws<InvalidOperationException>(() => service.GetStatus(user, "secret"));
            }
        }

        [Fact]
        public void TheWorkflowIsReachedOverHttpWithItsCookie()
        {
            string user = NewUser(true);
            // Shared by all three posts, so a cookie set by the start goes with the later calls.
            // The boolean answer arrives as the root text "true".
            CookieContainer cookies = new CookieContainer();
            string credentials = "UserName=" + WebUtility.UrlEncode(user) + "&Password=secret";

            Assert.NotEqual(Guid.Empty, new Guid(Post(cookies, "Workflow_WebService.asmx/StartWorkflow", credentials)));
            Assert.Equal("true", Post(cookies, "Workflow_WebService.asmx/ChangeStatus", credentials + "&NewStatus=Open"));
            Assert.Equal("Open", Post(cookies, "Workflow_WebService.asmx/GetStatus", credentials));
        }
    }
}
