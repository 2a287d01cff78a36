/*
 * Publishes the VacationRequest workflow as a SOAP web service: each web method passes its
 * arguments, in IVacationRequest's order, to the base Invoke, which routes them to a workflow
 * instance.
 */
using System;
using System.Web.Services;
using System.Workflow.Activities;

namespace VacationRequest
{
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1, EmitConformanceClaims = true)]
    public class VacationRequestWorkflow_WebService : WorkflowWebService
    {
        public VacationRequestWorkflow_WebService()
            : base(typeof(VacationRequest.VacationRequestWorkflow))
        {
        }
        [WebMethod(Description = "StartWorkflow", EnableSession = false)]
        public virtual Guid StartWorkflow(int parmRecordID, int parmCheckDigit, string parmWebService, string parmEmployeeEmail, string parmAdministratorEmail)
        {
            // Passing true makes this the activating call, which starts a new instance; element 0
            // of the answer is the workflow's return value.
            return (Guid)Invoke(typeof(VacationRequest.IVacationRequest), "StartWorkflow", true, new object[] { parmRecordID, parmCheckDigit, parmWebService, parmEmployeeEmail, parmAdministratorEmail })[0];
        }
        [WebMethod(Description = "ApproveRequest", EnableSession = false)]
        public virtual bool ApproveRequest(int parmRecordID, int parmCheckDigit, bool parmApproval, string parmEmployeeEmail)
        {
            // With false the call goes to an instance already started, so StartWorkflow must have
            // run first for this caller.
            return (bool)Invoke(typeof(VacationRequest.IVacationRequest), "ApproveRequest", false, new object[] { parmRecordID, parmCheckDigit, parmApproval, parmEmployeeEmail })[0];
        }
    }
}
