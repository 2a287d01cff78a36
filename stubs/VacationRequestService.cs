// Stand-in for the outside vacation-request web service that the VacationRequest workflow calls
// (served at web/VacationRequestService.asmx). It keeps the requests in the VacationRequests table
// of the program's database (stubs/VacationRequests.sql).
using System;
using System.Linq;
using System.Web.Services;
using CyreTia.DAL;

namespace Stubs
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(Name = "WebServiceSoap", ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class VacationRequestService : WebService
    {
        /// <summary>The request's row; all zero when none matches.</summary>
        [WebMethod]
        public UserDetails GetUserDetails(int RecordID, int CheckDigit)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            return db.ExecuteQuery<UserDetails>("SELECT VacationDays, DaysRequested, RequestedDate FROM VacationRequests WHERE RecordID = {0} AND CheckDigit = {1}", RecordID, CheckDigit).FirstOrDefault() ?? new UserDetails();
        }

        /// <summary>Whether the request's row was found and written.</summary>
        [WebMethod]
        public bool UpdateVacationRequest(int RecordID, int CheckDigit, bool Approved, bool Complete, bool NeedsApproval, int VacationDays)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            return db.ExecuteCommand("UPDATE VacationRequests SET Approved = {2}, Complete = {3}, NeedsApproval = {4}, VacationDays = {5} WHERE RecordID = {0} AND CheckDigit = {1}", RecordID, CheckDigit, Approved, Complete, NeedsApproval, VacationDays) > 0;
        }
    }

    public class UserDetails
    {
        public int VacationDays { get; set; }
        public int DaysRequested { get; set; }
        public DateTime RequestedDate { get; set; }
    }
}
