using JaldaNex.MappingDialog.Interfaces;
using Vector.WinFormsMvvm;
using System.ComponentModel;


namespace JaldaNex.MappingDialog.ViewModel
{
    /// <summary>
    /// ViewModel for the LogicalGroup and RtGroup model. it provides the interface for the Mapping dialog tree to interact with the model. 
    /// </summary>
    public abstract class BaseGroupViewModel : ViewModelBase
    {
        #region Attributes

        /// <summary>
        /// This is the parent tree item's view model; it is null for a top-level item.
        /// </summary>
        private BaseGroupViewModel mParentID;

        #endregion

        #region Constructor

        public BaseGroupViewModel(IGroupModel model)
        {
            Model = model;
        }

        #endregion

        #region Properties

        /// <summary>
        ///<see cref="BaseModel.Active"/>
        /// </summary>
        public abstract bool Active { get; set; }

        /// <summary>
        ///<see cref="BaseModel.Name"/>
        /// </summary>
        public abstract string Name { get; set; }


        /// <summary>
        /// Returns the this-Object
        /// </summary>
        public BaseGroupViewModel ID
        {
            // Returning the instance itself gives the tree a key column that pairs with ParentID
            // for building the hierarchy.
            get { return this; }

        }

        /// <summary>
        /// Gets or sets the parent object
        /// </summary>
        public BaseGroupViewModel ParentID
        {
            get { return mParentID; }
            set
            {
                // Comparison is by reference, so the change notification is raised only for an
                // actual change of parent.
                if (mParentID == value)
                    return;

                mParentID = value;
                NotifyPropertyChanged(() => ParentID);
            }
        }

        /// <summary>
        /// This holds the same model object that derived view models also keep in a typed property.
        /// </summary>
        public IGroupModel Model
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the image index of the tree item.
        /// </summary>
        public virtual int ImageIndex
        { get; set;}


        #endregion


        public abstract BindingList<MappingRelationViewModel> MappingRelationsViewModelList { get; set; }



    }
}
