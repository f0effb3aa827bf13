/*
 * Converts the GUI configuration model to and from its DTO by copying two values, the front-end
 * view state and the config dialog state, with no other dependencies.
 */
using System;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.ViewModels;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    internal class OfflineConfigGuiModelDtoMapper : IDtoModelMapper<IOfflineConfigGuiModel>
    {
        public IOfflineConfigGuiModel MapToObject(IDto dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dto));
            }

            // A non-null DTO of another kind is rejected with ArgumentException, and the DTO is
            // formatted into the message.
            var offlineConfigGuiModelDto = dto as IOfflineConfigGuiModelDto;
            if (offlineConfigGuiModelDto == null)
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            // The constructor takes the front-end view state first and the dialog state second,
            // which is the reverse of the order the DTO initializer below lists them.
            return new OfflineConfigGuiModel(offlineConfigGuiModelDto.FrontEndViewState, offlineConfigGuiModelDto.ConfigDialogState);
        }

        public IDto MapToDto(IOfflineConfigGuiModel source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            var dto = new OfflineConfigGuiModelDto
            {
                ConfigDialogState = source.ConfigDialogState,
                FrontEndViewState = source.FrontEndViewState
            };

            return dto;
        }

        /// <summary>
        /// Accepts any non-null GUI model.
        /// </summary>
        public bool CanMapObject(IOfflineConfigGuiModel obj)
        {
            return obj != null;
        }
    }
}
