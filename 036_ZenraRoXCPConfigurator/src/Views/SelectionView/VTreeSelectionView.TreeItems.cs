/*
 * Carries the data of a selected signal group in event arguments and defines the abstract base for
 * nodes of the selection tree. A tree node wraps a presenter that holds its name and description,
 * while the node itself keeps its image indices, tag, child list and the list that owns it.
 * Writing a name or description goes through to the presenter. When that changes the value, the
 * owning list is asked to reset the node's entry, and the display picks up the new text.
 */
using System;
using System.Windows.Forms;
using ZenraRo.XCPConfigurator.Application;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Utilities;
using ZenraRo.XCPConfigurator.Views.DeviceView.Daq;
using ZenraRo.XCPConfigurator.Views.DeviceView.Device;
using ZenraRo.XCPConfigurator.Views.DeviceView.General;
using ZenraRo.XCPConfigurator.Views.SignalView;

namespace ZenraRo.XCPConfigurator.Views.SelectionView
{
    internal class TreeItemSignalGroupSelectedEventArgs : EventArgs
    {
        private VSignalPresenterList mSignalPresenterList;
        private VMeasurementGroup mGroup;
        private VSignalGroupInstance mSigGroup;

        /// <summary>
        /// Stores the three values as given, with no checks; the properties below only return them.
        /// </summary>
        public TreeItemSignalGroupSelectedEventArgs(VMeasurementGroup group, VSignalGroupInstance sigGroup, VSignalPresenterList signalPresenterList)
        {
            mGroup = group;
            mSigGroup = sigGroup;
            mSignalPresenterList = signalPresenterList;
        }

        public VMeasurementGroup MeasurementGroup
        {
            get { return mGroup; }
        }

        public VSignalGroupInstance SigGroup
        {
            get { return mSigGroup; }
        }

        public VSignalPresenterList SignalPresenterList
        {
            get { return mSignalPresenterList; }
        }
    }


    /// <summary>
    /// Each concrete node supplies its XcpType. Name and Description are read live from the
    /// presenter, so they are never cached here.
    /// </summary>
    abstract class VTreeItem
    {
        private ITreeItemPresenter mPresenter;
        private VTreeItemList mChildren;
        protected VTreeControl mParent;
        private VTreeItemList mOwner;
        private object mTag;
        private int mImageIndex;
        private int mDefaultImageIndex;
        private int mExpandedImageIndex;

        [System.ComponentModel.Browsable(false)]
        public VTreeItemList Children
        {
            get { return mChildren; }
        }

        [System.ComponentModel.Browsable(false)]
        public VTreeControl Parent
        {
            get { return mParent; }
        }

        [System.ComponentModel.Browsable(false)]
        public VTreeItemList Owner
        {
            get { return mOwner; }
            set { mOwner = value; }
        }

        [System.ComponentModel.Browsable(false)]
        public object Tag
        {
            get { return mTag; }
            set { mTag = value; }
        }

        public int ImageIndex
        {
            get { return mImageIndex; }
            set { mImageIndex = value; }
        }

        public int DefaultImageIndex
        {
            get { return mDefaultImageIndex; }
            set { mDefaultImageIndex = value; }
        }

        public int ExpandedImageIndex
        {
            get { return mExpandedImageIndex; }
            set { mExpandedImageIndex = value; }
        }

        public string Name
        {
            get { return mPresenter.Name; }
            set 
            {
                // An equal value returns early, so reassigning the same name triggers no refresh
                // at all.
                if (mPresenter.Name == value)
                {
                    return;
                }
                string oldName = mPresenter.Name;
                mPresenter.Name = value;
                // The presenter may not keep the assigned name. If it still equals the old one
                // afterwards, the whole tree control is reset instead of one entry, so the display
                // shows the presenter's name again.
                if (oldName != mPresenter.Name)
                {
                    OnChanged();
                }
                else
                {
                    mParent.Reset();
                }
            }
        }

        public string Description
        {
            get { return mPresenter.Description; }
            set 
            {
                if (mPresenter.Description == value)
                {
                    return;
                }
                // Unlike Name, the description is not checked again after the write. Any differing
                // value raises OnChanged.
                mPresenter.Description = value;
                OnChanged();
            }
        }

        public abstract Public.XcpType XcpType { get; }

        public VTreeItem(VTreeControl parent, ITreeItemPresenter presenter)
        {
            mParent = parent;
            ImageIndex = -2;
            DefaultImageIndex = -2;
            ExpandedImageIndex = -2;
            mPresenter = presenter;
            // The child list is bound to the same tree control as this node, not to the node
            // itself.
            mChildren = new VTreeItemList(mParent);
        }

        private void OnChanged()
        {
            // A node not yet placed in a list has no owner, so the change is not passed on.
            if (mOwner != null)
            {
                // The owner refreshes only this node's entry, found by its position in the list.
                int index = mOwner.IndexOf(this);                
                mOwner.ResetItem(index);
            }
        }
    }
}
