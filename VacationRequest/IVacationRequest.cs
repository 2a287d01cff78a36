/*
 * Declares the two calls that start a vacation-request workflow and then give it an approval
 * decision.
 */
using System;

namespace VacationRequest
{
    public interface IVacationRequest
    {
        Guid StartWorkflow(int parmRecordID, int parmCheckDigit, string parmWebService, string parmEmployeeEmail, string parmAdministratorEmail);
        bool ApproveRequest(int parmRecordID, int parmCheckDigit, bool parmApproval, string parmEmployeeEmail);
    }
}
