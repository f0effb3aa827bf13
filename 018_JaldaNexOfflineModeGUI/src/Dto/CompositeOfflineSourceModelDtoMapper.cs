/*
 * Routes offline-source mapping to mappers registered per Type in one shared dictionary, which
 * AddOfflineSourceMapper must fill before any mapping call. DTO-to-object lookup uses the DTO's
 * runtime type first and then its interfaces. Object-to-DTO lookup asks each registered mapper's
 * CanMapObject and takes the first that accepts. When no mapper matches, both directions throw
 * ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    internal class CompositeOfflineSourceModelDtoMapper : ICompositeOfflineSourceModelDtoMapper
    {
        private readonly Dictionary<Type, IDtoModelMapper<IOfflineSource>> mOfflineSourceMapper =
            new Dictionary<Type, IDtoModelMapper<IOfflineSource>>();

        public void AddOfflineSourceMapper(Type type, IDtoModelMapper<IOfflineSource> offlineSourceMapper)
        {
            // Dictionary.Add throws ArgumentException for a type that is already registered, so
            // each type can hold only one mapper.
            mOfflineSourceMapper.Add(type, offlineSourceMapper);
        }

        public IOfflineSource MapToObject(IDto dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dto));
            }

            var mapper = GetMapper(dto);

            if (mapper == null)
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            return mapper.MapToObject(dto);
        }

        public IDto MapToDto(IOfflineSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            var mapper = GetMapper(source);
            if (mapper == null)
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.OfflineSourceIncompatible, source), GeneralUtil.GetMemberName(() => source));
            }

            return mapper.MapToDto(source);
        }

        public bool CanMapObject(IOfflineSource obj)
        {
            // Returns true if any registered mapper accepts obj, and false when no mappers are
            // registered.
            return mOfflineSourceMapper.Values.Any(mapper => mapper.CanMapObject(obj));
        }

        private IDtoModelMapper<IOfflineSource> GetMapper(IDto dto)
        {
            IDtoModelMapper<IOfflineSource> mapper = null;

            // An exact runtime-type registration takes precedence over any registration for an
            // interface the DTO implements.
            if (mOfflineSourceMapper.ContainsKey(dto.GetType()))
            {
                mapper = mOfflineSourceMapper[dto.GetType()];
            }
            else
            {
                // Interfaces are tried in the order GetInterfaces returns them, and the first
                // registered one wins. A DTO implementing two registered interfaces therefore
                // depends on that order.
                var interfaceTypes = dto.GetType().GetInterfaces();
                foreach (var interfaceType in interfaceTypes)
                {
                    if (mOfflineSourceMapper.ContainsKey(interfaceType))
                    {
                        mapper = mOfflineSourceMapper[interfaceType];
                        break;
                    }
                }
            }
            return mapper;
        }

        private IDtoModelMapper<IOfflineSource> GetMapper(IOfflineSource source)
        {
            // If several mappers accept the source, the one met first while enumerating the
            // dictionary's values is used. Null comes back when none accepts, and MapToDto turns
            // that into an ArgumentException.
            return mOfflineSourceMapper.Values.FirstOrDefault(mapper => mapper.CanMapObject(source));
        }
    }
}
