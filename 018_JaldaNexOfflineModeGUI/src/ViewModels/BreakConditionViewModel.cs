/*
 * BreakConditionViewModel mirrors an IBreakCondition model's Type, IsEnabled and Name into its own
 * notifying properties for display. The constructor rejects a null model, stores it, registers
 * ConditionViewModel_PropertyChanged through PropertyChangedHelper.TrySubscribe and then copies
 * the values once. Each later call of that handler copies all three values again. Id and ParentId
 * give tree-node identity from the hash codes of the model and its parent.
 */
using System;
using System.Linq.Expressions;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    internal class BreakConditionViewModel : ViewModelBase, IBreakConditionViewModel
    {
        #region ctor

        public BreakConditionViewModel(IBreakCondition breakConditionModel)
        {
            if (breakConditionModel == null)
            {
                throw new ArgumentNullException(
                    GeneralUtil.GetMemberName(() => breakConditionModel));
            }

            // Model must be set before the subscription and the first update, because both read
            // it.
            Model = breakConditionModel;
            PropertyChangedHelper.TrySubscribe(() => Model, ConditionViewModel_PropertyChanged);
            UpdateFromModel();
        }

        private void ConditionViewModel_PropertyChanged()
        {
            UpdateFromModel();
        }

        #endregion

        #region inpc

        /// <summary>
        /// All three values are copied on every call, even if only one changed, so each call raises
        /// three notifications.
        /// </summary>
        private void UpdateFromModel()
        {
            Type = Model.Type;
            IsEnabled = Model.IsEnabled;
            Name = Model.Name;
        }

        #endregion inpc

        #region Interface IBreakConditionViewModel

        public BreakConditionType Type
        {
            get
            {
                return mType;
            }
            set
            {
                // The setter notifies every time, even when the value is unchanged.
                mType = value;
                NotifyPropertyChanged(() => Type);
            }
        }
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
        public bool IsEnabled
        {
            get
            {
                return mIsEnabled;
            }
            set
            {
                mIsEnabled = value;
                NotifyPropertyChanged(() => IsEnabled);
            }
        }
        public IBreakCondition Model
        {
            get
            {
                return mModel;
            }
            // Only the constructor sets Model, so a view model stays bound to one model.
            private set
            {
                mModel = value;
                NotifyPropertyChanged(() => Model);
            }
        }

        #endregion

        #region ITreeListViewModelNode
        public int Id
        {
            // Two view models wrapping the same model object report the same Id.
            get { return Model.GetHashCode(); }
        }

        public int ParentId
        {
            get
            {
                // A condition without a parent reports 0. Otherwise it reports the parent's hash
                // code, which equals the parent's Id when the parent is wrapped the same way.
                if (Model.Parent == null)
                {
                    return 0;
                }

                return Model.Parent.GetHashCode();
            }
        }
        #endregion

        #region Fields

        private BreakConditionType mType;
        private string mName;
        private bool mIsEnabled;
        private IBreakCondition mModel;

        #endregion
    }
}
