using System.Collections.Specialized;
using System.Linq;
using System.Linq.Expressions;
using JaldaNex.MappingDialog.DataModel;
using JaldaNex.MappingDialog.Interfaces;
using Vector.WinFormsMvvm;
using System.ComponentModel;
using System.Collections.Generic;


namespace JaldaNex.MappingDialog.ViewModel
{
    /// <summary>
    /// ViewModel for the LogicalGroup model. Provides the interface for the mapping Dialog tree to interact with the LogicalGroup Model. 
    /// </summary>
    public class LogicalGroupViewModel : BaseGroupViewModel
    {
        #region Attributes
        private ILogicalGroupManager mLogicalGroupManager;

        private BindingList<MappingRelationViewModel> mMappingRelationsViewModelList;
        /// <summary>
        /// Logical groups start with image index 1 in the tree's image list.
        /// </summary>
        private int mImageIndex = 1;
        #endregion


        #region Constructor

        public LogicalGroupViewModel(ILogicalGroupManager groupManager,
                                     ILogicalGroupModel model, BaseGroupViewModel parent)
            : base(model)
        {
            mLogicalGroupManager = groupManager;

            // The model is stored before ParentID is set, so Name and Active already return real
            // values when the parent change is announced.
            this.LogicalGroupModel = model;
            ParentID = parent;

            // The list's new and cancel actions are bound to this group's commands, so a new row
            // added in the grid becomes a new mapping in this group's model.
            mMappingRelationsViewModelList = new MvvmBindingList<MappingRelationViewModel>(AddNewMappingRelationCommand, CancelNewMappingRelationCommand);
            foreach (IMappingRelationModel mapping in model.MappingRelationModelList)
                InsertMappingRelationViewModel(mapping);
            // The handler is never removed in the shown code, so the model keeps this view model
            // alive for as long as the model lives.
            model.MappingRelationModelList.CollectionChanged += new NotifyCollectionChangedEventHandler(MappingRelationModelList_CollectionChanged);

        }
        #endregion

        #region Event handler

        private void MappingRelationModelList_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove are mirrored. Reset, Replace and Move leave the view model list
            // unchanged.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Items are inserted at NewStartingIndex one by one with the same index, so a
                // multi-item add appears in the list in reverse order.
                foreach (MappingRelationModel mapping in e.NewItems)
                    InsertMappingRelationViewModel(mapping, e.NewStartingIndex);
            }
            if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                foreach (MappingRelationModel mapping in e.OldItems)
                    RemoveMappingRelationViewModel(mapping);
            }
        }


        #endregion


        #region Methods

        /// <summary>
        /// Inserts the MappingRelationViewModel in to the MappingRelationsViewModelList
        /// </summary>
        /// <param name="model">MappingRelation for which the viewmodell will be created</param>
        /// <param name="index">index within MappingRelationViewModelList</param>
        private void InsertMappingRelationViewModel(IMappingRelationModel model, int index = -1)
        {
            if (model == null)
                return;
                       
            // An index of -1 or one at or beyond the end appends the item; any index inside the
            // list inserts it at that position.
            if (index > -1 && index < mMappingRelationsViewModelList.Count)
            {
                mMappingRelationsViewModelList.Insert(index, new MappingRelationViewModel(model));
            }
            else
            {
                mMappingRelationsViewModelList.Add(new MappingRelationViewModel(model));
            }
        }


        /// <summary>
        /// Removes the MappingRelationViewModel from MappingRelationsViewModelList
        /// </summary>
        /// <param name="model">correlating MappingRelation</param>
        private void RemoveMappingRelationViewModel(MappingRelationModel model)
        {
            if (model == null)
                return;

            // View models are matched by reference to their model. If none matches, Remove
            // receives null and the list is left unchanged.
            MappingRelationViewModel relationViewModel =
                mMappingRelationsViewModelList.Where(item => item.Model == model).FirstOrDefault();

            mMappingRelationsViewModelList.Remove(relationViewModel);
        }

        #endregion


        #region Properties


        /// <summary>
        /// <see cref="LogicalGroupModel.LogicalGroupModel"/>
        /// </summary>
        public ILogicalGroupModel LogicalGroupModel
        {
            get;
            private set;
        }

        /// <summary>
        ///<see cref="BaseModel.Name"/>
        /// </summary>
        public override string Name
        {
            get
            {
                // Without a model the getter returns an empty name instead of throwing, but the
                // setter still requires a model.
                if (LogicalGroupModel == null)
                    return "";
                return LogicalGroupModel.Name;
            }
            set
            {
                if (LogicalGroupModel.Name == value)
                    return;
                LogicalGroupModel.Name = value;
                NotifyPropertyChanged(() => Name);
            }
        }

        /// <summary>
        /// Gets or sets the image index of the tree item.
        /// </summary>
        public override int ImageIndex
        {
            get { return mImageIndex; }
            set
            {
                if (mImageIndex == value)
                    return;
                mImageIndex = value;
                NotifyPropertyChanged(() => ImageIndex);
            }
        }

        /// <summary>
        ///<see cref="LogicalGroupModel.Active"/>
        /// </summary>
        public override bool Active
        {
            get
            {
                // Without a model the group reports itself as active.
                if (LogicalGroupModel == null)
                    return true;
                return LogicalGroupModel.Active;
            }
            set
            {
                if (LogicalGroupModel.Active == value)
                    return;

                LogicalGroupModel.Active = value;
                NotifyPropertyChanged(() => Active);
            }
        }

        /// <summary>
        /// <see cref="LogicalGroupModel.MappingRelationModelList"/>
        /// </summary>
        public override BindingList<MappingRelationViewModel> MappingRelationsViewModelList
        {
            get
            {
                return mMappingRelationsViewModelList;
            }
            set
            {
                // Replacing the list does not move the existing model subscription onto the new
                // list, so later model changes still go to whatever list is current.
                mMappingRelationsViewModelList = value;
                NotifyPropertyChanged(() => MappingRelationsViewModelList);
            }
        }

        #endregion

        #region Commands

        private ICommand mAddNewMappingRelationCommand;

        private ICommand mCancelNewMappingRelationCommand;

        #endregion

        #region AddNewMappingRelationCommand

        /// <summary>
        /// Gets the command of the Add New button 
        /// </summary>
        public ICommand AddNewMappingRelationCommand
        {
            get
            {
                // Created lazily and cached, so every binding shares one command instance.
                return mAddNewMappingRelationCommand ?? (this.mAddNewMappingRelationCommand = new RelayCommand(
                    parameter => AddNewMappingRelation(),
                    parameter => CanAddNewMappingRelation(parameter)));
            }
        }

        /// <summary>
        /// Determines whether the method AddNewMappingRelation can be executed.
        /// </summary>
        /// <param name="parameter">This parameter is not used.</param>
        /// <returns>True since it is always possible to add a new mapping relation.</returns>
        private bool CanAddNewMappingRelation(object parameter)
        {
            return true;
        }

        public void AddNewMappingRelation()
        {
            mLogicalGroupManager.AddNewMappingRelation(this.LogicalGroupModel);
        }
        #endregion

        #region CancelNewMappingRelationCommand

        /// <summary>
        /// Gets the command of the Cancel New button 
        /// </summary>
        public ICommand CancelNewMappingRelationCommand
        {
            get
            {
                return mCancelNewMappingRelationCommand ?? (this.mCancelNewMappingRelationCommand = new RelayCommand(
                    parameter => CancelNewMappingRelation(parameter),
                    parameter => CanCancelNewMappingRelation(parameter)));
            }
        }

        /// <summary>
        /// Determines whether the method CancelNewMappingRelation can be executed.
        /// </summary>
        /// <param name="parameter">This parameter is not used.</param>
        /// <returns>True since it is always possible to cancel the adding of a new mapping relation.</returns>
        private bool CanCancelNewMappingRelation(object parameter)
        {
            return true;
        }

        /// <summary>
        /// Cancelling does nothing here; the manager is only ever called for the add action.
        /// </summary>
        public void CancelNewMappingRelation(object parameter)
        {
        }
        #endregion

    }
}
