/*
 * Maps the overall configuration by composing two injected mappers. An overall DTO is split into
 * its DataModel and GuiModel parts, each part is mapped by its own mapper, and the results are
 * combined into one model. The reverse direction maps each part of the model to its DTO. Both
 * mappers are required at construction.
 */
using System;
using JaldaNex.OfflineMode.GUI.Dto.Interfaces;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Resources;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.Dto
{
    internal class OfflineConfigOverallModelDtoMapper : IDtoModelMapper<IOfflineConfigOverallModel>
    {
        private readonly IDtoModelMapper<IOfflineConfigDataModel> mDataModelMapper;
        private readonly IDtoModelMapper<IOfflineConfigGuiModel> mGuiModelMapper;

        public OfflineConfigOverallModelDtoMapper(IDtoModelMapper<IOfflineConfigDataModel> dataModelMapper,
            IDtoModelMapper<IOfflineConfigGuiModel> guiModelMapper)
        {
            if (dataModelMapper == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dataModelMapper));
            }

            if (guiModelMapper == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => guiModelMapper));
            }

            mDataModelMapper = dataModelMapper;
            mGuiModelMapper = guiModelMapper;
        }

        public IOfflineConfigOverallModel MapToObject(IDto dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => dto));
            }

            var offlineOverallConfigDto = dto as IOfflineConfigOverallModelDto;
            if (offlineOverallConfigDto == null)
            {
                throw new ArgumentException(
                    string.Format(ExceptionTexts.DtoIncompatibleType, dto), GeneralUtil.GetMemberName(() => dto));
            }

            // The data part is mapped before the GUI part. If the injected mappers are the
            // concrete ones in this namespace, a null part makes them throw ArgumentNullException,
            // so an incomplete overall DTO fails instead of giving a partial model.
            var offlineConfigOverallModel = new OfflineConfigOverallModel(
                mDataModelMapper.MapToObject(offlineOverallConfigDto.DataModel),
                mGuiModelMapper.MapToObject(offlineOverallConfigDto.GuiModel));

            return offlineConfigOverallModel;
        }

        public IDto MapToDto(IOfflineConfigOverallModel source)
        {
            if (source == null)
            {
                throw new ArgumentNullException(GeneralUtil.GetMemberName(() => source));
            }

            // The casts throw InvalidCastException if a sub-mapper returns a DTO that does not
            // implement the expected interface.
            var dto = new OfflineConfigOverallModelDto
            {
                DataModel = (IOfflineConfigDataModelDto)mDataModelMapper.MapToDto(source.DataModel),
                GuiModel = (IOfflineConfigGuiModelDto)mGuiModelMapper.MapToDto(source.GuiModel)
            };

            return dto;
        }

        public bool CanMapObject(IOfflineConfigOverallModel obj)
        {
            // Accepts any non-null overall model.
            return obj != null;
        }
    }
}
