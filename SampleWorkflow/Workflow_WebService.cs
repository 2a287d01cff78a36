/*
 * Exposes the workflow's ISampleRequest methods as SOAP web methods. Each method forwards its
 * arguments, in declared order, to the workflow runtime through Invoke. StartWorkflow creates a
 * new instance. The other three methods deliver their call to an instance that is already running.
 */
using System;
using System.Web.Services;
using System.Workflow.Activities;

namespace SampleWorkflow
{
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1, EmitConformanceClaims = true)]
    public class Workflow_WebService : WorkflowWebService
    {
        public Workflow_WebService()
            : base(typeof(SampleWorkflow.Workflow))
        {
        }
        [WebMethod(Description = "StartWorkflow", EnableSession = false)]
        public virtual Guid StartWorkflow(string UserName, string Password)
        {
            // Passing true marks this as the activating call; element 0 of the result is the
            // instance id.
            return (Guid)Invoke(typeof(SampleWorkflow.ISampleRequest), "StartWorkflow", true, new object[] { UserName, Password })[0];
        }
        [WebMethod(Description = "ChangeStatus", EnableSession = false)]
        public virtual bool ChangeStatus(string UserName, string Password, string NewStatus)
        {
            // The workflow replies with a constant true bound on its output activity, whatever
            // SetStatus did.
            return (bool)Invoke(typeof(SampleWorkflow.ISampleRequest), "ChangeStatus", false, new object[] { UserName, Password, NewStatus })[0];
        }
        [WebMethod(Description = "GetStatus", EnableSession = false)]
        public virtual string GetStatus(string UserName, string Password)
        {
            return (string)Invoke(typeof(SampleWorkflow.ISampleRequest), "GetStatus", false, new object[] { UserName, Password })[0];
        }
        [WebMethod(Description = "StopWorkflow", EnableSession = false)]
        public virtual void StopWorkflow(string UserName, string Password)
        {
            // The workflow has no output activity for this call, so no result is read.
            Invoke(typeof(SampleWorkflow.ISampleRequest), "StopWorkflow", false, new object[] { UserName, Password });
        }
    }
}
