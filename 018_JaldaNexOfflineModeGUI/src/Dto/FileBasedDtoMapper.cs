/*
 * Converts between file-based offline sources and their DTOs for one source type and one DTO type
 * given as type parameters. The constructor checks that the injected handler lists that source
 * type, and the handler then builds each restored source from the DTO's file name and id.
 * MapToObject copies target ids and the active flag onto the new source. MapToDto builds a fresh
 * DTO from the source's fields. CanMapObject tells a caller whether a source is of the handled
 * type.
 */
using System;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    /// The constraints let MapToObject and MapToDto use `as` casts on both type parameters, and let
    /// MapToDto construct an empty TDto.
    /// </summary>
    internal class FileBasedDtoMapper<TOfflineSource, TDto>
        : IDtoModelMapper<IOfflineSource> where TOfflineSource :
        class, IFileBasedOfflineSource where TDto : class, IFileBasedOfflineSourceDto, new()
    {
        public FileBasedDtoMapper(IFileBasedOfflineSourceHandler handler)
        {

            if (handler == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => handler));
            }

            if (handler.OfflineSourceTypes == null)
            {
                throw new ArgumentException(ExceptionTexts.SupportedTypesCannotBeNull, GeneralUtil.GetMemberName(() => handler));
            }

            // A listed type matches if it is TOfflineSource itself or implements it as an
            // interface. A base class is not matched. An empty type list also throws, because All
            // is true when there are no elements.
            if (handler.OfflineSourceTypes.All(type => type != typeof(TOfflineSource) && !type.GetInterfaces().Contains(typeof(TOfflineSource))))
            {
                throw new ArgumentException(String.Format(ExceptionTexts.OfflineSourceHandlerUnsupportedFormat, handler, typeof(TOfflineSource)), GeneralUtil.GetMemberName(() => handler));
            }

            mHandler = handler;
        }

        public IOfflineSource MapToObject(IDto dto)
        {

            if (dto == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dto));
            }

            // A DTO of another type fails this cast and throws below; it is not passed on to the
            // handler.
            TDto sourceDto = dto as TDto;

            if (sourceDto == null)
            {
                throw new ArgumentException(String.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            // The handler may return null. No further fields are copied in that case, and the
            // caller receives null.
            IOfflineSource offlineSource = mHandler.CreateOfflineSource(sourceDto.FileName, sourceDto.Id);

            if (offlineSource != null)
            {

                // Ids the new source already holds are skipped. Where runs lazily, so each id is
                // tested after earlier ones were added, and an id repeated in the DTO is added
                // only once.
                foreach (String targetId in sourceDto.CurrentTargetIds.Where(targetId => !offlineSource.CurrentTargetIds.Contains(targetId)))
                {
                    offlineSource.CurrentTargetIds.Add(targetId);
                }

                // A null IsActive in the DTO means active.
                offlineSource.IsActive = sourceDto.IsActive ?? true;
            }

            return offlineSource;
        }

        public IDto MapToDto(IOfflineSource source)
        {

            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            TOfflineSource filebasedSource = source as TOfflineSource;

            if (filebasedSource == null)
            {
                throw new ArgumentException(String.Format(ExceptionTexts.OfflineSourceIncompatible, source), GeneralUtil.GetMemberName(() => source));
            }

            TDto filebasedSourceDto = new TDto();
            filebasedSourceDto.FileName = filebasedSource.FileName;
            // The ids are copied into a new collection, so later edits to the DTO list leave the
            // source's list untouched.
            filebasedSourceDto.CurrentTargetIds = new System.Collections.ObjectModel.ObservableCollection<String>(source.CurrentTargetIds);
            filebasedSourceDto.Id = source.Id;
            filebasedSourceDto.IsActive = source.IsActive;

            return filebasedSourceDto;
        }

        public Boolean CanMapObject(IOfflineSource obj)
        {
            // This is a type test only; a null argument returns false.
            return obj is TOfflineSource;
        }

        private readonly IFileBasedOfflineSourceHandler mHandler;
    }
}
