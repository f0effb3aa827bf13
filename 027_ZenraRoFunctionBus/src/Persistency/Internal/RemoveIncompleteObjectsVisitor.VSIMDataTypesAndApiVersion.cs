/*
 * Prunes objects whose mandatory references are missing and adds a warning for each object it
 * detaches. For an IVSIMDataTypes node it checks SimulatorMode, ReturnDelay and InOutBehavior in
 * that order, each by the same steps: cut a reference already in the removed set, or else visit
 * the child under an updated path and detach it if that visit left the incomplete flag set. A
 * reference that ends up null marks the node itself incomplete and stops the walk, so later
 * members stay unchecked.
 */
using System.Collections.Generic;

using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Persistency.Internal
{
    using ZenraRo.FunctionBus.Editing;
    internal partial class RemoveIncompleteObjectsVisitor : LibraryVisitor
    {
        public override void Visit(IVSIMDataTypes node)
        {
            // Cleared first so a flag left over from an earlier object does not count against this
            // one.
            data.isObjectIncomplete = false;
            string errorMessage = string.Empty;

            // The base visit can set the flag itself; if it does, the member checks are skipped
            // and the flag stays set for the caller.
            base.Visit((IFBModelObject)node);

            if (data.isObjectIncomplete == true)
            {
                return;
            }
            ISemanticDataType simulatorMode = node.SimulatorMode;
            if (simulatorMode != null)
            {
                // A child already removed elsewhere in the walk is not visited again; the
                // reference is just cut, which then makes this node incomplete below.
                if(data.removedObjects.Contains(simulatorMode))
                {
                    node.SimulatorMode = null;
                    simulatorMode = null;
                }
            }

            if (simulatorMode != null)
            {
                // Pushes the child's path so its visit and the warning name it; RestoreLastPath
                // below pops it on both outcomes.
                data.UpdateCurrentPath(simulatorMode, "SimulatorMode");
                PreVisit(simulatorMode);
                Visit(simulatorMode);
                PostVisit(simulatorMode);
                if (data.isObjectIncomplete)
                {
                    node.SimulatorMode = null;
                    data.AddRemovedObject(simulatorMode);

                    // Built before RestoreLastPath, so currentObjectPath still names the child,
                    // and lastInvalidMember is whatever the child's own visit recorded.
                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.InvalidReference,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject>() { simulatorMode },
                    });
                    simulatorMode = null;

                    // Reset so the child's failure is reported once; the null check below turns it
                    // into this node's own failure under this member's name.
                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }

            // Missing mandatory value doesn't have to be connected directly to mandatory property 
            if (simulatorMode == null)
            {
                // Covers both a reference never set and one just detached: if SimulatorMode was
                // removed above, lastInvalidMember becomes "SimulatorMode" and the other two
                // members are never visited.
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "SimulatorMode";
            }

            if (data.isObjectIncomplete == true)
            {
                return;
            }

            ISemanticDataType returnDelay = node.ReturnDelay;
            if (returnDelay != null)
            {
                if (data.removedObjects.Contains(returnDelay))
                {
                    node.ReturnDelay = null;
                    returnDelay = null;
                }
            }

            if (returnDelay != null)
            {
                data.UpdateCurrentPath(returnDelay, "ReturnDelay");
                PreVisit(returnDelay);
                Visit(returnDelay);
                PostVisit(returnDelay);
                if (data.isObjectIncomplete)
                {
                    node.ReturnDelay = null;
                    data.AddRemovedObject(returnDelay);

                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.InvalidReference,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject>() { returnDelay },
                    });
                    returnDelay = null;

                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }

            // Missing mandatory value doesn't have to be connected directly to mandatory property 
            if (returnDelay == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "ReturnDelay";
            }

            if (data.isObjectIncomplete == true)
            {
                return;
            }

            // Last mandatory member; same steps as above, and if it ends up null the method
            // returns with the flag set.
            ISemanticDataType inOutBehavior = node.InOutBehavior;
            if (inOutBehavior != null)
            {
                if (data.removedObjects.Contains(inOutBehavior))
                {
                    node.InOutBehavior = null;
                    inOutBehavior = null;
                }
            }

            if (inOutBehavior != null)
            {
                data.UpdateCurrentPath(inOutBehavior, "InOutBehavior");
                PreVisit(inOutBehavior);
                Visit(inOutBehavior);
                PostVisit(inOutBehavior);
                if (data.isObjectIncomplete)
                {
                    node.InOutBehavior = null;
                    data.AddRemovedObject(inOutBehavior);

                    issues.Add(new ValidationIssue()
                    {
                        Severity = SeverityLevel.Warning,
                        Type = IssueType.InvalidReference,
                        Description = "Removed object " + data.currentObjectPath + " because its member '" + data.lastInvalidMember + "' is missing.",
                        AffectedElements = new List<IFBModelObject>() { inOutBehavior },
                    });
                    inOutBehavior = null;

                    data.isObjectIncomplete = false;
                }
                data.RestoreLastPath();
            }

            // Missing mandatory value doesn't have to be connected directly to mandatory property 
            if (inOutBehavior == null)
            {
                data.isObjectIncomplete = true;
                data.lastInvalidMember = "InOutBehavior";
            }

            if (data.isObjectIncomplete == true)
            {
                return;
            }
        }

        public override void Visit(IProviderApiVersion node)
        {
            // Nothing mandatory is checked here beyond the base visit, so the flag reflects only
            // that visit.
            data.isObjectIncomplete = false;
            string errorMessage = string.Empty;

            base.Visit((IFBModelObject)node);

            if (data.isObjectIncomplete == true)
            {
                return;
            }
        }
    }
}
