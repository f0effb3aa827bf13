/*
 * Converts time values to and from time DTOs. Loading passes the DTO's time and mode to the
 * injected factory. Saving copies the same two values into a new TimeObjectDto.
 */
using System;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    internal class TimeObjectDtoMapper : IDtoModelMapper<ITimeObject>
    {
        public TimeObjectDtoMapper(ITimeObjectFactory factory)
        {

            if (factory == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => factory));
            }

            mFactory = factory;
        }

        /// <summary>
        /// A null DTO, or one that is not an ITimeObjectDto, throws an exception before the factory
        /// is called.
        /// </summary>
        public ITimeObject MapToObject(IDto dto)
        {

            if (dto == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dto));
            }

            ITimeObjectDto timeObjectDto = dto as ITimeObjectDto;

            if (timeObjectDto == null)
            {
                throw new ArgumentException(String.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            return mFactory.CreateTimeObject(timeObjectDto.Time, timeObjectDto.Mode);
        }

        public IDto MapToDto(ITimeObject source)
        {

            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            // Only Time and Mode are carried over, and the DTO is built directly without a
            // factory.
            return new TimeObjectDto(source.Time, source.Mode);
        }

        public Boolean CanMapObject(ITimeObject obj)
        {
            // Every non-null time object is accepted; there is no further type check.
            return obj != null;
        }

        private readonly ITimeObjectFactory mFactory;
    }
}
