/*
 * Frame filter contract that extends the base filter with a channel, an ID range, typed message
 * flags, read-only database details, GMLan fields, property listing and cloning; MessageFlagType
 * offers only Yes and No, unlike the three-valued FlagType.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace JaldaNex.CAN.FilterBlock
{
    internal interface IConfiguredFrameFilter : IConfiguredFilter, ISerializable
    {
        bool Enabled { get; set; }

        /// <summary>
        /// The channel is exposed both as text and as a number, and both can be set.
        /// </summary>
        string ChannelText { get; set; }

        int ChannelNumber { get; set; }

        string IDText { get; set; }

        /// <summary>
        /// ID1 can be set on its own, while ID2 changes only through SetIDRange, which sets both
        /// bounds together.
        /// </summary>
        int ID1 { get; set; }

        int ID2 { get; }

        void SetIDRange(int id1, int id2);

        void ResetDataField();

        MessageFlag DataFlag { get; set; }

        MessageFlag RemoteFlag { get; set; }

        MessageFlag TxRequestFlag { get; set; }

        string Database { get; }

        string SendNode { get; }

        string Name { get; }

        int Length { get; }

        string GMLanPrio { get; set; }

        string GMLanPID { get; }

        string GMLanSourceID { get; set; }

        string MsgID { get; }

        string DataField { get; set; }

        bool HexDecMode { get; }

        List<IFilterProperty> GetProperties();

        IConfiguredFilter Clone();
    }

    internal enum MessageFlagType
    {
        Yes,
        No
    }
}
