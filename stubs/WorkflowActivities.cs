// Stand-in for Windows Workflow Foundation 3's System.Workflow.Activities (Mono ships that assembly
// empty): the activities that the workflows use and WorkflowWebService, which publishes a
// workflow as a web service.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Services;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;

namespace System.Workflow.Activities
{
    public class SequenceActivity : CompositeActivity
    {
    }

    public class SequentialWorkflowActivity : SequenceActivity
    {
        public Guid WorkflowInstanceId { get; internal set; }
    }

    public sealed class EventDrivenActivity : SequenceActivity
    {
    }

    /// <summary>Runs when its Condition holds; a branch with none always does.</summary>
    public sealed class IfElseBranchActivity : SequenceActivity
    {
        public ActivityCondition Condition { get; set; }
    }

    /// <summary>Runs the first branch whose condition holds.</summary>
    public sealed class IfElseActivity : CompositeActivity
    {
        internal override void Execute(WorkflowInstance instance)
        {
            IfElseBranchActivity branch = Activities.Cast<IfElseBranchActivity>().FirstOrDefault(b => b.Condition == null || b.Condition.Evaluate(b, instance));
            if (branch != null)
                branch.Execute(instance);
        }
    }

    /// <summary>Checks its Condition before each pass.</summary>
    public sealed class WhileActivity : CompositeActivity
    {
        public ActivityCondition Condition { get; set; }

        internal override void Execute(WorkflowInstance instance)
        {
            while (Condition.Evaluate(this, instance))
                base.Execute(instance);
        }
    }

    /// <summary>Waits until the first activity of one of its branches gets its input, then runs the rest of that branch.</summary>
    public sealed class ListenActivity : CompositeActivity
    {
        internal override void Execute(WorkflowInstance instance)
        {
            List<WebServiceInputActivity> inputs = Activities.Select(branch => (WebServiceInputActivity)((CompositeActivity)branch).Activities[0]).ToList();
            WebServiceInputActivity received = instance.WaitForInput(inputs);
            foreach (Activity activity in ((CompositeActivity)Activities[inputs.IndexOf(received)]).Activities.Skip(1))
                activity.Execute(instance);
        }
    }

    public sealed class CodeActivity : Activity
    {
        public event EventHandler ExecuteCode;

        internal override void Execute(WorkflowInstance instance)
        {
            if (ExecuteCode != null)
                ExecuteCode(this, EventArgs.Empty);
        }
    }

    public sealed class ConditionalEventArgs : EventArgs
    {
        public bool Result { get; set; }
    }

    public sealed class CodeCondition : ActivityCondition
    {
        public event EventHandler<ConditionalEventArgs> Condition;

        internal override bool Evaluate(Activity activity, WorkflowInstance instance)
        {
            ConditionalEventArgs e = new ConditionalEventArgs();
            if (Condition != null)
                Condition(activity, e);
            return e.Result;
        }
    }

    /// <summary>Waits for a call of InterfaceType's method MethodName and takes its arguments into the bindings.</summary>
    public sealed class WebServiceInputActivity : Activity
    {
        public Type InterfaceType { get; set; }
        public string MethodName { get; set; }
        public bool IsActivating { get; set; }
        public List<WorkflowParameterBinding> ParameterBindings { get; } = new List<WorkflowParameterBinding>();
        public event EventHandler InputReceived;

        internal override void Execute(WorkflowInstance instance)
        {
            instance.WaitForInput(new[] { this });
        }

        /// <summary>Arguments go by the interface method's parameter names; a binding that names no parameter is left alone.</summary>
        internal void Receive(object workflow, object[] args)
        {
            ParameterInfo[] parameters = InterfaceType.GetMethod(MethodName).GetParameters();
            foreach (WorkflowParameterBinding binding in ParameterBindings)
            {
                int index = Array.FindIndex(parameters, parameter => parameter.Name == binding.ParameterName);
                if (index >= 0)
                    binding.SetValue(workflow, args[index]);
            }
            if (InputReceived != null)
                InputReceived(this, EventArgs.Empty);
        }
    }

    /// <summary>Answers the call that the input named InputActivityName received.</summary>
    public sealed class WebServiceOutputActivity : Activity
    {
        public string InputActivityName { get; set; }
        public List<WorkflowParameterBinding> ParameterBindings { get; } = new List<WorkflowParameterBinding>();
        public event EventHandler SendingOutput;

        internal override void Execute(WorkflowInstance instance)
        {
            if (SendingOutput != null)
                SendingOutput(this, EventArgs.Empty);
            WorkflowParameterBinding returnValue = WorkflowParameterBinding.Find(ParameterBindings, "(ReturnValue)");
            instance.Answer(InputActivityName, returnValue == null ? null : returnValue.GetValue(instance.Workflow));
        }
    }

    public sealed class InvokeWebServiceEventArgs : EventArgs
    {
        internal InvokeWebServiceEventArgs(object webServiceProxy)
        {
            WebServiceProxy = webServiceProxy;
        }

        public object WebServiceProxy { get; private set; }
    }

    /// <summary>Calls MethodName on a new ProxyClass with arguments bound by parameter name.</summary>
    public sealed class InvokeWebServiceActivity : Activity
    {
        public string MethodName { get; set; }
        public Type ProxyClass { get; set; }
        public List<WorkflowParameterBinding> ParameterBindings { get; } = new List<WorkflowParameterBinding>();
        public event EventHandler<InvokeWebServiceEventArgs> Invoking;

        internal override void Execute(WorkflowInstance instance)
        {
            object proxy = Activator.CreateInstance(ProxyClass);
            if (Invoking != null)
                Invoking(this, new InvokeWebServiceEventArgs(proxy));
            MethodInfo method = ProxyClass.GetMethod(MethodName);
            object[] args = method.GetParameters().Select(parameter => WorkflowParameterBinding.Find(ParameterBindings, parameter.Name).GetValue(instance.Workflow)).ToArray();
            object result = method.Invoke(proxy, args);
            WorkflowParameterBinding returnValue = WorkflowParameterBinding.Find(ParameterBindings, "(ReturnValue)");
            if (returnValue != null)
                returnValue.SetValue(instance.Workflow, result);
        }
    }

    /// <summary>
    /// An activating call starts a new instance of the workflow; any other call goes to the
    /// caller's instance: over HTTP the one named by the cookie that the activating call set,
    /// otherwise the one that this object started.
    /// </summary>
    public class WorkflowWebService : WebService
    {
        private const string CookieName = "WF_WorkflowInstanceId";
        private readonly Type workflowType;
        private WorkflowInstance started;

        protected WorkflowWebService(Type workflowType)
        {
            this.workflowType = workflowType;
        }

        protected object[] Invoke(Type interfaceType, string methodName, bool isActivation, object[] parameters)
        {
            HttpContext context = HttpContext.Current;
            WorkflowInstance instance = started;
            if (isActivation)
            {
                instance = started = new WorkflowInstance((SequentialWorkflowActivity)Activator.CreateInstance(workflowType));
                if (context != null)
                    context.Response.Cookies.Add(new HttpCookie(CookieName, instance.InstanceId.ToString()));
            }
            else if (context != null && context.Request.Cookies[CookieName] != null)
                instance = WorkflowInstance.Find(new Guid(context.Request.Cookies[CookieName].Value));
            if (instance == null)
                throw new InvalidOperationException("No workflow instance takes " + methodName + ".");
            return instance.Invoke(interfaceType, methodName, parameters);
        }
    }
}
