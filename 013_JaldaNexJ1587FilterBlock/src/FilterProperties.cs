/*
 * Builds the grid cells for one node filter row, one class per column. Each cell passes its column
 * type to the base class, which looks up the column description in NodeColumnInfoMap, and stores a
 * read-only flag. A cell fills mValue from its owning filter when it is constructed. Editable
 * cells write the entered text to the owner and then read the owner back, so the cell shows the
 * value the owner accepted rather than the raw input.
 */
using System;
using JaldaNex;

namespace JaldaNex.J1587.FilterBlock
{
    // Filter properties, derived from FilterProperty,
    // serve as node properties in filter block
    // Each FilterProperty is a column of the node filter grid

    // Common FilterProperty
    internal abstract class NodeFilterProperty : FilterProperty
    {
        /// <summary>
        /// This is the filter whose row the cell shows. Setters write through to it.
        /// </summary>
        protected IConfiguredNodeFilter mOwner;

        protected NodeFilterProperty(INetworkDictionary networkDictionary, IConfiguredNodeFilter owner, FilterColType type, bool ro)
            : base(networkDictionary, NodeColumnInfoMap.Instance().Get(type), ro)
        {
            mOwner = owner;
        }

        public IConfiguredNodeFilter Filter
        {
            get { return mOwner; }
        }
    }

    // Empty Node
    internal class NodeFilterPropertyEmpty : NodeFilterProperty
    {
        /// <summary>
        /// A placeholder cell with no dictionary and no owner, fixed as read-only. Its Filter
        /// property returns null.
        /// </summary>
        public NodeFilterPropertyEmpty(FilterColType type)
            : base(null, null, type, true)
        {
        }
    }

    // Enabled
    internal class NodeFilterPropertyEnabled : NodeFilterProperty
    {
        public NodeFilterPropertyEnabled(INetworkDictionary networkDictionary, IConfiguredNodeFilter owner)
            : base(networkDictionary, owner, FilterColType.NodeEnabled, false)
        {
            // The cell shows the Yes or No text resource, not a bool.
            mValue = (mOwner.Enabled) ? TextResources.TEXT_YES : TextResources.TEXT_NO;
        }

        public override string Value
        {
            set
            {
                // Any text other than the exact Yes resource disables the filter.
                mOwner.Enabled = (value == TextResources.TEXT_YES);
                // The value is read back from the owner after the write, so the cell reflects the
                // owner's state.
                mValue = (mOwner.Enabled) ? TextResources.TEXT_YES : TextResources.TEXT_NO;
            }
        }
    }

    // Channel
    internal class NodeFilterPropertyChannel : NodeFilterProperty
    {
        public NodeFilterPropertyChannel(INetworkDictionary networkDictionary, IConfiguredNodeFilter owner)
            : base(networkDictionary, owner, FilterColType.NodeChannel, false)
        {
            // The shown text is "J1708 " followed by the channel string. The setter below rebuilds
            // it the same way after parsing.
            mValue = "J1708 " + Utils.GetChannelStrFromInt(owner.Channel);
        }

        public override string Value
        {
            set
            {
                // The whole entered string, including any prefix, is handed to
                // GetChannelFromString, and the shown text is rebuilt from the stored channel.
                mOwner.Channel = Utils.GetChannelFromString(value);
                mValue = "J1708 " + Utils.GetChannelStrFromInt(mOwner.Channel);
            }
        }
    }

    // Database
    internal class NodeFilterPropertyDatabase : NodeFilterProperty
    {
        public NodeFilterPropertyDatabase(INetworkDictionary networkDictionary, IConfiguredNodeFilter owner)
            : base(networkDictionary, owner, FilterColType.NodeDatabase, true)
        {
            mValue = mOwner.Database;
        }
    }
    // Name
    internal class NodeFilterPropertyNameDb : NodeFilterProperty
    {
        public NodeFilterPropertyNameDb(INetworkDictionary networkDictionary, IConfiguredNodeFilter owner)
            : base(networkDictionary, owner, FilterColType.NodeName, true)
        {
            var eventToEdit = mOwner.ConfigEvent as IConfiguredJ1708Node;
            // The node's display text is shown only when the node has a database name. Otherwise
            // the cell is empty. ConfigEvent must be an IConfiguredJ1708Node for this to work.
            mValue = (eventToEdit.DatabaseName != String.Empty) ? eventToEdit.Disp : string.Empty;
        }
    }
    // Source Address
    internal class NodeFilterPropertySrcAddr : NodeFilterProperty
    {
        /// <summary>
        /// The cell is read-only unless the display value is "*", so the address can be edited only
        /// for a wildcard node.
        /// </summary>
        public NodeFilterPropertySrcAddr(INetworkDictionary networkDictionary, IConfiguredNodeFilter owner)
            : base(networkDictionary, owner, FilterColType.NodeAddr, owner.SrcDisp != "*")
        {
            // Value in display is either hex or decimal - this is accounted for by mOwner
            mValue = mOwner.SrcAddrText;
        }

        public override string Value
        {
            set
            {
                // The owner parses the text using the current hex or decimal setting, and the cell
                // then shows the owner's formatted address.
                mOwner.SrcAddrText = value;
                mValue = mOwner.SrcAddrText;
            }
        }
    }
    // Source Disp
    internal class NodeFilterPropertyDisp : NodeFilterProperty
    {
        public NodeFilterPropertyDisp(INetworkDictionary networkDictionary, IConfiguredNodeFilter owner)
            : base(networkDictionary, owner, FilterColType.NodeDisp, false)
        {
            mValue = mOwner.SrcDispText;
        }

        public override string Value
        {
            set
            {
                // The owner stores only a display value it accepts, so if the input is rejected
                // the cell keeps showing the previous text.
                mOwner.SrcDispText = value;
                mValue = mOwner.SrcDispText;
            }
        }
    }
}
