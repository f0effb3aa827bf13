/*
 * ECU filter contract that adds editable channel, direction, diagnostics and flag settings to the
 * base filter, with the flags held as strings, plus a read-only name and database, property
 * listing and cloning.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
    internal interface IConfiguredECUFilter : IConfiguredFilter, ISerializable
    {
        bool Enabled { get; set; }
        int Channel { get; set; }
        string Direction { get; set; }
        string DataFlag { get; set; }
        string RemoteFlag { get; set; }
        string TxRequestFlag { get; set; }
        string Diagnostics { get; set; }
        string Name { get; }
        string Database { get; }
        string DataField { get; set; }

        bool HasDBConnection();

        void ResetDataField();
        
        /// <summary>
        /// Channels come back as unsigned 16-bit values, while Channel itself is an int.
        /// </summary>
        List<UInt16> ValidChannels();

        List<IFilterProperty> GetProperties();

        /// <summary>
        /// Clone returns the base IConfiguredFilter type, so callers must cast to reach
        /// ECU-specific members.
        /// </summary>
        IConfiguredFilter Clone();
    }
}
