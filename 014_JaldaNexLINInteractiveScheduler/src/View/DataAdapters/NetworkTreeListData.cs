/*
 * Wraps a model object, such as a network list, network, schedule table list, node list, node or
 * master node, as a row of the network tree list. The row's caption comes from an optional display
 * name or else the object's ToString, its icon index from the object's interface type, and its
 * active state from the object when it implements IActivatable. Property change notifications from
 * the object reach the base class only if they pass a filter on child events. A network list is
 * forced to parent ID 0 as the topmost row.
 */
using System;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;

namespace JaldaNex.LIN.InteractiveScheduler.View.DataAdapters
{
    /// <summary> Container class to build up a treelist which contains network elements.</summary>
    internal class NetworkTreeListData : BaseTreeListData, IActivatable
    {
        private readonly string mDisplayName;
        private readonly ICloneableObject mCloneableObject;
        
        #region IActivatable Members

        public string Name
        {
            get
            {
                // A null, empty or whitespace-only display name falls back to the wrapped object's
                // ToString text.
                if (!string.IsNullOrWhiteSpace(mDisplayName))
                {
                    //return display name if set
                    return mDisplayName;
                }
                return mCloneableObject.ToString();
            }
        }

        public bool Active
        {
            get
            {
                // Objects that do not implement IActivatable are always reported as active, and
                // the state can't be set through this row.
                IActivatable activatable = mCloneableObject as IActivatable;
                return (activatable == null || activatable.Active);
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion


        public int ImageIndex
        {
            get
            {
                if ((mCloneableObject is INetworkList) || (mCloneableObject is INetwork))
                {
                    return 0;
                }
                if ((mCloneableObject is IScheduleTableList) || (mCloneableObject is IScheduleTable))
                {
                    return 1;
                }
                // The master node test comes before the node test, so an object that is both gets
                // index 3 rather than 2; any type matching none of the tests gets -1.
                if (mCloneableObject is IMasterNode)
                {
                    return 3;
                }
                if ((mCloneableObject is INodeList) || (mCloneableObject is INode))
                {
                    return 2;
                }
                return -1;
            }
        }

        public ICloneableObject CloneableObject
        {
            get { return mCloneableObject; }
        }

        #region Constructor

        /// <summary> Constructor </summary>
        // displayName name to rename by adapter
        public NetworkTreeListData(ExtendedTreeList treeList, ICloneableObject clonableObject, string displayName = null)
            : base(treeList)
        {
            // Only the wrapped object is checked here; the tree list has already been passed on to
            // the base constructor.
            if (clonableObject == null)
            {
                throw new ArgumentNullException("clonableObject");
            }
            mCloneableObject = clonableObject;
            mDisplayName = displayName;
            RegisterEventHandler();
        }
        #endregion

        protected override ICloneableObject GetDataObject()
        {
            return mCloneableObject;
        }


        protected override void OnDataObjectPropertyChanged(ExtendedPropertyChangedEventArgs e)
        {      
          // Non-child events always reach the base; child events pass only when their property
          // name starts with "CurrentState", so a child "CurrentStateX" change is forwarded while
          // a child "Name" change is dropped.
          bool isChildEventOfCurrentState = e.IsChildEvent && !e.PropertyName.StartsWith("CurrentState");
          if (!isChildEventOfCurrentState)
          {
            base.OnDataObjectPropertyChanged(e);
          }
        }

        public override int ParentID
        {
            get
            {
                //Special handling for INetworkList, the topmost entry, in this case the selected networks
                if (mCloneableObject is INetworkList)
                {
                    return 0;
                }
                return base.ParentID;
            }
        }

        public override bool IsPropertyReadOnly(string propertyName)
        {
            // Every property is reported as editable, whatever its name.
            return false;
        }

    }
}
