using System;
using System.Collections.Generic;
using System.Runtime.Serialization;


namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Defines what is required from a configured data row.
    /// </summary>
    internal interface IConfiguredFilter: ISerializable
    {
        /// <summary>
        /// Returns the message or node object which is required by the Run-Time configurator
        /// to perform a configuration.
        /// </summary>
        IConfiguredEvent ConfigEvent { get; }

        /// <summary>
        /// Copy view data back to model data.
        /// </summary>
        void UpdateData();

        /// <summary>
        /// Bind the filter item to a filter configuration model.
        /// </summary>
        void Bind2Model(FilterModel m);

        /// <summary>
        /// Stop updating the bound filter configuration model.
        /// </summary>
        void RemoveBinding();

        /// <summary>
        /// Make a deep copy of the data rows instance.
        /// </summary>
        IConfiguredFilter Clone();

        /// <summary>
        /// Returns a list of properties with the internal data value.
        /// </summary>
        List<IFilterProperty> GetProperties();
    };

    /// <summary>
    /// Defines what is required from a configured node filter row.
    /// </summary>
    internal interface IConfiguredNodeFilter : IConfiguredFilter, ISerializable
    {
        /// <summary> Filter entry is active. </summary>
        bool Enabled { get; set; }

        /// <summary> Application channel. </summary>
        int Channel { get; set; }

        /// <summary> Application channel as text. </summary>
        string ChannelStr { get; set; }

        /// <summary> True, if the entry is connected to a database. </summary>
        bool HasDBConnection { get; }

        /// <summary> Database name. </summary>
        string Database { get; }

        /// <summary> Node name. </summary>
        string Name { get; }

        /// <summary> Source text. </summary>
        string SrcText { get; }

        /// <summary> Source address as text. </summary>
        string SrcAddrText { get; set; }

        /// <summary> Source display value. </summary>
        string SrcDisp { get; set; }

        /// <summary> Source display value as text. </summary>
        string SrcDispText { get; set; }

        /// <summary> Alternative setter of the source display value. </summary>
        string SrcDisp2 { set; }

        /// <summary> Checks a display value for validity. </summary>
        bool IsDispValid(string disp);

        /// <summary> True for hexadecimal, false for decimal mode. </summary>
        bool HexDecMode { get; }

        /// <summary> Returns the channels that may be used for this entry. </summary>
        List<ushort> ValidChannels();
    }

    /// <summary>
    /// Defines what is required from a configured parameter filter row.
    /// </summary>
    internal interface IConfiguredParameterFilter : IConfiguredFilter, ISerializable
    {
        /// <summary> Entry is ignored by the Run-Time. </summary>
        bool RuntimeIgnored { get; set; }

        /// <summary> Filter entry is active. </summary>
        bool Enabled { get; set; }

        /// <summary> Application channel. </summary>
        int Channel { get; set; }

        /// <summary> Application channel as text. </summary>
        string ChannelStr { get; set; }

        /// <summary> True, if the entry is connected to a database. </summary>
        bool HasDBConnection { get; }

        /// <summary> Parameter as text. </summary>
        string ParameterText { get; set; }

        /// <summary> Type of the parameter. </summary>
        Parameters.ParameterType ParameterType { get; set; }

        /// <summary> Page as text. </summary>
        string PageText { get; set; }

        /// <summary> Database name. </summary>
        string Database { get; }

        /// <summary> Display name. </summary>
        string Name { get; }

        /// <summary> Unformatted name. </summary>
        string NameRaw { get; }

        /// <summary> Source text. </summary>
        string SrcText { get; }

        /// <summary> Source address as text. </summary>
        string SrcAddrText { get; set; }

        /// <summary> Source display value. </summary>
        string SrcDisp { get; set; }

        /// <summary> Source display value as text. </summary>
        string SrcDispText { get; set; }

        /// <summary> Alternative setter of the source display value. </summary>
        string SrcDisp2 { set; }

        /// <summary> Checks a source display value for validity. </summary>
        bool IsSrcDispValid(string srcDisp);

        /// <summary> True, if the entry has a destination. </summary>
        bool HasDst { get; }

        /// <summary> True for hexadecimal, false for decimal mode. </summary>
        bool HexDecMode { get; }
    }
}
