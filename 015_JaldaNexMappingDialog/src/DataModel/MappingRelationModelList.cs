/*
 * Observable relation collection that keeps each relation's LogicalGroup in step with its
 * membership. Add and Insert set the group before the base call, and Remove clears it. The
 * parameterless base Add and Insert are hidden and throw.
 */
using System.Collections.ObjectModel;
using JaldaNex.MappingDialog.Interfaces;


namespace JaldaNex.MappingDialog.DataModel
{
  public class MappingRelationModelList : ObservableCollection<IMappingRelationModel>
  {
    public void Add(IMappingRelationModel mappingRelation, ILogicalGroupModel logicalGroup)
    {
      mappingRelation.LogicalGroup = logicalGroup; 
      base.Add(mappingRelation);
    }

    public void Insert(int index, IMappingRelationModel mappingRelationModel, ILogicalGroupModel logicalGroup)
    {
      mappingRelationModel.LogicalGroup = logicalGroup;
      base.Insert(index, mappingRelationModel);
    }

    public bool Remove(IMappingRelationModel mappingRelationModel)
    {
      // Clearing happens before base.Remove, so an item not in the list still loses its group
      // while false is returned.
      mappingRelationModel.LogicalGroup = null;
      return base.Remove(mappingRelationModel);
    }
    /// <summary>
    /// Hiding with new only catches calls made through this type; calls made through a base or
    /// interface reference still reach ObservableCollection.Add.
    /// </summary>
    [System.Obsolete]
    public new void Add(IMappingRelationModel mappingRelation)
    {
      throw new System.InvalidOperationException("do not call Add without parameter LogicalGroup");
    }
    [System.Obsolete]
    public new void Insert(int index, IMappingRelationModel mappingRelationModel)
    {
      throw new System.InvalidOperationException("do not call Insert without parameter LogicalGroup");
    }
  }
}
