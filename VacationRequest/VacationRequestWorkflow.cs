/*
 * Runs a vacation request as a sequential workflow that starts with a StartWorkflow web service
 * call. That call fills the request fields and gets back the instance id. GetUserDetails then
 * loads objUserDetails, and an if/else picks one of three paths by named rule conditions: log a
 * bad request, approve at once, or mark the request as needing approval, email the administrator
 * and wait for an ApproveRequest call. All shared state lives in the public fields that the
 * activity bindings read and write.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Workflow.Activities;
using System.Workflow.Activities.Rules;
using VacationRequest.wsVacationRequest;
using TelbeVio;

namespace VacationRequest
{
    public sealed class VacationRequestWorkflow : SequentialWorkflowActivity
    {
        private SequenceActivity ApprovalProcess;
        private InvokeWebServiceActivity wsUpdateVacationRequestApproval;
        private CodeActivity StopWaitingForApproval;
        private WebServiceInputActivity wsApproveRequest_Input;
        private WebServiceOutputActivity wsApproveRequest_Output;
        private CodeActivity SetApprovalValues;
        private SequenceActivity ApprovalWebService;
        private WhileActivity WaitForApproval;
        private IfElseBranchActivity TerminateWorkflowBrance;
        private CodeActivity TerminateWorkflow;
        private InvokeWebServiceActivity wsUpdateVacationRequestApproved;
        private CodeActivity SetValuesToApproved;
        private CodeActivity SetValuesForNeedsAppoval;
        private InvokeWebServiceActivity wsUpdateVacationRequestNeedsApproval;
        private IfElseBranchActivity ApprovedBranch;
        private IfElseBranchActivity NeedsApprovalBranch;
        private IfElseActivity ifElseActivity_ProcessRequest;
        private FaultHandlersActivity faultHandlersActivity1;
        private CodeActivity SendEmailToAdministrator;
        private WebServiceInputActivity StartVacationRequest;
        private WebServiceOutputActivity StartVacationRequest_Output;
        private InvokeWebServiceActivity wsGetUserDetails;

        /// <summary>
        /// These fields are the targets of the ActivityBind paths in InitializeComponent, which
        /// find them by name, so renaming one without changing its Path string breaks that binding.
        /// </summary>
        public int RecordID;
        public int CheckDigit;
        public string WebService;
        public string AdministratorEmail;
        public string EmployeeEmail;
        public bool Approval;
        public bool Complete;
        public bool NeedsApproval;
        public Guid WorkflowInstanceID;
        public VacationRequest.wsVacationRequest.UserDetails objUserDetails;

        /// <summary>
        /// The order of the Activities.Add calls is the run order. In ifElseActivity_ProcessRequest
        /// the branches are tested in order, so BadRequest is checked before NeedsApproval.
        /// ApprovedBranch has no condition and runs when neither rule holds. Each code activity
        /// comes before the invoke that follows it, so the values it sets are the ones that invoke
        /// sends.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        private void InitializeComponent()
        {
            this.CanModifyActivities = true;
            WorkflowParameterBinding workflowparameterbinding1 = new WorkflowParameterBinding();
            WorkflowParameterBinding workflowparameterbinding2 = new WorkflowParameterBinding();
            ActivityBind activitybind1 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding3 = new WorkflowParameterBinding();
            ActivityBind activitybind2 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding4 = new WorkflowParameterBinding();
            ActivityBind activitybind3 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding5 = new WorkflowParameterBinding();
            ActivityBind activitybind4 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding6 = new WorkflowParameterBinding();
            ActivityBind activitybind5 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding7 = new WorkflowParameterBinding();
            ActivityBind activitybind6 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding8 = new WorkflowParameterBinding();
            ActivityBind activitybind7 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding9 = new WorkflowParameterBinding();
            ActivityBind activitybind8 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding10 = new WorkflowParameterBinding();
            ActivityBind activitybind9 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding11 = new WorkflowParameterBinding();
            ActivityBind activitybind10 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding12 = new WorkflowParameterBinding();
            WorkflowParameterBinding workflowparameterbinding13 = new WorkflowParameterBinding();
            ActivityBind activitybind11 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding14 = new WorkflowParameterBinding();
            ActivityBind activitybind12 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding15 = new WorkflowParameterBinding();
            ActivityBind activitybind13 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding16 = new WorkflowParameterBinding();
            ActivityBind activitybind14 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding17 = new WorkflowParameterBinding();
            ActivityBind activitybind15 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding18 = new WorkflowParameterBinding();
            ActivityBind activitybind16 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding19 = new WorkflowParameterBinding();
            CodeCondition codecondition1 = new CodeCondition();
            WorkflowParameterBinding workflowparameterbinding20 = new WorkflowParameterBinding();
            ActivityBind activitybind17 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding21 = new WorkflowParameterBinding();
            ActivityBind activitybind18 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding22 = new WorkflowParameterBinding();
            ActivityBind activitybind19 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding23 = new WorkflowParameterBinding();
            ActivityBind activitybind20 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding24 = new WorkflowParameterBinding();
            ActivityBind activitybind21 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding25 = new WorkflowParameterBinding();
            ActivityBind activitybind22 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding26 = new WorkflowParameterBinding();
            RuleConditionReference ruleconditionreference1 = new RuleConditionReference();
            RuleConditionReference ruleconditionreference2 = new RuleConditionReference();
            ActivityBind activitybind23 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding27 = new WorkflowParameterBinding();
            ActivityBind activitybind24 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding28 = new WorkflowParameterBinding();
            ActivityBind activitybind25 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding29 = new WorkflowParameterBinding();
            ActivityBind activitybind26 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding30 = new WorkflowParameterBinding();
            ActivityBind activitybind27 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding31 = new WorkflowParameterBinding();
            ActivityBind activitybind28 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding32 = new WorkflowParameterBinding();
            ActivityBind activitybind29 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding33 = new WorkflowParameterBinding();
            ActivityBind activitybind30 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding34 = new WorkflowParameterBinding();
            ActivityBind activitybind31 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding35 = new WorkflowParameterBinding();
            ActivityBind activitybind32 = new ActivityBind();
            WorkflowParameterBinding workflowparameterbinding36 = new WorkflowParameterBinding();
            this.StopWaitingForApproval = new CodeActivity();
            this.wsApproveRequest_Output = new WebServiceOutputActivity();
            this.wsUpdateVacationRequestApproval = new InvokeWebServiceActivity();
            this.SetApprovalValues = new CodeActivity();
            this.ApprovalProcess = new SequenceActivity();
            this.wsApproveRequest_Input = new WebServiceInputActivity();
            this.ApprovalWebService = new SequenceActivity();
            this.wsUpdateVacationRequestApproved = new InvokeWebServiceActivity();
            this.SetValuesToApproved = new CodeActivity();
            this.WaitForApproval = new WhileActivity();
            this.SendEmailToAdministrator = new CodeActivity();
            this.wsUpdateVacationRequestNeedsApproval = new InvokeWebServiceActivity();
            this.SetValuesForNeedsAppoval = new CodeActivity();
            this.TerminateWorkflow = new CodeActivity();
            this.ApprovedBranch = new IfElseBranchActivity();
            this.NeedsApprovalBranch = new IfElseBranchActivity();
            this.TerminateWorkflowBrance = new IfElseBranchActivity();
            this.faultHandlersActivity1 = new FaultHandlersActivity();
            this.ifElseActivity_ProcessRequest = new IfElseActivity();
            this.wsGetUserDetails = new InvokeWebServiceActivity();
            this.StartVacationRequest_Output = new WebServiceOutputActivity();
            this.StartVacationRequest = new WebServiceInputActivity();
            // 
            // StopWaitingForApproval
            // 
            this.StopWaitingForApproval.Description = "Set the IsTimeToStop value";
            this.StopWaitingForApproval.Name = "StopWaitingForApproval";
            this.StopWaitingForApproval.ExecuteCode += new EventHandler(this.SetIsTimeToStop);
            // 
            // wsApproveRequest_Output
            // 
            this.wsApproveRequest_Output.Description = "Output for request approval";
            this.wsApproveRequest_Output.InputActivityName = "wsApproveRequest_Input";
            this.wsApproveRequest_Output.Name = "wsApproveRequest_Output";
            workflowparameterbinding1.ParameterName = "(ReturnValue)";
            workflowparameterbinding1.Value = true;
            this.wsApproveRequest_Output.ParameterBindings.Add(workflowparameterbinding1);
            // 
            // wsUpdateVacationRequestApproval
            // 
            this.wsUpdateVacationRequestApproval.Description = "Updates web service to indicate the request to set Approval";
            this.wsUpdateVacationRequestApproval.MethodName = "UpdateVacationRequest";
            this.wsUpdateVacationRequestApproval.Name = "wsUpdateVacationRequestApproval";
            workflowparameterbinding2.ParameterName = "(ReturnValue)";
            workflowparameterbinding2.Value = true;
            activitybind1.Name = "VacationRequestWorkflow";
            activitybind1.Path = "Approval";
            workflowparameterbinding3.ParameterName = "Approved";
            workflowparameterbinding3.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind1);
            activitybind2.Name = "VacationRequestWorkflow";
            activitybind2.Path = "CheckDigit";
            workflowparameterbinding4.ParameterName = "CheckDigit";
            workflowparameterbinding4.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind2);
            activitybind3.Name = "VacationRequestWorkflow";
            activitybind3.Path = "Complete";
            workflowparameterbinding5.ParameterName = "Complete";
            workflowparameterbinding5.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind3);
            activitybind4.Name = "VacationRequestWorkflow";
            activitybind4.Path = "RecordID";
            workflowparameterbinding6.ParameterName = "RecordID";
            workflowparameterbinding6.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind4);
            activitybind5.Name = "VacationRequestWorkflow";
            activitybind5.Path = "objUserDetails.VacationDays";
            workflowparameterbinding7.ParameterName = "VacationDays";
            workflowparameterbinding7.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind5);
            activitybind6.Name = "VacationRequestWorkflow";
            activitybind6.Path = "NeedsApproval";
            workflowparameterbinding8.ParameterName = "NeedsApproval";
            workflowparameterbinding8.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind6);
            this.wsUpdateVacationRequestApproval.ParameterBindings.Add(workflowparameterbinding2);
            this.wsUpdateVacationRequestApproval.ParameterBindings.Add(workflowparameterbinding3);
            this.wsUpdateVacationRequestApproval.ParameterBindings.Add(workflowparameterbinding4);
            this.wsUpdateVacationRequestApproval.ParameterBindings.Add(workflowparameterbinding5);
            this.wsUpdateVacationRequestApproval.ParameterBindings.Add(workflowparameterbinding6);
            this.wsUpdateVacationRequestApproval.ParameterBindings.Add(workflowparameterbinding7);
            this.wsUpdateVacationRequestApproval.ParameterBindings.Add(workflowparameterbinding8);
            this.wsUpdateVacationRequestApproval.ProxyClass = typeof(VacationRequest.wsVacationRequest.WebService);
            this.wsUpdateVacationRequestApproval.Invoking += new EventHandler<InvokeWebServiceEventArgs>(this.SetWebserviceURL);
            // 
            // SetApprovalValues
            // 
            this.SetApprovalValues.Description = "Set values ";
            this.SetApprovalValues.Name = "SetApprovalValues";
            this.SetApprovalValues.ExecuteCode += new EventHandler(this.SetRequestApprovalValues);
            // 
            // ApprovalProcess
            // 
            this.ApprovalProcess.Activities.Add(this.SetApprovalValues);
            this.ApprovalProcess.Activities.Add(this.wsUpdateVacationRequestApproval);
            this.ApprovalProcess.Activities.Add(this.wsApproveRequest_Output);
            this.ApprovalProcess.Activities.Add(this.StopWaitingForApproval);
            this.ApprovalProcess.Name = "ApprovalProcess";
            // 
            // wsApproveRequest_Input
            // 
            this.wsApproveRequest_Input.Description = "Set the appoval for the Vacation Request";
            this.wsApproveRequest_Input.InterfaceType = typeof(IVacationRequest);
            this.wsApproveRequest_Input.MethodName = "ApproveRequest";
            this.wsApproveRequest_Input.Name = "wsApproveRequest_Input";
            activitybind7.Name = "VacationRequestWorkflow";
            activitybind7.Path = "RecordID";
            workflowparameterbinding9.ParameterName = "parmRecordID";
            workflowparameterbinding9.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind7);
            activitybind8.Name = "VacationRequestWorkflow";
            activitybind8.Path = "CheckDigit";
            workflowparameterbinding10.ParameterName = "parmCheckDigit";
            workflowparameterbinding10.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind8);
            activitybind9.Name = "VacationRequestWorkflow";
            activitybind9.Path = "Approval";
            workflowparameterbinding11.ParameterName = "parmApproval";
            workflowparameterbinding11.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind9);
            activitybind10.Name = "VacationRequestWorkflow";
            activitybind10.Path = "EmployeeEmail";
            workflowparameterbinding12.ParameterName = "parmEmployeeEmail";
            workflowparameterbinding12.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind10);
            this.wsApproveRequest_Input.ParameterBindings.Add(workflowparameterbinding9);
            this.wsApproveRequest_Input.ParameterBindings.Add(workflowparameterbinding10);
            this.wsApproveRequest_Input.ParameterBindings.Add(workflowparameterbinding11);
            this.wsApproveRequest_Input.ParameterBindings.Add(workflowparameterbinding12);
            // 
            // ApprovalWebService
            // 
            this.ApprovalWebService.Activities.Add(this.wsApproveRequest_Input);
            this.ApprovalWebService.Activities.Add(this.ApprovalProcess);
            this.ApprovalWebService.Name = "ApprovalWebService";
            // 
            // wsUpdateVacationRequestApproved
            // 
            this.wsUpdateVacationRequestApproved.MethodName = "UpdateVacationRequest";
            this.wsUpdateVacationRequestApproved.Name = "wsUpdateVacationRequestApproved";
            workflowparameterbinding13.ParameterName = "(ReturnValue)";
            workflowparameterbinding13.Value = true;
            activitybind11.Name = "VacationRequestWorkflow";
            activitybind11.Path = "Approval";
            workflowparameterbinding14.ParameterName = "Approved";
            workflowparameterbinding14.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind11);
            activitybind12.Name = "VacationRequestWorkflow";
            activitybind12.Path = "CheckDigit";
            workflowparameterbinding15.ParameterName = "CheckDigit";
            workflowparameterbinding15.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind12);
            activitybind13.Name = "VacationRequestWorkflow";
            activitybind13.Path = "Complete";
            workflowparameterbinding16.ParameterName = "Complete";
            workflowparameterbinding16.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind13);
            activitybind14.Name = "VacationRequestWorkflow";
            activitybind14.Path = "NeedsApproval";
            workflowparameterbinding17.ParameterName = "NeedsApproval";
            workflowparameterbinding17.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind14);
            activitybind15.Name = "VacationRequestWorkflow";
            activitybind15.Path = "RecordID";
            workflowparameterbinding18.ParameterName = "RecordID";
            workflowparameterbinding18.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind15);
            activitybind16.Name = "VacationRequestWorkflow";
            activitybind16.Path = "objUserDetails.VacationDays";
            workflowparameterbinding19.ParameterName = "VacationDays";
            workflowparameterbinding19.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind16);
            this.wsUpdateVacationRequestApproved.ParameterBindings.Add(workflowparameterbinding13);
            this.wsUpdateVacationRequestApproved.ParameterBindings.Add(workflowparameterbinding14);
            this.wsUpdateVacationRequestApproved.ParameterBindings.Add(workflowparameterbinding15);
            this.wsUpdateVacationRequestApproved.ParameterBindings.Add(workflowparameterbinding16);
            this.wsUpdateVacationRequestApproved.ParameterBindings.Add(workflowparameterbinding17);
            this.wsUpdateVacationRequestApproved.ParameterBindings.Add(workflowparameterbinding18);
            this.wsUpdateVacationRequestApproved.ParameterBindings.Add(workflowparameterbinding19);
            this.wsUpdateVacationRequestApproved.ProxyClass = typeof(VacationRequest.wsVacationRequest.WebService);
            this.wsUpdateVacationRequestApproved.Invoking += new EventHandler<InvokeWebServiceEventArgs>(this.SetWebserviceURL);
            // 
            // SetValuesToApproved
            // 
            this.SetValuesToApproved.Description = "Set the values for an appoved request";
            this.SetValuesToApproved.Name = "SetValuesToApproved";
            this.SetValuesToApproved.ExecuteCode += new EventHandler(this.SetRequestToApproved);
            // 
            // WaitForApproval
            // 
            this.WaitForApproval.Activities.Add(this.ApprovalWebService);
            codecondition1.Condition += new EventHandler<ConditionalEventArgs>(this.CheckIsTimeToStop);
            this.WaitForApproval.Condition = codecondition1;
            this.WaitForApproval.Description = "Waits in a loop for approval";
            this.WaitForApproval.Name = "WaitForApproval";
            // 
            // SendEmailToAdministrator
            // 
            this.SendEmailToAdministrator.Description = "Sends email to Administrator indicating a request needs approval";
            this.SendEmailToAdministrator.Name = "SendEmailToAdministrator";
            this.SendEmailToAdministrator.ExecuteCode += new EventHandler(this.SendEmailtoAdministrator);
            // 
            // wsUpdateVacationRequestNeedsApproval
            // 
            this.wsUpdateVacationRequestNeedsApproval.Description = "Updates web service to indicate the request needs approval";
            this.wsUpdateVacationRequestNeedsApproval.MethodName = "UpdateVacationRequest";
            this.wsUpdateVacationRequestNeedsApproval.Name = "wsUpdateVacationRequestNeedsApproval";
            workflowparameterbinding20.ParameterName = "(ReturnValue)";
            workflowparameterbinding20.Value = true;
            activitybind17.Name = "VacationRequestWorkflow";
            activitybind17.Path = "Approval";
            workflowparameterbinding21.ParameterName = "Approved";
            workflowparameterbinding21.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind17);
            activitybind18.Name = "VacationRequestWorkflow";
            activitybind18.Path = "CheckDigit";
            workflowparameterbinding22.ParameterName = "CheckDigit";
            workflowparameterbinding22.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind18);
            activitybind19.Name = "VacationRequestWorkflow";
            activitybind19.Path = "Complete";
            workflowparameterbinding23.ParameterName = "Complete";
            workflowparameterbinding23.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind19);
            activitybind20.Name = "VacationRequestWorkflow";
            activitybind20.Path = "RecordID";
            workflowparameterbinding24.ParameterName = "RecordID";
            workflowparameterbinding24.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind20);
            activitybind21.Name = "VacationRequestWorkflow";
            activitybind21.Path = "objUserDetails.VacationDays";
            workflowparameterbinding25.ParameterName = "VacationDays";
            workflowparameterbinding25.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind21);
            activitybind22.Name = "VacationRequestWorkflow";
            activitybind22.Path = "NeedsApproval";
            workflowparameterbinding26.ParameterName = "NeedsApproval";
            workflowparameterbinding26.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind22);
            this.wsUpdateVacationRequestNeedsApproval.ParameterBindings.Add(workflowparameterbinding20);
            this.wsUpdateVacationRequestNeedsApproval.ParameterBindings.Add(workflowparameterbinding21);
            this.wsUpdateVacationRequestNeedsApproval.ParameterBindings.Add(workflowparameterbinding22);
            this.wsUpdateVacationRequestNeedsApproval.ParameterBindings.Add(workflowparameterbinding23);
            this.wsUpdateVacationRequestNeedsApproval.ParameterBindings.Add(workflowparameterbinding24);
            this.wsUpdateVacationRequestNeedsApproval.ParameterBindings.Add(workflowparameterbinding25);
            this.wsUpdateVacationRequestNeedsApproval.ParameterBindings.Add(workflowparameterbinding26);
            this.wsUpdateVacationRequestNeedsApproval.ProxyClass = typeof(VacationRequest.wsVacationRequest.WebService);
            this.wsUpdateVacationRequestNeedsApproval.Invoking += new EventHandler<InvokeWebServiceEventArgs>(this.SetWebserviceURL);
            // 
            // SetValuesForNeedsAppoval
            // 
            this.SetValuesForNeedsAppoval.Description = "Set the variables to the values that indicate the request needs approval";
            this.SetValuesForNeedsAppoval.Name = "SetValuesForNeedsAppoval";
            this.SetValuesForNeedsAppoval.ExecuteCode += new EventHandler(this.SetRequestToNeedsApproval);
            // 
            // TerminateWorkflow
            // 
            this.TerminateWorkflow.Description = "Terminate workflow and write to the log";
            this.TerminateWorkflow.Name = "TerminateWorkflow";
            this.TerminateWorkflow.ExecuteCode += new EventHandler(this.TerminateWorkflowAndWriteToLog);
            // 
            // ApprovedBranch
            // 
            this.ApprovedBranch.Activities.Add(this.SetValuesToApproved);
            this.ApprovedBranch.Activities.Add(this.wsUpdateVacationRequestApproved);
            this.ApprovedBranch.Description = "If the request does not need approval";
            this.ApprovedBranch.Name = "ApprovedBranch";
            // 
            // NeedsApprovalBranch
            // 
            this.NeedsApprovalBranch.Activities.Add(this.SetValuesForNeedsAppoval);
            this.NeedsApprovalBranch.Activities.Add(this.wsUpdateVacationRequestNeedsApproval);
            this.NeedsApprovalBranch.Activities.Add(this.SendEmailToAdministrator);
            this.NeedsApprovalBranch.Activities.Add(this.WaitForApproval);
            ruleconditionreference1.ConditionName = "NeedsApproval";
            this.NeedsApprovalBranch.Condition = ruleconditionreference1;
            this.NeedsApprovalBranch.Description = "If Days requested is greater than 3 or the days requested is greater than the vacation days";
            this.NeedsApprovalBranch.Name = "NeedsApprovalBranch";
            // 
            // TerminateWorkflowBrance
            // 
            this.TerminateWorkflowBrance.Activities.Add(this.TerminateWorkflow);
            ruleconditionreference2.ConditionName = "BadRequest";
            this.TerminateWorkflowBrance.Condition = ruleconditionreference2;
            this.TerminateWorkflowBrance.Description = "If the DaysRequested and VacationDays is 0 then it was a bad request";
            this.TerminateWorkflowBrance.Name = "TerminateWorkflowBrance";
            // 
            // faultHandlersActivity1
            // 
            this.faultHandlersActivity1.Name = "faultHandlersActivity1";
            // 
            // ifElseActivity_ProcessRequest
            // 
            this.ifElseActivity_ProcessRequest.Activities.Add(this.TerminateWorkflowBrance);
            this.ifElseActivity_ProcessRequest.Activities.Add(this.NeedsApprovalBranch);
            this.ifElseActivity_ProcessRequest.Activities.Add(this.ApprovedBranch);
            this.ifElseActivity_ProcessRequest.Description = "Process the Vacation Request";
            this.ifElseActivity_ProcessRequest.Name = "ifElseActivity_ProcessRequest";
            // 
            // wsGetUserDetails
            // 
            this.wsGetUserDetails.Description = "Call the GetUserDetails method";
            this.wsGetUserDetails.MethodName = "GetUserDetails";
            this.wsGetUserDetails.Name = "wsGetUserDetails";
            activitybind23.Name = "VacationRequestWorkflow";
            activitybind23.Path = "objUserDetails";
            workflowparameterbinding27.ParameterName = "(ReturnValue)";
            workflowparameterbinding27.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind23);
            activitybind24.Name = "VacationRequestWorkflow";
            activitybind24.Path = "CheckDigit";
            workflowparameterbinding28.ParameterName = "CheckDigit";
            workflowparameterbinding28.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind24);
            activitybind25.Name = "VacationRequestWorkflow";
            activitybind25.Path = "RecordID";
            workflowparameterbinding29.ParameterName = "RecordID";
            workflowparameterbinding29.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind25);
            this.wsGetUserDetails.ParameterBindings.Add(workflowparameterbinding27);
            this.wsGetUserDetails.ParameterBindings.Add(workflowparameterbinding28);
            this.wsGetUserDetails.ParameterBindings.Add(workflowparameterbinding29);
            this.wsGetUserDetails.ProxyClass = typeof(VacationRequest.wsVacationRequest.WebService);
            this.wsGetUserDetails.Invoking += new EventHandler<InvokeWebServiceEventArgs>(this.SetWebserviceURL);
            // 
            // StartVacationRequest_Output
            // 
            this.StartVacationRequest_Output.Description = "Returns WorkflowID";
            this.StartVacationRequest_Output.InputActivityName = "StartVacationRequest";
            this.StartVacationRequest_Output.Name = "StartVacationRequest_Output";
            activitybind26.Name = "VacationRequestWorkflow";
            activitybind26.Path = "WorkflowInstanceID";
            workflowparameterbinding30.ParameterName = "(ReturnValue)";
            workflowparameterbinding30.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind26);
            this.StartVacationRequest_Output.ParameterBindings.Add(workflowparameterbinding30);
            this.StartVacationRequest_Output.SendingOutput += new EventHandler(this.SetWorkflowInstanceId);
            // 
            // StartVacationRequest
            // 
            this.StartVacationRequest.Description = "Starts the Vacation Request";
            this.StartVacationRequest.InterfaceType = typeof(IVacationRequest);
            this.StartVacationRequest.IsActivating = true;
            this.StartVacationRequest.MethodName = "StartWorkflow";
            this.StartVacationRequest.Name = "StartVacationRequest";
            activitybind27.Name = "VacationRequestWorkflow";
            activitybind27.Path = "AdministratorEmail";
            workflowparameterbinding31.ParameterName = "parmAdministratorEmail";
            workflowparameterbinding31.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind27);
            activitybind28.Name = "VacationRequestWorkflow";
            activitybind28.Path = "CheckDigit";
            workflowparameterbinding32.ParameterName = "parmCheckDigit";
            workflowparameterbinding32.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind28);
            activitybind29.Name = "VacationRequestWorkflow";
            activitybind29.Path = "RecordID";
            workflowparameterbinding33.ParameterName = "parmRecordID";
            workflowparameterbinding33.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind29);
            activitybind30.Name = "VacationRequestWorkflow";
            activitybind30.Path = "WebService";
            workflowparameterbinding34.ParameterName = "parmWebService";
            workflowparameterbinding34.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind30);
            activitybind31.Name = "VacationRequestWorkflow";
            activitybind31.Path = "EmployeeEmail";
            workflowparameterbinding35.ParameterName = "parmEmployeeEmail";
            workflowparameterbinding35.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind31);
            activitybind32.Name = "VacationRequestWorkflow";
            activitybind32.Path = "AdministratorEmail";
            workflowparameterbinding36.ParameterName = "parmAdministratorEmailstring";
            workflowparameterbinding36.SetBinding(WorkflowParameterBinding.ValueProperty, activitybind32);
            this.StartVacationRequest.ParameterBindings.Add(workflowparameterbinding31);
            this.StartVacationRequest.ParameterBindings.Add(workflowparameterbinding32);
            this.StartVacationRequest.ParameterBindings.Add(workflowparameterbinding33);
            this.StartVacationRequest.ParameterBindings.Add(workflowparameterbinding34);
            this.StartVacationRequest.ParameterBindings.Add(workflowparameterbinding35);
            this.StartVacationRequest.ParameterBindings.Add(workflowparameterbinding36);
            // 
            // VacationRequestWorkflow
            // 
            this.Activities.Add(this.StartVacationRequest);
            this.Activities.Add(this.StartVacationRequest_Output);
            this.Activities.Add(this.wsGetUserDetails);
            this.Activities.Add(this.ifElseActivity_ProcessRequest);
            this.Activities.Add(this.faultHandlersActivity1);
            this.Name = "VacationRequestWorkflow";
            this.CanModifyActivities = false;
        }

        /// <summary>
        /// The loop flag for WaitForApproval starts false, so the loop body runs. SetIsTimeToStop
        /// sets it at the end of the first handled ApproveRequest call, which ends the loop.
        /// </summary>
        public bool isTimeToStop = false;

        public VacationRequestWorkflow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs while StartVacationRequest_Output is sending. It copies the runtime id into the
        /// field that output returns, so the caller receives the id.
        /// </summary>
        private void SetWorkflowInstanceId(object sender, EventArgs e)
        {
            //Set the WorkflowInstanceID
            this.WorkflowInstanceID = this.WorkflowInstanceId;
            WriteToIWebWFLog("Workflow Started");
        }

        private void SetRequestToNeedsApproval(object sender, EventArgs e)
        {
            //Set variables to needs approval        
            this.NeedsApproval = true;
            this.Approval = false;
            this.Complete = false;

        }

        private void SetRequestToApproved(object sender, EventArgs e)
        {
            //Set variables to approved        
            this.NeedsApproval = false;
            this.Approval = true;
            this.Complete = true;
            // The requested days are taken off before wsUpdateVacationRequestApproved runs, so
            // that call sends the new balance: 10 days with 3 requested sends 7.
            this.objUserDetails.VacationDays = this.objUserDetails.VacationDays - this.objUserDetails.DaysRequested;
            SendEmailtoEmployee();
        }

        private void SendEmailtoAdministrator(object sender, EventArgs e)
        {
            // Failures, including a null objUserDetails, are logged and not rethrown, so the
            // branch still goes on to WaitForApproval.
            try
            {
                //Ask Administrator to appved the request
                string sSubject = string.Format("A Vacation Request for {0} needs approval.", this.objUserDetails.RequestedDate.ToShortDateString());
                Email.SendMail(this.AdministratorEmail, "", "", "", "Email From VacationRequest", sSubject, "");
                WriteToIWebWFLog(sSubject);
            }
            catch (Exception oException)
            {
                WriteErrorToIWebWFLog(string.Format("{0} - {1} ", oException.Message, oException.StackTrace) );
            }
        }

        private void TerminateWorkflowAndWriteToLog(object sender, EventArgs e)
        {
            // This only writes a log line, and the branch holds nothing else.
            WriteToIWebWFLog("Workflow terminated due to bad values.");
        }

        private void CheckIsTimeToStop(object sender, ConditionalEventArgs e)
        {
            // The while loop repeats as long as Result is true.
            e.Result = !this.isTimeToStop;
        }

        private void SetRequestApprovalValues(object sender, EventArgs e)
        {
            //Set the values of the variables based on if the request was approved/rejected

            if (this.Approval)
            {
                // Approval comes from the parmApproval input of ApproveRequest. A declined request
                // keeps its balance, and either way the request is marked complete before
                // wsUpdateVacationRequestApproval sends it.
                this.objUserDetails.VacationDays = this.objUserDetails.VacationDays - this.objUserDetails.DaysRequested;
            }
            this.NeedsApproval = false;
            this.Complete = true;
            SendEmailtoEmployee();
        }

        private void SendEmailtoEmployee()
        {
            //Notify Employee of the status of their request
            try
            {
                string sSubject = string.Format("Your Vacation Request for {0} {1}.", this.objUserDetails.RequestedDate.ToShortDateString(), this.Approval ? "has been approved" : "has been declined");
                Email.SendMail(this.EmployeeEmail, "", "", "", "Email From VacationRequest", sSubject, "");
                WriteToIWebWFLog(sSubject);
            }
            catch (Exception oException)
            {
                WriteErrorToIWebWFLog(string.Format("{0} - {1} ", oException.Message, oException.StackTrace));
            }
        }

        private void SetIsTimeToStop(object sender, EventArgs e)
        {
            //Set to true to exit the approval loop        
            this.isTimeToStop = true;
            WriteToIWebWFLog("Workflow Completed");
        }



        private void SetWebserviceURL(object sender, InvokeWebServiceEventArgs e)
        {
            //Set the web service to be used, value comes from the view
            try
            {
                VacationRequest.wsVacationRequest.WebService objwsVacationRequest = (VacationRequest.wsVacationRequest.WebService)e.WebServiceProxy;

                // Runs on Invoking for all four web service calls and points each proxy at the
                // address given in StartWorkflow. A failed cast or assignment is logged only.
                objwsVacationRequest.Url = this.WebService;
            }
            catch (Exception oException)
            {
                WriteErrorToIWebWFLog(string.Format("{0} - {1} ", oException.Message, oException.StackTrace));
            }
            
        }

        private void WriteToIWebWFLog(string LogEvent)
        {
            // Uses the runtime WorkflowInstanceId property rather than the copied field, so log
            // lines carry the id even before SetWorkflowInstanceId runs.
            ApplicationLog.AddToLog(string.Format("VacationRequest Event - WorkflowInstanceID: {0} Event: {1}", this.WorkflowInstanceId.ToString(), LogEvent));
        }

        private void WriteErrorToIWebWFLog(string Error)
        {
            ApplicationLog.AddToLog( string.Format("VacationRequest Error - WorkflowInstanceID: {0} Error: {1}", this.WorkflowInstanceId.ToString(), Error));
        }
    }
}
