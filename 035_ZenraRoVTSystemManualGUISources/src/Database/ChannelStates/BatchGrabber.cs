/*
 * Requests channel state updates one channel at a time and raises OnAllChannelStatesReceived once
 * every listed channel has reported back. Start sends the first request. Each later
 * OnChannelStateReceived call moves the named channel from the remaining list to the processed
 * list, then requests the next one, so only one request is outstanding at a time. Once the
 * remaining list empties, the grabber marks itself finished and ignores further notifications.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.ChannelStates
{
    internal class BatchGrabber
    {
        #region Members

        private readonly IVTSChannelStateInterface mChannelStateInterface;
        private readonly List<string> mProcessedChannels;
        private readonly List<string> mRemainingChannels;

        private bool mFinished;

        #endregion


        #region Constructors and Destructors

        public BatchGrabber(IVTSChannelStateInterface chStateInterface,
            List<string> channelsToUpdate)
        {
            // The caller's list is stored, not copied, so the caller's list shrinks as channels
            // report back.
            mRemainingChannels = channelsToUpdate;
            mChannelStateInterface = chStateInterface;
            mProcessedChannels = new List<string>();

            mFinished = false;
        }

        #endregion


        #region Properties

        public ReadOnlyCollection<string> ProcessedChannels
        {
            get
            {
                return mProcessedChannels.AsReadOnly();
            }
        }

        #endregion


        #region Events

        public event EventHandler OnAllChannelStatesReceived;

        #endregion


        #region "Public Methods"

        /// <summary>
        /// A name that is not in the remaining list still triggers a request, which re-asks for the
        /// current head channel.
        /// </summary>
        public void OnChannelStateReceived(string channelName)
        {
            if (mFinished)
            {
                return;
            }

            if (mRemainingChannels.Contains(channelName))
            {
                mRemainingChannels.Remove(channelName);
                mProcessedChannels.Add(channelName);
            }

            RequestNextChannel();
        }

        private void RequestNextChannel()
        {
            // An empty list given to the constructor makes Start raise the event at once, without
            // any request.
            if (mRemainingChannels.Count == 0)
            {
                mFinished = true;
                // The event is raised with null EventArgs and only once, because mFinished blocks
                // later calls.
                OnAllChannelStatesReceived?.Invoke(this, null);
            }
            else
            {
                mChannelStateInterface.RequestChannelStateUpdate(mRemainingChannels[0]);
            }
        }

        public void Start()
        {
            RequestNextChannel();
        }

        #endregion
    }
}
