using System.Collections.Generic;

namespace Vector.TFS.MixedModeUtils
{
    /// <summary>
    /// One call of a test list: its title, the hash of the list item id and the indices.
    /// </summary>
    interface IListCallInfo
    {
        string Title { get; }

        string ListItemIdHash { get; }

        List<int> Indices { get; }
    }
}
