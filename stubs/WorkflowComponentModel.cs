// Stand-in for Windows Workflow Foundation 3's System.Workflow.ComponentModel (Mono ships that
// assembly empty): the activity tree, its conditions and bindings, run by the engine in
// WorkflowRuntime.cs.
using System.Collections.Generic;
using System.Reflection;
using System.Workflow.Runtime;

namespace System.Workflow.ComponentModel
{
    public class Activity
    {
        public string Name { get; set; }
        public string Description { get; set; }

        internal virtual void Execute(WorkflowInstance instance)
        {
        }
    }

    /// <summary>Runs its children in order.</summary>
    public class CompositeActivity : Activity
    {
        public List<Activity> Activities { get; } = new List<Activity>();
        protected bool CanModifyActivities { get; set; }

        internal override void Execute(WorkflowInstance instance)
        {
            foreach (Activity activity in Activities)
                activity.Execute(instance);
        }
    }

    /// <summary>Not run in normal flow: a fault ends the instance.</summary>
    public sealed class FaultHandlersActivity : CompositeActivity
    {
        internal override void Execute(WorkflowInstance instance)
        {
        }
    }

    public abstract class ActivityCondition
    {
        internal abstract bool Evaluate(Activity activity, WorkflowInstance instance);
    }

    public sealed class DependencyProperty
    {
        internal DependencyProperty()
        {
        }
    }

    /// <summary>The workflow's field or property named by Path; a dotted Path walks into it.</summary>
    public sealed class ActivityBind
    {
        public string Name { get; set; }
        public string Path { get; set; }

        internal object GetValue(object workflow)
        {
            object target = workflow;
            foreach (string member in Path.Split('.'))
                target = Member.Get(target, member);
            return target;
        }

        internal void SetValue(object workflow, object value)
        {
            int dot = Path.LastIndexOf('.');
            object target = dot < 0 ? workflow : new ActivityBind { Path = Path.Substring(0, dot) }.GetValue(workflow);
            Member.Set(target, Path.Substring(dot + 1), value);
        }
    }

    /// <summary>A parameter of a call: a literal Value, or the workflow member that SetBinding names.</summary>
    public sealed class WorkflowParameterBinding
    {
        public static readonly DependencyProperty ValueProperty = new DependencyProperty();
        private ActivityBind bind;

        public string ParameterName { get; set; }
        public object Value { get; set; }

        public void SetBinding(DependencyProperty dependencyProperty, ActivityBind bind)
        {
            this.bind = bind;
        }

        internal object GetValue(object workflow)
        {
            return bind == null ? Value : bind.GetValue(workflow);
        }

        internal void SetValue(object workflow, object value)
        {
            if (bind == null)
                Value = value;
            else
                bind.SetValue(workflow, value);
        }

        internal static WorkflowParameterBinding Find(List<WorkflowParameterBinding> bindings, string parameterName)
        {
            return bindings.Find(binding => binding.ParameterName == parameterName);
        }
    }

    /// <summary>A field or property of an object, public or not.</summary>
    internal static class Member
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static object Get(object target, string name)
        {
            FieldInfo field = target.GetType().GetField(name, Flags);
            return field != null ? field.GetValue(target) : target.GetType().GetProperty(name, Flags).GetValue(target, null);
        }

        internal static void Set(object target, string name, object value)
        {
            FieldInfo field = target.GetType().GetField(name, Flags);
            if (field != null)
                field.SetValue(target, value);
            else
                target.GetType().GetProperty(name, Flags).SetValue(target, value, null);
        }
    }
}
