/*
 * Converts between the configuration data model and its DTO. The merge mode is copied directly,
 * and the root group is delegated to the injected offline-source mapper. A DTO without a root
 * group yields a model holding an empty root group from the factory, so a mapped model always has
 * one; mapping that model back then produces a DTO that does carry a root group. Both dependencies
 * are null-checked at construction, so the mapping methods can use them freely.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    internal class OfflineConfigDataModelDtoMapper : IDtoModelMapper<IOfflineConfigDataModel>
    {
        private readonly IDtoModelMapper<IOfflineSource> mOfflineSourceMapper;
        private readonly IOfflineSourceRootGroupFactory mGroupFactory;

        public OfflineConfigDataModelDtoMapper(IDtoModelMapper<IOfflineSource> offlineSourceMapper,
            IOfflineSourceRootGroupFactory groupFactory)
        {
            if (offlineSourceMapper == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => offlineSourceMapper));
            }

            if (groupFactory == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => groupFactory));
            }

            mOfflineSourceMapper = offlineSourceMapper;
            mGroupFactory = groupFactory;
        }

        public IOfflineConfigDataModel MapToObject(IDto dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dto));
            }

            var offlineConfigDataModelDto = dto as IOfflineConfigDataModelDto;
            if (offlineConfigDataModelDto == null)
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            // The cast throws InvalidCastException if the source mapper returns a source that is
            // not an IOfflineSourceRootGroup.
            var rootGroup = offlineConfigDataModelDto.RootGroupDto != null
                ? (IOfflineSourceRootGroup)mOfflineSourceMapper.MapToObject(offlineConfigDataModelDto.RootGroupDto)
                : mGroupFactory.CreateOfflineSourceRootGroup(new List<IOfflineSource>());

            var offlineConfigDataModel = new OfflineConfigDataModel(rootGroup)
            {
                OfflineSourceMergeMode = offlineConfigDataModelDto.OfflineSourceMergeMode
            };

            return offlineConfigDataModel;
        }

        public IDto MapToDto(IOfflineConfigDataModel source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            // source.RootGroup is passed on without a local check, so a null root group is left to
            // the source mapper to handle. The cast fails if the returned DTO is not a root group
            // DTO.
            var dto = new OfflineConfigDataModelDto
            {
                OfflineSourceMergeMode = source.OfflineSourceMergeMode,
                RootGroupDto = (IOfflineSourceRootGroupDto)mOfflineSourceMapper.MapToDto(source.RootGroup)
            };

            return dto;
        }

        public bool CanMapObject(IOfflineConfigDataModel obj)
        {
            // Only null is rejected, because this mapper handles any non-null data model.
            return obj != null;
        }
    }
}
