using System.Runtime.Serialization;

namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// A data transfer object stored in the configuration.
    /// </summary>
    public interface IDto : IExtensibleDataObject
    {
    }
}
