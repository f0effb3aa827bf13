/*
 * Creates mapping relation models three ways: empty, from a source and destination
 * SymbolSelectionItem, or as a copy of an existing relation.
 */
namespace JaldaNex.MappingDialog.Interfaces
{
    public interface IMappingRelationFactory
    {
        IMappingRelationModel CreateMappingRelationModel();

        IMappingRelationModel CreateMappingRelationModel(SymbolSelectionItem sourceSsi,
            SymbolSelectionItem destSsi);

        IMappingRelationModel CreateMappingRelationModel(IMappingRelationModel source);
    }
}
