using System;
using System.Collections.ObjectModel;
using System.Linq;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    /// <summary>
    /// Dto mapper for <see cref="IOfflineSource"/> of type <see cref="JaldaNex.OfflineMode.GUI.Dto.Interfaces.IImageSequenceOfflineSourceDto"/>
    /// </summary>
    internal class ImageSequenceDtoMapper : IDtoModelMapper<IOfflineSource>
    {
        /// <summary>
        /// Set only after the handler passes every check, so a constructed mapper always holds a
        /// handler that declares the image-sequence source type or a type implementing it.
        /// </summary>
        private readonly IImageSequenceOfflineSourceHandler mHandler;

        /// <summary>
        ///  Creates a new instance of <see cref="ImageSequenceDtoMapper"/>
        /// </summary>
        /// <param name="handler">The offline source handler which will produce instances of <see cref="IImageSequenceOfflineSource"/></param>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="handler"/> is <c>null</c></exception>
        /// <exception cref="ArgumentException">
        /// Is thrown when <paramref name="handler"/> has a <c>null</c> <see cref="IOfflineSourceHandler.OfflineSourceTypes"/> list
        /// or when this <paramref name="handler"/> is not able to handle offline sources of type <see cref="IImageSequenceOfflineSource"/>
        /// </exception>
        public ImageSequenceDtoMapper(IImageSequenceOfflineSourceHandler handler)
        {
            if (handler == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => handler));
            }
            if (handler.OfflineSourceTypes == null)
            {
                throw new ArgumentException(ExceptionTexts.SupportedTypesCannotBeNull, GeneralUtil.GetMemberName(() => handler));
            }
            // The handler is accepted if any declared type is the image-sequence interface itself
            // or implements it; an empty type list makes All return true and is rejected here.
            if (handler.OfflineSourceTypes.All(type => type != typeof(IImageSequenceOfflineSource) && !(type.GetInterfaces().Contains(typeof(IImageSequenceOfflineSource)))))
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceHandlerUnsupportedFormat, handler, typeof(IImageSequenceOfflineSource)), GeneralUtil.GetMemberName(() => handler));
            }

            mHandler = handler;
        }

        /// <summary>
        /// Converts a DTO into a model
        /// </summary>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="dto"/> is <c>null</c></exception>
        /// <exception cref="ArgumentException">Is thrown when <paramref name="dto"/> is not of type <see cref="JaldaNex.OfflineMode.GUI.Dto.Interfaces.IImageSequenceOfflineSourceDto"/></exception>
        public IOfflineSource MapToObject(IDto dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dto));
            }

            var imageSequenceDto = dto as IImageSequenceOfflineSourceDto;
            if (imageSequenceDto == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            // The handler may return null for a DTO it cannot turn into a source; that null is
            // passed back to the caller unchanged instead of raising an error.
            IOfflineSource fileBasedOfflineSource = mHandler.CreateOfflineSource(imageSequenceDto.DirectoryName, imageSequenceDto.Pattern, imageSequenceDto.Id);
            if (fileBasedOfflineSource != null)
            {
                // Target ids are appended to whatever collection the new source already holds, so
                // ids the handler set up front are kept.
                foreach (var currentTargetId in imageSequenceDto.CurrentTargetIds)
                {
                    fileBasedOfflineSource.CurrentTargetIds.Add(currentTargetId);
                }
                // A DTO stored without an active flag maps to an active source, so settings that
                // lack the value load as enabled.
                fileBasedOfflineSource.IsActive = imageSequenceDto.IsActive ?? true;
            }

            return fileBasedOfflineSource;
        }

        /// <summary>
        /// Converts a model into a DTO
        /// </summary>
        /// <exception cref="ArgumentNullException">Is thrown when <paramref name="source"/> is <c>null</c></exception>
        /// <exception cref="ArgumentException">Is thrown when <paramref name="source"/> is not of type <see cref="IImageSequenceOfflineSource"/></exception>
        public IDto MapToDto(IOfflineSource source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            var imageSequencSource = source as IImageSequenceOfflineSource;
            if (imageSequencSource == null)
            {
                throw new ArgumentException(string.Format(ExceptionTexts.OfflineSourceIncompatible, source), GeneralUtil.GetMemberName(() => source));
            }

            // The target ids are copied into a fresh collection, so later edits to the source do
            // not change the stored DTO.
            ImageSequenceOfflineSourceDto dto = new ImageSequenceOfflineSourceDto
                {
                    DirectoryName = imageSequencSource.DirectoryName,
                    Pattern = imageSequencSource.Pattern,
                    CurrentTargetIds = new ObservableCollection<string>(source.CurrentTargetIds),
                    Id = source.Id,
                    IsActive = source.IsActive
                };
            return dto;
        }

        /// <summary>
        /// Checks if the passed object can be mapped using this instance
        /// </summary>
        public bool CanMapObject(IOfflineSource obj)
        {
            // Mirrors the type check in MapToDto, so a source accepted here never makes MapToDto
            // throw for its type.
            return obj is IImageSequenceOfflineSource;
        }
    }
}
