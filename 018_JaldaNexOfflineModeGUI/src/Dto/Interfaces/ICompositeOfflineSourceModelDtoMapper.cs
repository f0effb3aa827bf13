using System;

namespace JaldaNex.OfflineMode.GUI.Dto.Interfaces
{
    /// <summary>
    /// Maps offline sources of several kinds, each through the mapper registered for its DTO type.
    /// </summary>
    internal interface ICompositeOfflineSourceModelDtoMapper : IDtoModelMapper<IOfflineSource>
    {
        void AddOfflineSourceMapper(Type type, IDtoModelMapper<IOfflineSource> offlineSourceMapper);
    }
}
