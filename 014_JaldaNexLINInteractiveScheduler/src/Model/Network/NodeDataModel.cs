/*
 * A node of a network and the frames it owns. Its stored properties are read and written through
 * the base class's property store. Both constructors end with a frame list present: a new node
 * starts active with an empty FrameList, and deserialization adds an empty one when the stored
 * data held none. Network, Node, IsMasterNode and EntryType are computed on each read rather than
 * stored, and the data-member ones are excluded from serialization. Dispose(true) disposes the
 * frame list before the base cleanup runs.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes;
using JaldaNex.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    /// <summary>
    /// A node of a network with the frames it sends.
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class NodeDataModel : RuntimeConfigurationEntry, INode
    {
        #region Properties

        [LocalizableDisplayName("DisplayName_Name")]
        public string Name
        {
            get { return GetPropertyValue<string>(); }
            set { SetPropertyValue(value); }
        }

        [Browsable(false)]
        public bool Active
        {
            get { return GetPropertyValue<bool>(); }
            set { SetPropertyValue(value); }
        }

        /// <summary>
        /// True for the master node (a node that implements IMasterNode).
        /// </summary>
        [Browsable(false)]
        [IgnoreDataMember]
        public bool IsMasterNode
        {
            // Decided only by the runtime type, so it needs no stored value.
            get { return this is IMasterNode; }
        }

        [Browsable(false)]
        public IFrameList Frames
        {
            get { return GetPropertyValue<IFrameList>(); }
            protected set { SetPropertyValue(value); }
        }

        [Browsable(false)]
        [IgnoreDataMember]
        public INetwork Network
        {
            // Looked up through the parent chain on each read, so it reflects whatever network
            // currently contains the node.
            get { return FindParentWhichImplementsInterface<INetwork>(); }
        }

        [Browsable(false)]
        [IgnoreDataMember]
        public INode Node
        {
            get { return this; }
        }

        [Browsable(false)]
        [IgnoreDataMember]
        public override InteractiveSchedulerEntryType EntryType
        {
            get { return InteractiveSchedulerEntryType.Node; }
        }

        #endregion

        #region Construction & Destruction

        public NodeDataModel()
            : base(1u)
        {
            // New nodes start active.
            Active = true;
            Frames = new FrameList();
        }

        protected NodeDataModel(SerializationInfo info, StreamingContext context)
            : base(info, context, 1u)
        {
            // Older or partial data without a frame list still gives a usable node, so callers can
            // use Frames without a null check.
            if (Frames == null)
            {
                Frames = new FrameList();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only on explicit disposal is the frame list disposed and the property cleared.
                // On the disposing-false path it is left untouched.
                DisposePropertyAndSetToNull(this, t => t.Frames, true);
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
