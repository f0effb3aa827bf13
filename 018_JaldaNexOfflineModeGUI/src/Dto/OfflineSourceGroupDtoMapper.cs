/*
 * Converts a group of offline sources to and from a group DTO. Each member is converted by the
 * injected per-source mapper, and the group is built by the injected factory. Loading skips
 * unknown-source entries but fails on any member the source mapper returns as null. Saving fails
 * on any member that does not map to a source DTO. The group's id and target ids go only into the
 * DTO, because the factory receives just the list of members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    internal class OfflineSourceGroupDtoMapper : IDtoModelMapper<IOfflineSource>
    {
        public OfflineSourceGroupDtoMapper(IDtoModelMapper<IOfflineSource> sourceMapper, IOfflineSourceGroupFactory groupFactory)
        {

            if (sourceMapper == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => sourceMapper));
            }

            if (groupFactory == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => groupFactory));
            }

            mSourceMapper = sourceMapper;
            mGroupFactory = groupFactory;
        }

        public IOfflineSource MapToObject(IDto dto)
        {

            if (dto == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dto));
            }

            IOfflineSourceGroupDto groupDto = dto as IOfflineSourceGroupDto;

            if (groupDto == null)
            {
                throw new ArgumentException(String.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            // Example: a group DTO holding two file sources and one unknown entry yields a group
            // of two sources. Saving that group again writes two entries, so the unknown one is
            // dropped.
            IList<IOfflineSource> offlineSources = new List<IOfflineSource>();

            foreach (IOfflineSourceDto sourceDto in groupDto.OfflineSources.Where(sourceDto => !(sourceDto is IUnknownSourceDto)))
            {
                // The source mapper may itself be a composite that handles groups, so nested
                // groups pass through this same call.
                IOfflineSource offlineSource = mSourceMapper.MapToObject(sourceDto);
                // A null result stops the whole load rather than leaving a gap in the group.
                if (offlineSource == null)
                {
                    throw new InvalidOperationException(String.Format(ExceptionTexts.OfflineSourceIncompatible, sourceDto));
                }
                offlineSources.Add(offlineSource);
            }

            // The DTO's Id and CurrentTargetIds are not passed to the factory, so the rebuilt
            // group does not take them from the DTO.
            return mGroupFactory.CreateOfflineSourceGroup(offlineSources);
        }

        public IDto MapToDto(IOfflineSource source)
        {

            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            IOfflineSourceGroup sourceGroup = source as IOfflineSourceGroup;

            if (sourceGroup == null)
            {
                throw new ArgumentException(String.Format(ExceptionTexts.OfflineSourceIncompatible, source), GeneralUtil.GetMemberName(() => source));
            }

            OfflineSourceGroupDto groupDto = new OfflineSourceGroupDto();

            // With no members, or a null member list, the DTO's OfflineSources stays as the new
            // DTO created it.
            if (sourceGroup.OfflineSources != null && sourceGroup.OfflineSources.Any())
            {
                foreach (IOfflineSource offlineSource in sourceGroup.OfflineSources)
                {
                    // A null result, or a DTO that is not a source DTO, gives null after the cast
                    // and aborts the save.
                    IOfflineSourceDto sourceDto = mSourceMapper.MapToDto(offlineSource) as IOfflineSourceDto;

                    if (sourceDto == null)
                    {
                        throw new InvalidOperationException(String.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource));
                    }

                    groupDto.OfflineSources.Add(sourceDto);
                }
            }

            groupDto.Id = source.Id;
            // ToList copies the ids, so the DTO does not share the group's collection.
            groupDto.CurrentTargetIds = source.CurrentTargetIds.ToList();

            return groupDto;
        }

        public Boolean CanMapObject(IOfflineSource obj)
        {
            // A null argument returns false.
            return obj is IOfflineSourceGroup;
        }

        /// <summary>
        /// This mapper converts each member, one at a time, in both directions.
        /// </summary>
        private readonly IDtoModelMapper<IOfflineSource> mSourceMapper;
        private readonly IOfflineSourceGroupFactory mGroupFactory;
    }
}
