// Host stand-in: the host's merge conflict dialog (ZenraRo.FunctionBus.IConflictHandler, declared by
// part 027), as console output; every conflict keeps the local version.
using System;
using ZenraRo.FunctionBus;

namespace HostStart
{
    /// <summary>
    /// Prints each merge conflict and resolves it by keeping the local version (for the merge,
    /// DeleteElement is the local side in all four kinds of conflict).
    /// </summary>
    public class ConsoleConflictHandler : IConflictHandler
    {
        public int Conflicts { get; private set; }

        private ConflictResolution Report(string kind, string path)
        {
            Conflicts++;
            Console.WriteLine("Conflict ({0}) at '{1}': keeping the local version.", kind, path);
            return ConflictResolution.DeleteElement;
        }

        public ConflictResolution ResolveChangeChangeConflict(string path, IFBModelObject parent, object originalValue, object incomingValue, object localValue, ref object resolvedValue)
        {
            return Report("changed in both", path);
        }

        public ConflictResolution ResolveAddAddConflict(string path, IFBModelObject parent, object incomingElement, object localElement, ref IFBModelObject additionalInfo)
        {
            return Report("added in both", path);
        }

        public ConflictResolution ResolveChangeRemoveConflict(string path, IFBModelObject parent, object originalElement, object changedElement, ref IFBModelObject additionalInfo)
        {
            return Report("changed in incoming, removed locally", path);
        }

        public ConflictResolution ResolveRemoveChangeConflict(string path, IFBModelObject parent, object originalElement, object changedElement, ref IFBModelObject additionalInfo)
        {
            return Report("removed in incoming, changed locally", path);
        }
    }
}
