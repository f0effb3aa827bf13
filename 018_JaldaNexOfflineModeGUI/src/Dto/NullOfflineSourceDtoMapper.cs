/*
 * A mapper that maps nothing: both directions return null, while CanMapObject still answers true
 * for any non-null source.
 */
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    internal class NullOfflineSourceDtoMapper : IDtoModelMapper<IOfflineSource>
    {
        public IOfflineSource MapToObject(IDto dto)
        {
            return null;
        }

        public IDto MapToDto(IOfflineSource source)
        {
            return null;
        }

        public bool CanMapObject(IOfflineSource obj)
        {
            return obj != null;
        }
    }
}
