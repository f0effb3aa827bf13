using System;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Model.SendItemList;

namespace JaldaNex.A429.IG.View.FrameSignalPayloadView
{
    /// <summary>
    /// Connects a frame payload view to the payload bytes of its send list item and reports edits
    /// made there.
    /// </summary>
    internal interface IFramePayloadProvider
    {
        /// <summary>
        /// Message payload related to the framePayloadView instance
        /// </summary>
        byte[] FramePayload { get; set; }

        /// <summary>
        /// Determine if the current context permits FramePayload set operations.
        /// E.g. the constraints imposed by the IG simulation state are evaluated.
        /// </summary>
        bool IsPayloadSetPossible { get; set; }

        /// <summary>
        /// Defines the SendListItem class instance the frame payload view belongs to.
        /// </summary>
        SendListItem SendListItem { get; set; }

        /// <summary>
        /// Check IsPayloadSetPossible before calling, since the simulation state may forbid payload
        /// changes.
        /// </summary>
        void UpdateFramePayload(byte[] newPayload);

        /// <summary>
        /// Raised so multiplexed signal values can follow a payload change.
        /// </summary>
        event EventHandler<FramePayloadChangedEventArgs> UpdateMultiplexedSignalValue;

        /// <summary>
        /// Event which determines whether to show on GUI frame payload changes.
        /// </summary>
        event EventHandler<FramePayloadChangedEventArgs> FramePayloadChangedInGUI; 
    }
}
