/*
 * Declares the operations on a logical group's mapping relations: appending, or inserting at an
 * index, a new relation that is blank, built from a source and destination SymbolSelectionItem, or
 * copied from another relation; adding or inserting an existing relation object; and removing one
 * relation or a list of them, each in a plain and a dispose form. Every add and insert returns an
 * IMappingRelationModel.
 */
using JaldaNex.MappingDialog.ViewModel;

namespace JaldaNex.MappingDialog.Interfaces
{
    public interface ILogicalGroupManager
    {
        IMappingRelationModel AddNewMappingRelation(ILogicalGroupModel logicalGroup);

        IMappingRelationModel AddNewMappingRelation(ILogicalGroupModel logicalGroup, SymbolSelectionItem sourceSsi,
            SymbolSelectionItem destSsi);

        IMappingRelationModel AddNewMappingRelation(ILogicalGroupModel logicalGroup, IMappingRelationModel toCopy);

        IMappingRelationModel AddExistingMappingRelation(ILogicalGroupModel logicalGroup,
            IMappingRelationModel mappingRelationModel);

        IMappingRelationModel InsertNewMappingRelation(int index, ILogicalGroupModel logicalGroup);

        IMappingRelationModel InsertNewMappingRelation(int index, ILogicalGroupModel logicalGroup,
            SymbolSelectionItem sourceSsi, SymbolSelectionItem destSsi);

        IMappingRelationModel InsertNewMappingRelation(int index, ILogicalGroupModel logicalGroup,
            IMappingRelationModel toCopy);

        IMappingRelationModel InsertExistingMappingRelation(int index, ILogicalGroupModel logicalGroup,
            IMappingRelationModel mappingRelationModel);

        void RemoveMappingRelation(ILogicalGroupModel logicalGroup, IMappingRelationModel mappingRelationToRemove);

        void RemoveAndDisposeMappingRelation(ILogicalGroupModel logicalGroup,
            IMappingRelationModel mappingRelationToRemove);

        /// <summary>
        /// Unlike the single-item removals, the bulk forms take MappingRelationViewModel items
        /// rather than IMappingRelationModel instances.
        /// </summary>
        void RemoveMappingRelations(ILogicalGroupModel logicalGroup, System.Collections.Generic.IList<MappingRelationViewModel> mappingRelations);

        void RemoveAndDisposeMappingRelations(ILogicalGroupModel logicalGroup, System.Collections.Generic.IList<ViewModel.MappingRelationViewModel> mappingRelations);
    }
}
