/*
 * Adapts one configured ECU filter into rows for a property grid, one class per row. Each row has
 * a fixed internal Name key, a display name and a group taken from TextResources, and a Value
 * string that reads the owner on every call. The rows fall into an ECU object group and a network
 * group. Only the Frames/PDUs, channel mask and service type rows pass written values on to the
 * owner, and those three also take a readOnly flag that sets the inherited mReadOnly. The other
 * rows ignore assignments and leave mReadOnly as FilterProperty sets it.
 */
using System;

using JaldaNex;
using JaldaNex.FlexRay.FilterBlock.Utils;

namespace JaldaNex.FlexRay.FilterBlock
{
    #region ECUControlProperty
    /// <summary>
    /// The base returns an empty Name and Value, and Drawing.DrawFilterPropertyCell greys out rows
    /// with an empty Name, so each row overrides both.
    /// </summary>
    internal abstract class ECUFilterProperty : FilterProperty
    {
        /// <summary>
        /// Every getter reads this owner at call time, so a row shows later changes to the filter
        /// without being rebuilt.
        /// </summary>
        protected IConfiguredECUFilter mOwner;

        protected ECUFilterProperty(IConfiguredECUFilter owner)
        {
            mOwner = owner;
        }

        public override String Name
        {
            get { return String.Empty; }
        }

        public override String Value
        {
            get { return String.Empty; }
            // Assignments are discarded, so a row that does not override Value cannot change the
            // filter.
            set {/* nothing*/}
        }
    }

    internal class ECUFilterPropertyName : ECUFilterProperty
    {
        public ECUFilterPropertyName(IConfiguredECUFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_PROP_NAME;
            mGroup = TextResources.TEXT_PROP_GROUP_ECU_OBJECT;
        }

        public override String Name
        {
            get { return ("Name"); }
        }

        public override String Value
        {
            get { return mOwner.Name; }
            set {/* nothing*/}
        }
    }

    internal class ECUFilterPropertyFramesOrPDUs : ECUFilterProperty
    {
        public ECUFilterPropertyFramesOrPDUs(IConfiguredECUFilter owner, Boolean readOnly)
            : base(owner)
        {
            mReadOnly = readOnly;
            mDisplayName = TextResources.TEXT_FRAMES_PDUS;
            mGroup = TextResources.TEXT_PROP_GROUP_ECU_OBJECT;
        }

        public override String Name
        {
            get { return ("Frames/PDUs"); }
        }

        public override String Value
        {
            get { return mOwner.Direction; }
            set { mOwner.Direction = value; }
        }
    }

    internal class ECUFilterPropertyChannelMask : ECUFilterProperty
    {
        public ECUFilterPropertyChannelMask(IConfiguredECUFilter owner, Boolean readOnly)
            : base(owner)
        {
            mReadOnly = readOnly;
            mDisplayName = TextResources.TEXT_CHANNEL_MASK;
            mGroup = TextResources.TEXT_PROP_GROUP_ECU_OBJECT;
        }

        public override String Name
        {
            get { return ("ChannelMask"); }
        }

        public override String Value
        {
            get { return mOwner.ChannelMask.ToString(); }
            set
            {
                // The typed text is applied to a ChannelMask that starts as AB, and the Mask it
                // then holds is stored on the owner, so how the text is read depends on the
                // ChannelMask Text setter.
                ChannelMask channelMask = new ChannelMask(ChannelMaskFlag.AB);
                channelMask.Text = value;
                mOwner.ChannelMask = channelMask.Mask;
            }
        }
    }

    internal class ECUFilterPropertyServiceType : ECUFilterProperty
    {
        public ECUFilterPropertyServiceType(IConfiguredECUFilter owner, Boolean readOnly)
            : base(owner)
        {
            mReadOnly = readOnly;
            mDisplayName = TextResources.TEXT_PROP_NAME_SERVICETYPE;
            mGroup = TextResources.TEXT_PROP_GROUP_ECU_OBJECT;
        }

        public override String Name
        {
            get { return ("ServiceType"); }
        }

        public override String Value
        {
            get { return mOwner.ServiceType.ToString(); }
            set
            {
                // The text is handed over as it is, so any check or conversion is left to the
                // owner's ServiceType setter.
                mOwner.ServiceType = value;
            }
        }
    }

    internal class ECUFilterPropertyChannel : ECUFilterProperty
    {
        public ECUFilterPropertyChannel(IConfiguredECUFilter owner, Boolean readOnly)
            : base(owner)
        {
            mReadOnly = readOnly;
            mDisplayName = TextResources.TEXT_CHANNEL;
            mGroup = TextResources.TEXT_PROP_GROUP_ECU_OBJECT;
        }

        public override String Name
        {
            get { return ("Channel"); }
        }

        public override String Value
        {
            get { return mOwner.Channel.ToString(); }
            // The channel is shown but cannot be changed from the grid.
            set {/* nothing*/}
        }
    }
    #endregion

    #region ECUFilterGroupNetwork
    internal class ECUFilterPropertyDatabase : ECUFilterProperty
    {
        public ECUFilterPropertyDatabase(IConfiguredECUFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_PROP_NAME_DATABASE;
            mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
        }

        public override String Name
        {
            get { return ("DBName"); }
        }

        public override String Value
        {
            get { return mOwner.DatabaseName.ToString(); }
            set {/* nothing*/}
        }
    }

    internal class ECUFilterPropertyShortName : ECUFilterProperty
    {
        public ECUFilterPropertyShortName(IConfiguredECUFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_SHORT_NAME;
            mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
        }

        public override String Name
        {
            get { return ("ShortName"); }
        }

        public override String Value
        {
            // Shows the same owner Name as the "Name" row, but under the network group.
            get { return mOwner.Name.ToString(); }
            set {/* nothing*/}
        }
    }

    internal class ECUFilterPropertyLongName : ECUFilterProperty
    {
        public ECUFilterPropertyLongName(IConfiguredECUFilter owner)
            : base(owner)
        {
            mDisplayName = TextResources.TEXT_LONG_NAME;
            mGroup = TextResources.TEXT_PROP_GROUP_NETWORK;
        }

        public override String Name
        {
            get { return ("LongName"); }
        }

        public override String Value
        {
            get { return mOwner.LongName.ToString(); }
            set {/* nothing*/}
        }
    }
    #endregion
}
