/*
 * An offline source of an unrecognized kind that keeps its type name, its namespace and extra
 * serialized data through IExtensibleDataObject.
 */
using System.Runtime.Serialization;

namespace JaldaNex.OfflineMode.GUI.Models.Interfaces
{
    internal interface IUnknownOfflineSource : IOfflineSource, IExtensibleDataObject
    {
        string TypeName { get; set; }

        string TypeNamespace { get; set; }
    }
}
