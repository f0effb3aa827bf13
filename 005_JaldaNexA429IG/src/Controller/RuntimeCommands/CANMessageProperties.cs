/*
 * Describes a CAN-carried A429 message to the runtime as key/value properties. The constructor
 * stores parity and gap times on top of the channel and CAN id kept by the base class.
 * GetProperties then turns these into PropertyValue pairs keyed by EDefaultMessageProperties.
 */
using System;
using System.Collections.Generic;
using JaldaNex.A429.IG.Model;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    internal class CANMessageProperties : CANMessagePropertiesBase, IMessageProperties
    {

        public CANMessageProperties(ApplicationChannel channel, uint canId, A429Parity parity, double gapTime, Int64 gapTimeNano)
            : base(channel, canId)
        {
            this.Parity = parity;
            this.GapTime = gapTime;
            this.GapTimeNano = gapTimeNano;
        }

        /// <summary>
        /// Builds a new list on each call. Parity is sent as its integer enum value. Of the two gap
        /// values, only GapTimeNano goes into the list, under the relative-gap key.
        /// </summary>
        override public IList<IPropertyValue> GetProperties()
        {
            List<IPropertyValue> defaultProperties = new List<IPropertyValue>()
            {
                new PropertyValue((uint)EDefaultMessageProperties.A429Channel, ApplicationChannel.ChannelNumber),
                new PropertyValue((uint)EDefaultMessageProperties.A429CanIdEncoded, CANId),
                new PropertyValue((uint)EDefaultMessageProperties.A429Parity, (Int32)Parity),
                new PropertyValue((uint)EDefaultMessageProperties.A429RelativeGapTimeNano, GapTimeNano)
            };
            return defaultProperties;
        }

        internal A429Parity Parity
        { get; set; }

        internal double GapTime
        { get; set; }

        internal Int64 GapTimeNano
        { get; set; }
    }
}
