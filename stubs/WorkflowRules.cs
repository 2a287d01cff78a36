// Stand-in for Windows Workflow Foundation 3's System.Workflow.Activities.Rules (Mono ships that
// assembly empty): a condition named in the workflow's .rules file, evaluated against the workflow.
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Workflow.ComponentModel;
using System.Workflow.Runtime;
using System.Xml.Linq;

namespace System.Workflow.Activities.Rules
{
    /// <summary>
    /// Reads the resource "{workflow type}.rules" of the running workflow's assembly. Of the
    /// expressions the file may hold it takes references to fields and properties, "this",
    /// numbers, comparisons and and/or.
    /// </summary>
    public sealed class RuleConditionReference : ActivityCondition
    {
        public string ConditionName { get; set; }

        internal override bool Evaluate(Activity activity, WorkflowInstance instance)
        {
            Type type = instance.Workflow.GetType();
            XElement rules;
            using (Stream stream = type.Assembly.GetManifestResourceStream(type.FullName + ".rules"))
                rules = XElement.Load(stream);
            XElement condition = rules.Descendants().First(e => e.Name.LocalName == "RuleExpressionCondition" && (string)e.Attribute("Name") == ConditionName);
            return (bool)Evaluate(Part(condition, "Expression"), instance.Workflow);
        }

        /// <summary>The expression inside the element's property element, such as "CodeBinaryOperatorExpression.Left".</summary>
        private static XElement Part(XElement expression, string property)
        {
            return expression.Element(expression.Name.Namespace + (expression.Name.LocalName + "." + property)).Elements().First();
        }

        private static object Evaluate(XElement expression, object workflow)
        {
            switch (expression.Name.LocalName)
            {
                case "CodeThisReferenceExpression":
                    return workflow;
                case "CodeFieldReferenceExpression":
                    return Member.Get(Evaluate(Part(expression, "TargetObject"), workflow), (string)expression.Attribute("FieldName"));
                case "CodePropertyReferenceExpression":
                    return Member.Get(Evaluate(Part(expression, "TargetObject"), workflow), (string)expression.Attribute("PropertyName"));
                case "CodePrimitiveExpression":
                    XElement value = Part(expression, "Value");
                    return Convert.ChangeType(value.Value, Type.GetType("System." + value.Name.LocalName), CultureInfo.InvariantCulture);
                case "CodeBinaryOperatorExpression":
                    string op = (string)expression.Attribute("Operator");
                    object left = Evaluate(Part(expression, "Left"), workflow);
                    if (op == "BooleanOr")
                        return (bool)left || (bool)Evaluate(Part(expression, "Right"), workflow);
                    if (op == "BooleanAnd")
                        return (bool)left && (bool)Evaluate(Part(expression, "Right"), workflow);
                    // Operands are compared as they are, with no numeric promotion as WF rules
                    // make, so an Int32 field against an Int64 number throws ArgumentException
                    // here.
                    int comparison = Comparer.Default.Compare(left, Evaluate(Part(expression, "Right"), workflow));
                    switch (op)
                    {
                        case "ValueEquality": return comparison == 0;
                        case "GreaterThan": return comparison > 0;
                        case "GreaterThanOrEqual": return comparison >= 0;
                        case "LessThan": return comparison < 0;
                        case "LessThanOrEqual": return comparison <= 0;
                    }
                    break;
            }
            // Any other expression or operator, IdentityInequality and arithmetic among them,
            // throws here, where WF rules take them.
            throw new NotSupportedException(expression.Name.LocalName + " " + (string)expression.Attribute("Operator") + " is not supported in a rule.");
        }
    }
}
