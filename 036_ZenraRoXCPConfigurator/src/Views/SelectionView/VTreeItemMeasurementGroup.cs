using System;
using System.Collections.Generic;
using System.Linq;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Public;
using ZenraRo.XCPConfigurator.Views.SignalView;



namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    #region VTreeItemMeasurementGroupPresenter

    /// <summary>
    /// Presenter of a <see cref="VMeasurementGroup"/>.
    /// </summary>
    internal class VTreeItemMeasurementGroupPresenter : ITreeItemPresenter
    {
        #region private/protected members

        /// <summary>
        /// Holds the <see cref="VMeasurementGroup"/>.
        /// </summary>
        private VMeasurementGroup mGroup = null;

        #endregion



        /// <summary>
        /// Public constructor of <see cref="VTreeItemMeasurementGroupPresenter"/>.
        /// </summary>
        /// <param name="group">The <see cref="VMeasurementGroup"/> to present.</param>
        public VTreeItemMeasurementGroupPresenter(VMeasurementGroup group)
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
            set
            {
                mGroup.Name = value;
                // Every rename marks the configuration as changed, even when the value is the
                // same.
                VCallbackProvider.Instance.SetDirty();
            }
        }

        /// <summary>
        /// Gets or sets the description of the item.
        /// </summary>
        public string Description
        {
            get
            {
                return mGroup.Description;
            }
            set
            {
                mGroup.Description = value;
                // Every description change marks the configuration as changed, even when the value
                // is the same.
                VCallbackProvider.Instance.SetDirty();
            }
        }

        /// <summary>
        /// Gets the measurement group.
        /// </summary>
        public VMeasurementGroup MeasurementGroup
        {
            get
            {
                return mGroup;
            }
        }
    }
    #endregion


    #region VTreeItemMeasurementGroupPresenterList

    /// <summary>
    /// List of <see cref="VTreeItemMeasurementGroupPresenter"/>.
    /// </summary>
    internal class VTreeItemMeasurementGroupPresenterList : List<VTreeItemMeasurementGroupPresenter>
    {
        /// <summary>
        /// Public constructor of <see cref="VTreeItemMeasurementGroupPresenterList"/>.
        /// </summary>
        public VTreeItemMeasurementGroupPresenterList()
        {
            // empty
        }
    }

    #endregion


    #region VTreeItemMeasurementGroup

    /// <summary>
    /// Shows a measurement group item in the selection tree control.
    /// </summary>
    internal class VTreeItemMeasurementGroup : VTreeItem, IDisposable
    {
        #region private/protected members

        /// <summary>
        /// Holds the MeasurementGroupPresenter.
        /// </summary>
        private VTreeItemMeasurementGroupPresenter mMeasurementGroupPresenter = null;

        /// <summary>
        /// Holds the signal presenters.
        /// </summary>
        private VSignalPresenterList mSignalPresenterList = null;

        /// <summary>
        /// Dictionary to find the signal presenter by SignalDatabaseId.
        /// </summary>
        private Dictionary<uint, VSignalPresenter> mSignalPresenterDictionary = null;

        #endregion



        /// <summary>
        /// Public constructor of <see cref="VTreeItemMeasurementGroup"/>.
        /// </summary>
        /// <param name="parent">The parent tree view control.</param>
        /// <param name="group">The <see cref="VTreeItemMeasurementGroupPresenter"/> to present.</param>
        public VTreeItemMeasurementGroup(VTreeControl parent, VTreeItemMeasurementGroupPresenter group)
            : base(parent, group)
        {
            mMeasurementGroupPresenter = group;

            this.ImageIndex = 6;
            this.DefaultImageIndex = 6;
            this.ExpandedImageIndex = 7;

            // generate the signal presenters
            mSignalPresenterList = new VSignalPresenterList();
            // Keyed by database id so signal group items can share presenters; a duplicate id
            // keeps only the last presenter in the dictionary while both stay in the list.
            mSignalPresenterDictionary = new Dictionary<uint, VSignalPresenter>();
            VSignalPresenter sigPres = null;
            foreach (VSignalInstance sigInst in mMeasurementGroupPresenter.MeasurementGroup.SignalInstanceList)
            {
                sigPres = new VSignalPresenter(sigInst);
                mSignalPresenterList.Add(sigPres);
                // Indexer assignment, not Add, so a duplicate id overwrites instead of throwing.
                mSignalPresenterDictionary[sigInst.SignalDatabaseId] = sigPres;
            }
            // generate the signal group presenters
            VTreeItemSignalGroupPresenter treeItemSignalGroupPresenter = null;
            VTreeItemSignalGroup treeItemSignalGroup = null;
            // Signal groups are built after all signal presenters exist, because their
            // constructors look presenters up via GetSignalPresenter.
            foreach (VSignalGroupInstance sigGroupInst in mMeasurementGroupPresenter.MeasurementGroup.SignalGroupInstanceList)
            {
                treeItemSignalGroupPresenter = new VTreeItemSignalGroupPresenter(sigGroupInst);
                treeItemSignalGroup = new VTreeItemSignalGroup(parent, this, treeItemSignalGroupPresenter);
                // A null parent places the top-level signal groups directly below this item.
                this.AddSignalGroup(treeItemSignalGroup, null, treeItemSignalGroupPresenter);
            }
        }

        /// <summary>
        /// Find the signal presenter by signal instance.
        /// </summary>
        /// <param name="signalInstance">The signal instance object.</param>
        /// <returns>The VSignalPresenter object.</returns>
        public VSignalPresenter GetSignalPresenter(VSignalInstance signalInstance)
        {
            VSignalPresenter sigPres = null;
            // Returns null when the id is unknown; throws if called after Dispose, since the
            // dictionary is then null.
            mSignalPresenterDictionary.TryGetValue(signalInstance.SignalDatabaseId, out sigPres);
            return sigPres;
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
            // remove the VSignalPresenter objects
            if (mSignalPresenterList != null)
            {
                // This item owns the presenters, so only here are they disposed; signal group
                // items merely clear their lists.
                foreach (VSignalPresenter vPresenter in mSignalPresenterList)
                {
                    vPresenter.Dispose();
                }
                mSignalPresenterList.Clear();
            }
            mSignalPresenterList = null;

            // remove the signal presenter dictionary
            if (mSignalPresenterDictionary != null)
            {
                mSignalPresenterDictionary.Clear();
                mSignalPresenterDictionary = null;
            }

            // remove the VSignalGroupInstance objects
            foreach (VTreeItemSignalGroup item in Children)
            {
                Dispose(item);
                item.Dispose();
            }
            Children.Clear();

            // Cleared last, because the child disposal above still runs while it is set;
            // afterwards XcpType and the other properties throw.
            mMeasurementGroupPresenter = null;
        }

        /// <summary>
        /// Returns the type of the XCP driver.
        /// </summary>
        public override XcpType XcpType
        {
            get
            {
                return mMeasurementGroupPresenter.MeasurementGroup.Device.XcpType;
            }
        }

        /// <summary>
        /// Disposes all children items of the given item.
        /// </summary>
        /// <param name="item">The item to remove childs from.</param>
        private void Dispose(VTreeItemSignalGroup item)
        {
            // remove all children of the item
            foreach (VTreeItemSignalGroup child in item.Children)
            {
                this.Dispose(child);
                child.Dispose();
            }
            item.Children.Clear();
        }

        /// <summary>
        /// Add signal group item to treeview.
        /// </summary>
        /// <param name="treeItem">The signal group item to add.</param>
        /// <param name="parentTreeItem">The parent signal group item, or null to add below this item.</param>
        /// <param name="signalGroupPresenter">The presenter of the signal group to add.</param>
        private void AddSignalGroup(VTreeItemSignalGroup treeItem, VTreeItemSignalGroup parentTreeItem, VTreeItemSignalGroupPresenter signalGroupPresenter)
        {
            // Exactly one of the two branches runs when an item is given; a null item adds nothing
            // but still builds its sub-groups.
            if (parentTreeItem == null && treeItem != null)
            {
                this.Children.Add(treeItem);
            }
            if (parentTreeItem != null && treeItem != null)
            {
                parentTreeItem.Children.Add(treeItem);
            }

            // generate children
            VTreeItemSignalGroupPresenter treeItemSignalGroupPresenter = null;
            VTreeItemSignalGroup treeItemSignalGroup = null;
            foreach (VSignalGroupInstance signalGroupInstance in signalGroupPresenter.SignalGroupInstance.SignalGroupList)
            {
                treeItemSignalGroupPresenter = new VTreeItemSignalGroupPresenter(signalGroupInstance);
                // Nested groups get this measurement group item as owner, so they also share its
                // signal presenters.
                treeItemSignalGroup = new VTreeItemSignalGroup(this.Parent, this, treeItemSignalGroupPresenter);
                // Recursion walks the whole SignalGroupList tree and ends at groups without
                // sub-groups.
                this.AddSignalGroup(treeItemSignalGroup, treeItem, treeItemSignalGroupPresenter);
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
        /// Gets or sets the active flag od measurement group.
        /// </summary>
        public bool Active
        {
            get
            {
                return mMeasurementGroupPresenter.MeasurementGroup.Active;
            }
            set
            {
                // Only a real change raises the runtime event and sets the dirty flag, so
                // repeating a value causes no notification.
                if (mMeasurementGroupPresenter.MeasurementGroup.Active != value)
                {
                    mMeasurementGroupPresenter.MeasurementGroup.Active = value;

                    // trigger to main tool
                    mMeasurementGroupPresenter.MeasurementGroup.InvokeRuntimeDataChanged();
                    // set as changed
                    VCallbackProvider.Instance.SetDirty();
                }
            }
        }

        /// <summary>
        /// Gets the measurement group.
        /// </summary>
        public VMeasurementGroup MeasurementGroup
        {
            get
            {
                return mMeasurementGroupPresenter.MeasurementGroup;
            }
        }

        public VDevice Device
        {
            get
            {
                return mMeasurementGroupPresenter.MeasurementGroup.Device;
            }
        }
    }

    #endregion
}
