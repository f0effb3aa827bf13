/*
 * Holds the editable settings of one ARINC 429 word (channel, label, name, comment, parity, gap
 * and raw SSM/SDI overrides) apart from its payload, so they can be deep-copied and swapped as a
 * whole. A new instance either takes fixed defaults or is filled from a database frame entry. In
 * that case it takes the entry's name and frame ID, plus gap and parity from the current settings
 * of the first active transmit channel. The two Update methods resync name and label from a
 * connected database entry and report whether anything changed, so the owning word knows when to
 * raise a property-change event.
 */
using System;
using JaldaNex.Bus;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.Model.FrameModel
{
    internal class A429WordProperties
    {
        /// <summary>
        /// Fixed defaults: channel 1, label 1, empty strings, a 4.5 gap, odd parity, channel
        /// defaults on and no SSM/SDI override.
        /// </summary>
        public A429WordProperties()
        {
            Channel = new ApplicationChannel(1u, JaldaNex.Bus.BusType.BusType_ARINC429);
            Label = 1u;
            Name = string.Empty;
            UserComment = String.Empty;
            GapTime = 4.5;
            Parity = A429Parity.Odd;
            UseChannelDefaults = true;
            SSMTypeRaw = RawSSMType.None;
            SDITypeRaw = RawSDIType.None;
        }

        public A429WordProperties(DatabaseFrameEntry dbEntry)
        {
            if (dbEntry == null)
            {
                throw new ArgumentNullException("dbEntry");
            }

            // Name is only assigned here when the entry is connected; otherwise it keeps its unset
            // value.
            UpdateReadOnlyDBProperties(dbEntry);

            Label = dbEntry.GetFrameID();
            UserComment = String.Empty;
            Channel = new ApplicationChannel(A429ChannelSettingsProvider.Instance.FindFirstActiveTxChannel(), JaldaNex.Bus.BusType.BusType_ARINC429);

            // Gap and parity come from the channel only when it is configured for transmit; no
            // settings or a receive channel falls back to 4.5 and Odd, the same values the
            // parameterless constructor uses.
            var settings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);
            if (settings != null && settings.TxChannel)
            {
                GapTime = settings.Gap;
                Parity = settings.Parity;
            }
            else
            {
                GapTime = 4.5;
                Parity = A429Parity.Odd;
            }

            UseChannelDefaults = true;
        }

        public A429WordProperties(A429WordProperties other)
        {
            DeepCopyMembers(other);
        }

        /// <summary>
        /// Channel is rebuilt from its number and bus type rather than assigned, and both strings
        /// are copied, so later changes to either object's members do not reach the other.
        /// </summary>
        internal void DeepCopyMembers(A429WordProperties other)
        {
            Name = String.Copy(other.Name);
            UserComment = String.Copy(other.UserComment);
            Channel = new ApplicationChannel(other.Channel.ChannelNumber, other.Channel.BusType);
            Label = other.Label;
            UseChannelDefaults = other.UseChannelDefaults;
            Parity = other.Parity;
            GapTime = other.GapTime;
            SSMTypeRaw = other.SSMTypeRaw;
            SDITypeRaw = other.SDITypeRaw;
            DBCSendCycleMin = other.DBCSendCycleMin;
            DBCSendCycleMax = other.DBCSendCycleMax;
        }

        internal A429WordProperties DeepCopy()
        {
            return new A429WordProperties(this);
        }

        /// <summary>
        /// Returns Label unchanged.
        /// </summary>
        internal uint GetCANFrameIDWithIdentifierExtensionBit()
        {
            return Label;
        }

        /// <summary>
        /// Returns true only when a connected entry's frame ID differs from Label, which is then
        /// overwritten; e.g. Label 5 with database frame ID 7 sets Label to 7 and returns true,
        /// while a null or disconnected entry leaves Label alone and returns false.
        /// </summary>
        public bool UpdateCANFrameIDFromDB(DatabaseFrameEntry dbEntry)
        {
            if (dbEntry != null && dbEntry.HasDbConnection)
            {
                uint newCanFrameId = dbEntry.GetFrameID();
                bool frameIdChanged = (this.Label != newCanFrameId);

                if (frameIdChanged)
                {
                    Label = dbEntry.GetFrameID();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Copies the entry's qualified name into Name and returns true only if it differed; a null
        /// or disconnected entry changes nothing and returns false.
        /// </summary>
        public bool UpdateReadOnlyDBProperties(DatabaseFrameEntry dbEntry)
        {
            bool needersPropertyUpdate = false;

            if (dbEntry != null && dbEntry.HasDbConnection)
            {
                string newName = dbEntry.GetQualifiedName();

                if (Name != newName)
                {
                    Name = newName;
                    needersPropertyUpdate = true;
                }
            }

            return needersPropertyUpdate;
        }

        #region properties
        internal string Name { get; set; }
        internal string UserComment { get; set; }
        internal ApplicationChannel Channel { get; set; }
        internal uint Label { get; set; }

        internal A429Parity Parity { get; set; }
        internal bool UseChannelDefaults { get; set; }

        internal double GapTime { get; set; }
        /// <summary>
        /// Zero whenever channel defaults are in use; otherwise GapTime is converted using the
        /// channel settings, which are looked up again on every read.
        /// </summary>
        internal long GapTimeNano
        {
            get
            {
                if (UseChannelDefaults)
                {
                    return 0;
                }
                else
                {
                    // Otherwise return the stored value
                    var settings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(Channel.ChannelNumber);
                    return CANUtilities.A429Gap2NanoSeconds(GapTime, settings, UseChannelDefaults);
                }
            }
        }

        /// <summary>
        /// The SSM overriding type.
        /// </summary>
        internal RawSSMType SSMTypeRaw { get; set; }

        /// <summary>
        /// The SDI overriding type.
        /// </summary>
        internal RawSDIType SDITypeRaw { get; set; }

        /// <summary>
        /// Filled from the database entry when an ARINC429Word is built with one; here they are
        /// only stored and copied.
        /// </summary>
        internal double? DBCSendCycleMin { get; set; }
        internal double? DBCSendCycleMax { get; set; }
        #endregion //properties


    }
}
