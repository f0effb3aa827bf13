/*
 * Holds VTConstraintInfo entries, added one at a time and exposed as a read-only collection.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using System.Collections.ObjectModel;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Interfaces
{
    public interface IConstraintHolder
    {
        ReadOnlyCollection<VTConstraintInfo> Constraints { get; }
        void AddConstraint(VTConstraintInfo constraint);
    }
}
