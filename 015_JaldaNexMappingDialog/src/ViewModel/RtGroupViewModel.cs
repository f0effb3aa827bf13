/*
 * View model for a runtime group. It forwards Name and Active to the IRtGroupModel with change
 * notification and keeps its image index locally. It has no parent ID and exposes no mapping
 * relation list.
 */
using System.ComponentModel;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.Properties;

namespace JaldaNex.MappingDialog.ViewModel
{
  public class RtGroupViewModel : BaseGroupViewModel
  {
    #region private members

    private int mImageIndex;

    #endregion

    #region constructors

    public RtGroupViewModel(IRtGroupModel model)
      : base(model)
    {
      RtGroupModel = model;
      ParentID = null;
    }

    #endregion

    #region public properties

    public IRtGroupModel RtGroupModel { get; private set; }

    public override string Name
    {
      get
      {
        return RtGroupModel.Name;
      }
      set
      {
        if (RtGroupModel.Name == value)
          return;

        RtGroupModel.Name = value;
        NotifyPropertyChanged(() => Name);
      }
    }

    public override int ImageIndex
    {
      get
      {
        return mImageIndex;
      }
      set
      {
        if (mImageIndex == value)
          return;

        mImageIndex = value;
        NotifyPropertyChanged(() => ImageIndex);
      }
    }

    public override bool Active
    {
      get
      {
        // Reads as active when no runtime model is present.
        if (RtGroupModel == null)
          return true;

        return RtGroupModel.Active;
      }
      set
      {
        if (RtGroupModel.Active == value)
          return;

        RtGroupModel.Active = value;
        NotifyPropertyChanged(() => Active);
      }
    }

    public override BindingList<MappingRelationViewModel> MappingRelationsViewModelList
    {
      get
      {
        // Always null; assigned lists are discarded.
        return null;
      }
      set
      {
      }
    }

    #endregion
  }
}
