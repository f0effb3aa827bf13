using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Metadata.Interfaces
{
    /// <summary>
    /// Key and value with child pairs.
    /// </summary>
    public interface IHierarchicalKeyValuePair
    {
        string Key { get; }

        string Value { get; }

        IList<IHierarchicalKeyValuePair> Children { get; }
    }
}
