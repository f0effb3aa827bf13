/*
 * Models a named logical group that has a runtime-group parent and holds a list of mapping
 * relations. The Name, Active, ParentGroup and relation-list setters raise property-changed
 * notifications. Adding, inserting and removing go through MappingRelationModelList, so each
 * relation's LogicalGroup back-reference is set to this group or cleared. Dispose disposes the
 * relations held at that moment.
 */
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.BasicTypes;

namespace JaldaNex.MappingDialog.DataModel
{
  public class LogicalGroupModel : ModelBase, ILogicalGroupModel
  {
    /// <summary>
    /// Active is assigned last; because mActive starts as true, passing true raises no Active
    /// notification.
    /// </summary>
    public LogicalGroupModel(string name, bool active, IRtGroupModel parentGroup)
    {
      Name = name;
      ParentGroup = parentGroup;
      Active = active;
    }

    #region properties

    public string Name
    {
      get
      {
        return mName;
      }
      set
      {
        mName = value;
        NotifyPropertyChanged(() => Name);
      }
    }
    private string mName;

    public bool Active
    {
      get
      {
        return mActive;
      }
      set
      {
        //filter out unwanted notifications
        if (mActive == value)
        {
          return;
        }
        mActive = value;
        NotifyPropertyChanged(() => Active);
      }
    }
    private bool mActive = true;

    public IRtGroupModel ParentGroup
    {
      get
      {
        return mParentGroup;
      }
      set
      {
        mParentGroup = value;
        NotifyPropertyChanged(() => ParentGroup);
      }
    }
    private IRtGroupModel mParentGroup;

    public MappingRelationModelList MappingRelationModelList
    {
      get
      {
        return mMappingRelationModelList;
      }
      set
      {
        mMappingRelationModelList = value;
        NotifyPropertyChanged(() => MappingRelationModelList);
      }
    }

    /// <summary>
    /// The list is created eagerly so the relation methods work right after construction; replacing
    /// it through the setter does not change the LogicalGroup of any relation.
    /// </summary>
    private MappingRelationModelList mMappingRelationModelList = new MappingRelationModelList();
    #endregion
    public void Dispose()
    {
      // The foreach casts each element to the concrete MappingRelationModel.
      foreach (MappingRelationModel mappingRelation in MappingRelationModelList)
      {
        mappingRelation.Dispose();
      }
    }
    /// <summary>
    /// Passing this makes the relation's LogicalGroup point back to this group.
    /// </summary>
    public void AddMappingRelation(IMappingRelationModel mappingRelationModel)
    {
      MappingRelationModelList.Add(mappingRelationModel, this);
    }

    /// <summary>
    /// The relation's LogicalGroup is set to null even when the relation was not in this list.
    /// </summary>
    public void RemoveMappingRelation(IMappingRelationModel mappingRelationModel)
    {
      MappingRelationModelList.Remove(mappingRelationModel);
    }

    public void InsertMappingRelation(int newIndex, IMappingRelationModel mappingRelationModel)
    {
      MappingRelationModelList.Insert(newIndex, mappingRelationModel, this);
    }



    
  }
}
