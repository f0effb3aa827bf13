using System;
using System.Collections.Generic;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Views.SignalView;



namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    #region VTreeItemSignalGroupPresenter

    /// <summary>
    /// Presenter of a <see cref="VSignalGroupInstance"/>.
    /// </summary>
    internal class VTreeItemSignalGroupPresenter : ITreeItemPresenter
    {
        /// <summary>
        /// Holds the <see cref="SignalGroupInstance"/> object.
        /// </summary>
        private VSignalGroupInstance mGroup = null;



        /// <summary>
        /// Public constructor of <see cref="VTreeItemSignalGroupPresenter"/>.
        /// </summary>
        /// <param name="group">The <see cref="VSignalGroupInstance"/> to present.</param>
        public VTreeItemSignalGroupPresenter(VSignalGroupInstance group)
        {
            mGroup = group;
        }

        /// <summary>
        /// Gets or sets the name of the item.
        /// </summary>
        public string Name
        {
            get
            {
                return mGroup.Name;
            }
            // Setting is ignored, so signal groups cannot be renamed from the tree.
            set
            {
                // empty
            }
        }

        /// <summary>
        /// Gets or sets the description of the item.
        /// </summary>
        public string Description
        {
            get
            {
                return string.Empty;
            }
            set
            {
                // empty
            }
        }


        /// <summary>
        /// Gets the signal group.
        /// </summary>
        public VSignalGroupInstance SignalGroupInstance
        {
            get
            {
                return mGroup;
            }
        }
    }

    #endregion


    #region VTreeItemSignalGroupPresenterList

    /// <summary>
    /// List of <see cref="VTreeItemSignalGroupPresenter"/>.
    /// </summary>
    internal class VTreeItemSignalGroupPresenterList : List<VTreeItemSignalGroupPresenter>
    {
        /// <summary>
        /// Public constructor of <see cref="VTreeItemSignalGroupPresenterList"/>.
        /// </summary>
        public VTreeItemSignalGroupPresenterList()
        {
            // empty
        }
    }

    #endregion


    #region VTreeItemSignalGroup

    /// <summary>
    /// Shows a signal group item in the selection tree control.
    /// </summary>
    internal class VTreeItemSignalGroup : VTreeItem, IDisposable
    {
        #region private/protected members

        /// <summary>
        /// Holds the signal group.
        /// </summary>
        private VTreeItemSignalGroupPresenter mSigGroup = null;

        /// <summary>
        /// Holds the signal presenters.
        /// </summary>
        private VSignalPresenterList mSignalPresenterList = null;

        /// <summary>
        /// Holds the measurement group.
        /// </summary>
        private VMeasurementGroup mMeasurementGroup = null;

        #endregion


        /// <summary>
        /// Public constructor of <see cref="VTreeItemSignalGroup"/>.
        /// </summary>
        /// <param name="parent">The parent tree view control.</param>
        /// <param name="treeItemMeasurementGroup">The measurement group tree item the signal group belongs to.</param>
        /// <param name="sigGroup">The <see cref="VTreeItemSignalGroupPresenter"/> to present.</param>
        public VTreeItemSignalGroup(VTreeControl parent, VTreeItemMeasurementGroup treeItemMeasurementGroup, VTreeItemSignalGroupPresenter sigGroup)
            : base(parent, sigGroup)
        {
            // Only the model group is kept, not the tree item, so this item holds no reference
            // back to its parent tree item.
            mMeasurementGroup = treeItemMeasurementGroup.MeasurementGroup;

            mSigGroup = sigGroup;

            // Image index 0 is shown collapsed and 1 expanded; the measurement group uses 6 and 7.
            this.ImageIndex = 0;
            this.DefaultImageIndex = 0;
            this.ExpandedImageIndex = 1;

            // generate the signal presenters
            mSignalPresenterList = new VSignalPresenterList();
            // Presenters are not created here but taken from the owning measurement group item, so
            // a signal shown under several groups shares one presenter.
            foreach (VSignalInstance sigInst in mSigGroup.SignalGroupInstance.SignalInstanceList)
            {
                // A signal whose database id is unknown to the measurement group adds a null entry
                // to the list.
                mSignalPresenterList.Add(treeItemMeasurementGroup.GetSignalPresenter(sigInst));
            }
        }

        /// <summary>
        /// Disposing.
        /// </summary>
        public void Dispose()
        {
            // call the Dispose(bool) method
            Dispose(true);
        }

        /// <summary>
        /// Handles the unmanaged resources of the object.
        /// </summary>
        /// <param name="disposing">Flag whether unmanaged resources have to be disposed.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the reference is dropped; the presenter and its signal group belong to the
            // model and outlive this item.
            mSigGroup = null;    // do not delete the MeasurementGroup object here, since it will be deleted in the MeasurementGroup view

            // remove the VSignalPresenter objects
            if (mSignalPresenterList != null)
            {
                // The presenters are cleared but not disposed, because the measurement group item
                // owns and disposes them.
                mSignalPresenterList.Clear();
            }
            mSignalPresenterList = null;
        }

        /// <summary>
        /// Returns the type of the XCP driver.
        /// </summary>
        public override XcpType XcpType
        {
            get
            {
                // Throws if the item is used after the measurement group has lost its device.
                return mMeasurementGroup.Device.XcpType;
            }
        }

        /// <summary>
        /// Gets the signal group.
        /// </summary>
        public VSignalGroupInstance SignalGroupInstance
        {
            get
            {
                return mSigGroup.SignalGroupInstance;
            }
        }

        /// <summary>
        /// Gets the list to access the presenters.
        /// </summary>
        public VSignalPresenterList SignalPresenterList
        {
            get
            {
                return mSignalPresenterList;
            }
        }

        /// <summary>
        /// Gets the measurement group.
        /// </summary>
        public VMeasurementGroup MeasurementGroup
        {
            get
            {
                return mMeasurementGroup;
            }
        }
    }
    #endregion
}
