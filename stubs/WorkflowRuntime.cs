// Stand-in for Windows Workflow Foundation 3's System.Workflow.Runtime (Mono ships that assembly
// empty): the engine. Each instance runs its workflow on a thread of its own, which stops where an
// input activity waits for a call; a call returns when the instance waits again or has ended.
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Workflow.Activities;

namespace System.Workflow.Runtime
{
    public sealed class WorkflowInstance
    {
        private static readonly Dictionary<Guid, WorkflowInstance> running = new Dictionary<Guid, WorkflowInstance>();

        private sealed class Call
        {
            internal Type InterfaceType;
            internal string MethodName;
            internal object[] Arguments;
            internal object[] Result;
        }

        private readonly object gate = new object();
        private readonly Dictionary<string, Call> received = new Dictionary<string, Call>();
        private IList<WebServiceInputActivity> waitingFor;
        private Call current;
        private bool ended;
        private Exception fault;

        internal readonly SequentialWorkflowActivity Workflow;

        internal WorkflowInstance(SequentialWorkflowActivity workflow)
        {
            Workflow = workflow;
            workflow.WorkflowInstanceId = Guid.NewGuid();
            lock (running)
                running.Add(InstanceId, this);
            new Thread(Run) { IsBackground = true }.Start();
        }

        public Guid InstanceId
        {
            get { return Workflow.WorkflowInstanceId; }
        }

        internal static WorkflowInstance Find(Guid instanceId)
        {
            WorkflowInstance instance;
            lock (running)
                running.TryGetValue(instanceId, out instance);
            return instance;
        }

        /// <summary>A fault ends the instance like its last activity does.</summary>
        private void Run()
        {
            Exception error = null;
            try
            {
                Workflow.Execute(this);
            }
            catch (Exception ex)
            {
                error = ex;
            }
            lock (running)
                running.Remove(InstanceId);
            lock (gate)
            {
                ended = true;
                fault = error;
                current = null;
                waitingFor = null;
                Monitor.PulseAll(gate);
            }
        }

        /// <summary>Hands a call to the instance and returns what the output activity answered.</summary>
        internal object[] Invoke(Type interfaceType, string methodName, object[] args)
        {
            Call call = new Call { InterfaceType = interfaceType, MethodName = methodName, Arguments = args };
            lock (gate)
            {
                while (current != null || (!ended && waitingFor == null))
                    Monitor.Wait(gate);
                if (ended || !waitingFor.Any(input => Accepts(input, call)))
                    throw new InvalidOperationException(string.Format("Workflow instance {0} is not waiting for {1}.", InstanceId, methodName));
                current = call;
                Monitor.PulseAll(gate);
                while (current == call)
                    Monitor.Wait(gate);
                if (call.Result == null && fault != null)
                    throw new InvalidOperationException(string.Format("Workflow instance {0} ended with a fault.", InstanceId), fault);
            }
            return call.Result ?? new object[0];
        }

        /// <summary>Ends the call in progress, waits for a call that one of the inputs takes and hands it to that input.</summary>
        internal WebServiceInputActivity WaitForInput(IList<WebServiceInputActivity> inputs)
        {
            Call call;
            lock (gate)
            {
                current = null;
                waitingFor = inputs;
                Monitor.PulseAll(gate);
                while (current == null)
                    Monitor.Wait(gate);
                call = current;
                waitingFor = null;
            }
            WebServiceInputActivity input = inputs.First(i => Accepts(i, call));
            received[input.Name] = call;
            input.Receive(Workflow, call.Arguments);
            return input;
        }

        internal void Answer(string inputActivityName, object returnValue)
        {
            received[inputActivityName].Result = new object[] { returnValue };
        }

        private static bool Accepts(WebServiceInputActivity input, Call call)
        {
            return input.InterfaceType == call.InterfaceType && input.MethodName == call.MethodName;
        }
    }
}
