/*
 * Converts the root group of offline sources to and from a root-group DTO. It follows the same
 * steps as OfflineSourceGroupDtoMapper but builds an OfflineSourceRootGroupDto when saving and
 * calls the root-group factory when loading. Members are converted one by one by the injected
 * per-source mapper. Unknown-source entries are skipped on load. A member that cannot be mapped
 * aborts the conversion with InvalidOperationException.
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
    internal class OfflineSourceRootGroupDtoMapper : IDtoModelMapper<IOfflineSource>
    {
        public OfflineSourceRootGroupDtoMapper(IDtoModelMapper<IOfflineSource> sourceMapper, IOfflineSourceRootGroupFactory rootGroupFactory)
        {

            if (sourceMapper == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => sourceMapper));
            }

            if (rootGroupFactory == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => rootGroupFactory));
            }

            mSourceMapper = sourceMapper;
            mRootGroupFactory = rootGroupFactory;
        }

        public IOfflineSource MapToObject(IDto dto)
        {

            if (dto == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dto));
            }

            // Loading accepts any group DTO, including a non-root one, and always returns whatever
            // the root-group factory builds.
            IOfflineSourceGroupDto groupDto = dto as IOfflineSourceGroupDto;

            if (groupDto == null)
            {
                throw new ArgumentException(String.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            IList<IOfflineSource> offlineSources = new List<IOfflineSource>();

            // Entries that are unknown-source DTOs are filtered out here and are absent after the
            // next save. For example, three entries, one of them unknown, give a root group of two
            // sources.
            foreach (IOfflineSourceDto sourceDto in groupDto.OfflineSources.Where(sourceDto => !(sourceDto is IUnknownSourceDto)))
            {
                IOfflineSource offlineSource = mSourceMapper.MapToObject(sourceDto);
                // Stops the load instead of building a root group with a missing member.
                if (offlineSource == null)
                {
                    throw new InvalidOperationException(String.Format(ExceptionTexts.OfflineSourceIncompatible, sourceDto));
                }
                offlineSources.Add(offlineSource);
            }

            // Only the member list reaches the factory; the DTO's Id and CurrentTargetIds are not
            // applied to the result.
            return mRootGroupFactory.CreateOfflineSourceRootGroup(offlineSources);
        }

        public IDto MapToDto(IOfflineSource source)
        {

            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            IOfflineSourceRootGroup sourceGroup = source as IOfflineSourceRootGroup;

            if (sourceGroup == null)
            {
                throw new ArgumentException(String.Format(ExceptionTexts.OfflineSourceIncompatible, source), GeneralUtil.GetMemberName(() => source));
            }

            OfflineSourceRootGroupDto rootGroup = new OfflineSourceRootGroupDto();

            // An empty or null member list leaves the new DTO's OfflineSources as constructed.
            if (sourceGroup.OfflineSources != null && sourceGroup.OfflineSources.Any())
            {

                foreach (IOfflineSource offlineSource in sourceGroup.OfflineSources)
                {
                    // The cast yields null for a DTO that is not a source DTO, and that case
                    // throws just below.
                    IOfflineSourceDto sourceDto = mSourceMapper.MapToDto(offlineSource) as IOfflineSourceDto;

                    if (sourceDto == null)
                    {
                        throw new InvalidOperationException(String.Format(ExceptionTexts.OfflineSourceIncompatible, offlineSource));
                    }

                    rootGroup.OfflineSources.Add(sourceDto);
                }
            }

            rootGroup.Id = source.Id;
            // ToList gives the DTO its own copy of the root group's target ids.
            rootGroup.CurrentTargetIds = source.CurrentTargetIds.ToList();

            return rootGroup;
        }

        public Boolean CanMapObject(IOfflineSource obj)
        {
            // OfflineSourceRootGroupFactory returns its OfflineSourceRootGroup as an
            // IOfflineSourceGroup, so such a root group also passes
            // OfflineSourceGroupDtoMapper.CanMapObject. Which of the two mappers handles it
            // depends on the order in which they are asked.
            return obj is IOfflineSourceRootGroup;
        }

        private readonly IDtoModelMapper<IOfflineSource> mSourceMapper;
        private readonly IOfflineSourceRootGroupFactory mRootGroupFactory;
    }
}
