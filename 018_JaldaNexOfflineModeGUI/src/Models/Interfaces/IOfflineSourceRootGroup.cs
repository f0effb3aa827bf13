/*
 * A top-level source group that adds a flag for skipping time up to the first event.
 */
namespace JaldaNex.OfflineMode.GUI.Models.Interfaces
{
    public interface IOfflineSourceRootGroup : IOfflineSourceGroup, IDeepCloneable<IOfflineSourceRootGroup>
    {
        bool SkipTimeUpToFirstEvent { get; set; }

        /// <summary>
        /// Redeclared with new so that a deep clone of the root keeps the root type, not the plain
        /// group type.
        /// </summary>
        new IOfflineSourceRootGroup DeepClone();
    }
}
