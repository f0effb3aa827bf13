/*
 * Maps each CreateMappingRelationModel overload onto the matching MappingRelationModel
 * constructor: empty, from source and destination symbol selection items, or from an existing
 * model.
 */
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.DataModel;

namespace JaldaNex.MappingDialog.Services
{
   public class MappingRelationFactory : IMappingRelationFactory
   {
      public IMappingRelationModel CreateMappingRelationModel()
      {
         return new MappingRelationModel();
      }

      public IMappingRelationModel CreateMappingRelationModel(SymbolSelectionItem sourceSsi,
         SymbolSelectionItem destSsi)
      {
         return new MappingRelationModel(sourceSsi, destSsi);
      }

      /// <summary>
      /// The given model is passed to the constructor as is, with no null check here.
      /// </summary>
      public IMappingRelationModel CreateMappingRelationModel(IMappingRelationModel source)
      {
         return new MappingRelationModel(source);
      }
   }
}
