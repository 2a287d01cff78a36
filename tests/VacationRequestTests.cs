/*
 * Drives the vacation request workflow over HTTP. Each test inserts a VacationRequests row with a
 * random RecordID and the shared check digit. It starts the workflow with that ID and the address
 * of the request service, then reads back the row, the mail folder and the log. Whether a request
 * is approved at once, waits for an administrator or is declined shows in the row's flags and its
 * VacationDays. It also shows in which of two unique addresses gets mail.
 */
using System;
using System.Linq;
using System.Net;
using CyreTia.DAL;
using Xunit;
using static Tests.TestEnvironment;

namespace Tests
{
    /// <summary>
    /// Through the web host: in the test process Mono's SOAP client, which the workflow calls the
    /// outside service with, switches System.Configuration over to ASP.NET's and so loses App.config.
    /// </summary>
    public class VacationRequestTests
    {
        /// <summary>
        /// Written into every inserted row and sent with every form, so the ID and check digit
        /// given to the workflow always match.
        /// </summary>
        private const int CheckDigit = 7;
        private static readonly Random random = new Random();
        private static readonly string Service = WebHost + "VacationRequestService.asmx";

        public class Row
        {
            public int VacationDays { get; set; }
            public bool Approved { get; set; }
            public bool Complete { get; set; }
            public bool NeedsApproval { get; set; }
        }

        private static int NewRequest(int vacationDays, int daysRequested)
        {
            // An ID of at least 1000000 from a shared generator makes clashes with rows left from
            // earlier runs unlikely.
            int recordId = random.Next(1000000, int.MaxValue);
            // The {n} placeholders become command parameters. Approved, Complete and NeedsApproval
            // are left for the workflow to set and are read back afterwards.
            new IWebWFDataContext().ExecuteCommand("INSERT INTO VacationRequests (RecordID, CheckDigit, VacationDays, DaysRequested, RequestedDate) VALUES ({0}, {1}, {2}, {3}, '2027-01-15')", recordId, CheckDigit, vacationDays, daysRequested);
            return recordId;
        }

        private static Row Stored(int recordId)
        {
            // ExecuteQuery fills Row by matching column names to property names.
            return new IWebWFDataContext().ExecuteQuery<Row>("SELECT VacationDays, Approved, Complete, NeedsApproval FROM VacationRequests WHERE RecordID = {0}", recordId).Single();
        }

        private static Guid Start(CookieContainer cookies, int recordId, string employee, string administrator)
        {
            // The request service's URL goes in the form, so the workflow calls the service on the
            // web host.
            string form = string.Format("parmRecordID={0}&parmCheckDigit={1}&parmWebService={2}&parmEmployeeEmail={3}&parmAdministratorEmail={4}", recordId, CheckDigit, WebUtility.UrlEncode(Service), WebUtility.UrlEncode(employee), WebUtility.UrlEncode(administrator));
            return new Guid(Post(cookies, "VacationRequestWorkflow_WebService.asmx/StartWorkflow", form));
        }

        private static bool Approve(CookieContainer cookies, int recordId, bool approval, string employee)
        {
            // The bool is written as True or False, and the root text of the answer is parsed back
            // with bool.Parse.
            string form = string.Format("parmRecordID={0}&parmCheckDigit={1}&parmApproval={2}&parmEmployeeEmail={3}", recordId, CheckDigit, approval, WebUtility.UrlEncode(employee));
            return bool.Parse(Post(cookies, "VacationRequestWorkflow_WebService.asmx/ApproveRequest", form));
        }

        private static string[] Log(Guid instanceId)
        {
            // Log rows carry the instance ID in their text, which is how the rows of one workflow
            // are found.
            return new IWebWFDataContext().IWebWFLogs.Where(l => l.LogDescription.Contains(instanceId.ToString())).Select(l => l.LogDescription).ToArray();
        }

        [Fact]
        public void ARequestWithinTheRulesIsApprovedAtOnce()
        {
            int recordId = NewRequest(10, 3);
            string employee = Unique("employee"), administrator = Unique("admin");

            Guid instanceId = Start(new CookieContainer(), recordId, employee, administrator);

            Assert.NotEqual(Guid.Empty, instanceId);
            Row row = Stored(recordId);
            Assert.True(row.Approved && row.Complete && !row.NeedsApproval);
            // Three of ten days are taken at once: 10 - 3 = 7 remain.
            Assert.Equal(7, row.VacationDays);
            Assert.Contains("has been approved", MailTo(employee).Single());
            // No administrator mail goes out when no approval is needed.
            Assert.Empty(MailTo(administrator));
            string[] log = Log(instanceId);
            Assert.Contains(log, l => l.EndsWith("Event: Workflow Started"));
            Assert.Contains(log, l => l.Contains("has been approved"));
        }

        [Fact]
        public void ARequestThatNeedsApprovalWaitsForTheAdministrator()
        {
            int recordId = NewRequest(10, 5);
            string employee = Unique("employee"), administrator = Unique("admin");
            CookieContainer cookies = new CookieContainer();

            // The same cookies are reused by the approval post below.
            Start(cookies, recordId, employee, administrator);

            Row waiting = Stored(recordId);
            Assert.True(waiting.NeedsApproval && !waiting.Approved && !waiting.Complete);
            Assert.Contains("needs approval", MailTo(administrator).Single());
            Assert.Empty(MailTo(employee));

            Assert.True(Approve(cookies, recordId, true, employee));

            Row approved = Stored(recordId);
            Assert.True(approved.Approved && approved.Complete && !approved.NeedsApproval);
            // On approval the five days are taken: 10 - 5 = 5.
            Assert.Equal(5, approved.VacationDays);
            Assert.Contains("has been approved", MailTo(employee).Single());
        }

        [Fact]
        public void ADeclinedRequestKeepsTheDays()
        {
            // Asks for two days with one available. Declining leaves VacationDays at 1.
            int recordId = NewRequest(1, 2);
            string employee = Unique("employee");
            CookieContainer cookies = new CookieContainer();
            Start(cookies, recordId, employee, Unique("admin"));

            Assert.True(Approve(cookies, recordId, false, employee));

            Row declined = Stored(recordId);
            Assert.True(declined.Complete && !declined.Approved && !declined.NeedsApproval);
            Assert.Equal(1, declined.VacationDays);
            Assert.Contains("has been declined", MailTo(employee).Single());
        }

        [Fact]
        public void ABadRequestEndsTheWorkflowWithoutMail()
        {
            string employee = Unique("employee"), administrator = Unique("admin");
            CookieContainer cookies = new CookieContainer();

            // RecordID -1 is a bad value, but Start still returns an instance ID, which is used to
            // find its log rows.
            Guid instanceId = Start(cookies, -1, employee, administrator);

            Assert.Contains(Log(instanceId), l => l.EndsWith("Workflow terminated due to bad values."));
            Assert.Empty(MailTo(employee));
            Assert.Empty(MailTo(administrator));
            // The workflow has already ended, so the approval post fails with WebException.
            Assert.Throws<WebException>(() => Approve(cookies, -1, true, employee));
        }
    }
}
