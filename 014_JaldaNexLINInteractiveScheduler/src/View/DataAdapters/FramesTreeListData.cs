/*
 * Turns either a node or a frame into one editable row of an ExtendedTreeList. The constructor
 * requires exactly one of the two. GetDataObject returns whichever one is set, and Name and Active
 * read from that object. Every edit goes through SendChangePropertyValueCommand rather than
 * writing to the model directly. The frame-only properties return fixed defaults and drop writes
 * when the row wraps a node. ParentID and IsPropertyReadOnly decide where the row sits and which
 * of its fields can be edited.
 */
using System;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network;
using JaldaNex.LIN.InteractiveScheduler.View.Controls;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using System.Windows.Forms;
using System.Drawing.Design;
using DevExpress.XtraVerticalGrid;

namespace JaldaNex.LIN.InteractiveScheduler.View.DataAdapters
{
    /// <summary>
    ///   <para>Applies the DataAdapter design pattern for Frame elements of a ExtendedTreeList.</para>
    /// </summary>
    internal class FramesTreeListData : BaseTreeListData, IActivatable
    {
        /// <summary>
        /// Set once by the constructor; when true, ParentID returns 0 whatever the frame's parent
        /// is.
        /// </summary>
        private readonly bool mIsRootElement;


        public INode NodeData { get; private set; }
        public IFrame FrameData { get; private set; }


        public string Name
        {
            get { return (GetDataObject() as INameable).Name; }
            set
            {
                SendChangePropertyValueCommand(value, "Name");
            }
        }

        public bool Active
        {
            get
            {
                IActivatable data = GetDataObject() as IActivatable;
                // An object that does not implement IActivatable is reported as active.
                return (data == null ? true : data.Active);
            }
            set
            {
                // Writes to an object that is not IActivatable are dropped, so such a row stays at
                // the getter's default of true.
                if (GetDataObject() is IActivatable)
                {
                    SendChangePropertyValueCommand(value, "Active");
                }
            }
        }

        /// <summary>
        /// In node rows FrameData is null, so this getter returns 0 and the setter drops the value.
        /// Dlc, SendType and Trigger follow the same rule, with the defaults Dlc0, Response and
        /// null.
        /// </summary>
        public byte FrameId
        {
            get
            {
                if (FrameData == null)
                {
                    return 0;
                }
                else
                {
                    return FrameData.FrameId;
                }
            }
            set
            {
                if (FrameData == null)
                {
                    return;
                }
                else
                {
                    // The frame is passed as the explicit target of the change command, unlike
                    // Name and Active, which use the two-argument overload.
                    SendChangePropertyValueCommand(FrameData, value, "FrameId");
                }
            }
        }

        public DataLengthCode Dlc
        {
            get
            {
                if (FrameData == null)
                {
                    return DataLengthCode.Dlc0;
                }
                else
                {
                    return FrameData.Dlc;
                }
            }
            set
            {
                if (FrameData == null)
                {
                    return;
                }
                else
                {
                    SendChangePropertyValueCommand(FrameData, value, "Dlc");
                }
            }
        }

        public FrameSendType SendType
        {
            get
            {
                if (FrameData == null)
                {
                    return FrameSendType.Response;
                }
                else
                {
                    return FrameData.SendType;
                }
            }
            set
            {
                if (FrameData == null)
                {
                    return;
                }
                else
                {
                    SendChangePropertyValueCommand(FrameData, value, "SendType");
                }
            }
        }

        public IFrameTrigger Trigger
        {
            get
            {
                if (FrameData == null)
                {
                    return null;
                }
                else
                {
                    return FrameData.Trigger;
                }
            }
            set
            {
                if (FrameData == null)
                {
                    return;
                }
                else
                {
                    SendChangePropertyValueCommand(FrameData, value, "Trigger");
                }
            }
        }


        public FramesTreeListData(ExtendedTreeList treeList, INode nodeData, IFrame frameData, bool isRootElement)
            : base(treeList)
        {
            // Compares null-ness: passing both objects (true == true) or neither (false == false)
            // throws, so only one of them can be set.
            if ((nodeData == null) == (frameData == null))
            {
                throw new ArgumentException("Exactly one argument must not be null.");
            }

            this.NodeData = nodeData;
            this.FrameData = frameData;

            this.mIsRootElement = isRootElement;

            // Runs after both fields are assigned, so anything it reaches through GetDataObject
            // sees the wrapped object.
            RegisterEventHandler();
        }


        protected override ICloneableObject GetDataObject()
        {
            // The node takes precedence. The cast gives both operands of ?? the same type.
            return (ICloneableObject)NodeData ?? FrameData;
        }

        protected override void OnDataObjectPropertyChanged(ExtendedPropertyChangedEventArgs e)
        {
            // For node rows, events flagged as coming from child objects are dropped. Frame rows
            // pass every event on.
            bool isChildEvent = (NodeData != null && e.IsChildEvent);

            if (!isChildEvent)
            {
                base.OnDataObjectPropertyChanged(e);
            }
        }

        public override int ParentID
        {
            get
            {
                if (mIsRootElement)
                {
                    return 0;
                }
                else if (FrameData != null && FrameData.Parent != null)
                {
                    // A non-root frame row takes the ParentID value exposed by its parent.
                    return FrameData.Parent.ParentID;
                }
                else
                {
                    return base.ParentID;
                }
            }
        }

        public override bool IsPropertyReadOnly(string propertyName)
        {
            // A node row allows only Name to be edited. Every other property is read-only,
            // whatever the base class says.
            if (NodeData != null && propertyName != "Name")
            {
                return true;
            }

            return base.IsPropertyReadOnly(propertyName);
        }
    }
}
