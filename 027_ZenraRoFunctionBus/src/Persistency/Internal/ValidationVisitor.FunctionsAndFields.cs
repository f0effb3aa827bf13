/*
 * Checks functions, interface properties and the fields that implement them, adding a
 * ValidationIssue to the shared issues collection for each rule broken instead of throwing. Each
 * Visit override first hands the node to the base visitor and then runs a series of independent
 * checks, so one node can collect several issues in a single pass. Function checks cover a missing
 * prototype and duplicate initial default values. Property checks cover the shape and types of the
 * getter and setter prototypes, and field checks compare the field's signal, getter and setter
 * against the property it corresponds to. Many field issues carry AutoFix delegates that change
 * the model only when they are invoked later, and both the function and field visits end with
 * CheckUniqueNamesOfFEPs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.FunctionBus.Persistency.Helpers;
using ZenraRo.FunctionBus.Persistency.Internal;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal sealed partial class ValidationVisitor : LibraryVisitor
    {
        /// <summary>
        /// Validates a function node after the base visitor has handled it; every problem found is
        /// recorded and none stops the method.
        /// </summary>
        public override void Visit(IFunction node)
        {
            base.Visit(node);
            // A missing prototype is reported, but the method goes on, since none of the later
            // steps here read Prototype.
            if (node.Prototype == null)                                                                                                                   {   issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,       Type = IssueType.InternalViolation,                                     Description = node.ObjectName() + ": Prototype not set.",                                                              AffectedElements = new List<IFBModelObject>() { node} });    }
            if (node.InitialDefaultValues != null)
            {
                // Groups the initial default values by MemberPath and keeps only the groups with
                // more than one entry. Example: paths a, b, a give one group "a" of count 2, and b
                // gives nothing; three entries for one path give a single issue reporting 3, not
                // two issues.
                var
                    lol = from v in node.InitialDefaultValues.ToEnumerable()
                          group v by v.MemberPath into g
                          where g.Count() > 1
                          select g;
                foreach (var g in lol)
                {
                    // The grouped values themselves, not the function node, become the affected
                    // elements, so every duplicate entry is pointed at.
                    issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error, Type = IssueType.InternalViolation, Description = node.ObjectName() + ": Signal defines " + g.Count() + " InitialDefaultValues for MemberPath '" + g.Key + "', but only one is allowed.", AffectedElements = g.ToList<IFBModelObject>() });
                }
                // Initial values are still visited when duplicates were found, with the function
                // passed along as their owner; this step runs only when the collection is
                // non-null.
                VisitInitialValues(node.InitialDefaultValues, node);
            }
            // Name uniqueness is checked whatever the earlier checks found.
            CheckUniqueNamesOfFEPs(node);
        }

        /// <summary>
        /// Validates an interface property's getter and setter declarations; each rule is checked
        /// on its own, so a broken prototype can raise several issues at once.
        /// </summary>
        public override void Visit(IDataTypeProperty node)
        {
            base.Visit(node);
            // The HasGetter flag and the getter prototype must agree; the setter line below
            // applies the same rule to the setter.
            if (node.HasGetter && (node.GetterPrototype == null))                                                                                                                                                                              { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,         Type = IssueType.InterfaceViolation,                     Description = node.ObjectName() + ": Getter Prototype must be given for property with Getter",                                                                                                                                                  AffectedElements = new List<IFBModelObject> { node } });            }
            if (node.HasSetter && (node.SetterPrototype == null))                                                                                                                                                                              { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,         Type = IssueType.InterfaceViolation,                     Description = node.ObjectName() + ": Setter Prototype must be given for property with Setter",                                                                                                                                                  AffectedElements = new List<IFBModelObject> { node } });            }
            // A getter must take no parameters; a null Parameters collection counts as none and
            // passes.
            if ((node.GetterPrototype != null) && (node.GetterPrototype.Parameters != null) && (node.GetterPrototype.Parameters.Size > 0))                                                                                                      { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,         Type = IssueType.InterfaceViolation,                     Description = node.ObjectName() + ": Getter Function must have no parameters",                                                                                                                                                  AffectedElements = new List<IFBModelObject> { node } });            }
            // The getter's result is compared with IsEqualType against the property's DataType,
            // and the check is skipped when either side is null.
            if ((node.DataType != null) && (node.GetterPrototype != null) && !node.GetterPrototype.Result.IsEqualType(node.DataType))                                                                                                          { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,         Type = IssueType.InterfaceViolation,                     Description = node.ObjectName() + ": Getter Function's Return Type must be the Field's " + node.DataType.ObjectName() + ", but is " + node.GetterPrototype.Result.ObjectName() + ".",                                       AffectedElements = new List<IFBModelObject> { node } });            }
            // FirstOrDefault looks for any parameter whose Direction is not In; one such parameter
            // is enough to raise the issue.
            if ((node.SetterPrototype != null) && (node.SetterPrototype.Parameters != null) && (node.SetterPrototype.Parameters.FirstOrDefault(p => p.Direction != ParameterDirection.In) != null))                                        { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,         Type = IssueType.InterfaceViolation,                     Description = node.ObjectName() + ": Setter Function must have no out or inout parameters",                                                                                                                                                    AffectedElements = new List<IFBModelObject> { node } });            }
            // A null Parameters collection and any count other than 1 both fail. Example: a setter
            // with two out parameters raises this issue and the previous one; a setter with zero
            // parameters raises only this one and is skipped by the next check.
            if ((node.SetterPrototype != null) && ((node.SetterPrototype.Parameters == null) || (node.SetterPrototype.Parameters.Size != 1)))                                                                                                   { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,         Type = IssueType.InternalViolation,                     Description = node.ObjectName() + ": Setter Function must have a single in parameter",                                                                                                                                                         AffectedElements = new List<IFBModelObject> { node } });            }
            // Runs only when exactly one parameter exists, so GetElement(0) is always in range
            // here.
            if ((node.DataType != null) && (node.SetterPrototype != null) && (node.SetterPrototype.Parameters != null) && (node.SetterPrototype.Parameters.Size == 1) && (!node.SetterPrototype.Parameters.GetElement(0).DataType.IsEqualType(node.DataType))) { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,         Type = IssueType.InterfaceViolation,                     Description = node.ObjectName() + ": Setter Function's in parameter type must be the Field's DataType " + node.DataType.ObjectName() + ", but is " + node.SetterPrototype.Parameters.GetElement(0).DataType.ObjectName() + ".",   AffectedElements = new List<IFBModelObject> { node } });            }
            // The setter's result may match the property type or be Void. Example: for an int
            // property, a setter returning void or int passes, and one returning string is an
            // error.
            if ((node.DataType != null) && (node.SetterPrototype != null) && !node.SetterPrototype.Result.IsEqualType(node.DataType) && (node.SetterPrototype.Result.DataType.TypeTag != DataTypeType.Void))                                  { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,         Type = IssueType.InterfaceViolation,                     Description = node.ObjectName() + ": Setter Function's return type must be void or the Field's DataType " + node.DataType.ObjectName() + ", but is " + node.SetterPrototype.Result.ObjectName() + ".", AffectedElements = new List<IFBModelObject> { node } });            }
            // Only a warning: a property with nothing but a notification is still accepted.
            if (!node.HasSetter && !node.HasGetter && !node.HasNotification)                                                                                                                                                                   { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Warning,       Type = IssueType.InterfaceViolation,                     Description = node.ObjectName() + ": Unusable since it has neither Getter, nor Setter, nor Notification.",                                                                                                                                    AffectedElements = new List<IFBModelObject> { node } });            }
        }
        /// <summary>
        /// Validates a field against the interface property it implements, reporting missing, extra
        /// or mismatched signal, getter and setter.
        /// </summary>
        public override void Visit(ICOField node)
        {
            base.Visit(node);
            // Returns early because every later check dereferences node.Property.
            if (node.Property == null) { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error, Type = IssueType.InternalViolation, Description = node.ObjectName() + ": must correspond to a property in the interface.", AffectedElements = new List<IFBModelObject> { node } }); return; }
            // Missing pieces are only suggestions. Each AutoFix lambda captures the node and its
            // Property and runs only when the fix is applied, so it acts on the model as it is at
            // that moment.
            if (node.Property.HasNotification && (node.Signal == null))                                { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Suggestion,  Type = IssueType.InternalViolation,   Description = node.ObjectName() + ": Notification for " + node.ObjectName() + " is missing.", AffectedElements = new List<IFBModelObject> { node }, AutoFixes = new List<IAutoFix>() { new AutoFix() { Action = () => ImplementNotification(node.Property, node), Description="Add notification for '"+node.Name+"'." } } }); }
            if (node.Property.HasGetter && (node.Getter == null))                                       { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Suggestion,  Type = IssueType.InternalViolation,   Description = node.ObjectName() + ": Getter for " + node.ObjectName() + " is missing.",               AffectedElements = new List<IFBModelObject> { node }, AutoFixes = new List<IAutoFix>() { new AutoFix() { Action = () => ImplementGetter(node.Property, node), Description=@"Add Getter for '"+node.Name+"'." } } }); }
            if (node.Property.HasSetter && (node.Setter == null))                                       { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Suggestion,  Type = IssueType.InternalViolation,   Description = node.ObjectName() + ": Setter for " + node.ObjectName() + " is missing.",               AffectedElements = new List<IFBModelObject> { node }, AutoFixes = new List<IAutoFix>() { new AutoFix() { Action = () => ImplementSetter(node.Property, node), Description="Add Setter for '"+node.Name+"'." } } }); }
            // Signal checks apply only when the field has a signal.
            if (node.Signal!= null)
            {
                // An extra signal raises a warning with a fix that clears it; the checks below in
                // this block still run against the current signal.
                if      (!node.Property.HasNotification)                                                  { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Warning,                  Type = IssueType.InterfaceViolation,       Description = string.Format("{0}: The field has a notification though its property says it should not.", node.ObjectName()), AffectedElements = new List<IFBModelObject> { node }, AutoFixes = new List<IAutoFix>() { new AutoFix() { Action = () => node.Signal = null, Description = "Remove the Signal" } } }); }
                // A null signal data type counts as a mismatch; the fix copies the property's
                // DataType onto the signal.
                if ((node.Signal.DataType == null) || !(node.Signal.DataType.IsEqualType(node.Property.DataType))) { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,                      Type = IssueType.InternalViolation,        Description = node.ObjectName() + ": Signal data type must be the same as the property data type",                                               AffectedElements = new List<IFBModelObject> { node }, AutoFixes = new List<IAutoFix>() { new AutoFix() { Action = () => node.Signal.DataType = node.Property.DataType, Description="Set Signal DataType to the property data type." } } }); }
                // The empty AutoFixes list means this issue offers no automatic fix.
                if (node.Signal.Name != PathSeparators.cFieldNotificationName)                              { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,                      Type = IssueType.InterfaceViolation,       Description = node.ObjectName() + ": Signal name must be '" + PathSeparators.cFieldNotificationName + "'",                                          AffectedElements = new List<IFBModelObject> { node }, AutoFixes = new List<IAutoFix>() { }}); }
            }
            // An extra getter is handled like an extra signal: a warning plus a fix that removes
            // it.
            if       (!node.Property.HasGetter && (node.Getter != null))                                { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Warning,                  Type = IssueType.InterfaceViolation,       Description = string.Format("{0}: The field has a getter though its property says it should not.", node.ObjectName()),         AffectedElements = new List<IFBModelObject> { node }, AutoFixes = new List<IAutoFix>() { new AutoFix() { Action = () => node.Getter = null, Description = "Remove the Getter" } } }); }
            // The getter's prototype is compared with != against the property's GetterPrototype,
            // not with IsEqualType as the data types are.
            if ((node.Getter != null) && (node.Getter.Prototype != node.Property.GetterPrototype))        { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,                      Type = IssueType.InterfaceViolation,       Description = node.ObjectName() + ": Getter Function must have the correct function prototype",                                                        AffectedElements = new List<IFBModelObject> { node } }); }
            // The getter must carry the fixed name from PathSeparators; no automatic fix is
            // offered.
            if ((node.Getter != null) && node.Getter.Name != PathSeparators.cFieldGetterName)              { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,                      Type = IssueType.InterfaceViolation,       Description = node.ObjectName() + ": Getter name must be '" + PathSeparators.cFieldGetterName + "'",                                                  AffectedElements = new List<IFBModelObject> { node }, AutoFixes = new List<IAutoFix>() { }}); }
            // The setter checks below mirror the getter checks: extra setter, prototype match and
            // fixed name.
            if       (!node.Property.HasSetter && (node.Setter != null))                                { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Warning,                  Type = IssueType.InterfaceViolation,       Description = string.Format("{0}: The field has a setter though its property says it should not.", node.ObjectName()),         AffectedElements = new List<IFBModelObject> { node }, AutoFixes = new List<IAutoFix>() { new AutoFix() { Action = () => node.Setter = null, Description = "Remove the Setter" } } }); }
            if ((node.Setter != null) && (node.Setter.Prototype != node.Property.SetterPrototype))        { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,                      Type = IssueType.InternalViolation,        Description = node.ObjectName() + ": Setter Function must have the correct function prototype",                                                        AffectedElements = new List<IFBModelObject> { node } }); }
            if ((node.Setter != null) && (node.Setter.Name != PathSeparators.cFieldSetterName))            { issues.Add(new ValidationIssue() { Severity = SeverityLevel.Error,                      Type = IssueType.InterfaceViolation,       Description = node.ObjectName() + ": Setter name must be '" + PathSeparators.cFieldSetterName + "'",                                                  AffectedElements = new List<IFBModelObject> { node } , AutoFixes = new List<IAutoFix>() { } }); }
            // Name uniqueness is checked after all field checks, unless the missing-property case
            // returned early.
            CheckUniqueNamesOfFEPs(node);
        }
    }
}
