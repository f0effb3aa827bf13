/*
 * Ties one frame signal to a payload provider so that a multiplexed signal restores its last raw
 * value whenever the provider announces a new payload, but only while the signal reports itself
 * active. Non-multiplexed signals are never subscribed.
 */
using JaldaNex.A429.IG.Model.SignalModel;

namespace JaldaNex.A429.IG.View.FrameSignalPayloadView
{
    class FrameSignalBaseViewWrapper
    {
        #region properties
        internal FrameSignalBase SignalInView
        {
            private set { mSignalInView = value; }
            get { return mSignalInView; }
        }
        #endregion
        #region constructors
        public FrameSignalBaseViewWrapper(FrameSignalBase signalInView, IFramePayloadProvider payloadProvider)
        {
            SignalInView = signalInView;
            mFramePayloadProvider = payloadProvider;

            if (signalInView.IsMultiplexed)
            {
                mFramePayloadProvider.UpdateMultiplexedSignalValue += OnUpdateMultipledSignalValue;
            }
        }
        #endregion
        #region methods
        /// <summary>
        /// Must be called before dropping the wrapper, since otherwise the provider's event keeps a
        /// reference to it and keeps calling RecoverLastRawValue.
        /// </summary>
        public void DisconnectFromPayloadProvider()
        {
            if (SignalInView.IsMultiplexed)
            {
                mFramePayloadProvider.UpdateMultiplexedSignalValue -= OnUpdateMultipledSignalValue;
            }
        }
        #endregion

        /// <summary>
        /// Handler for UpdateMultiplexedSignalValue; the payload passed on is the provider's stored
        /// array.
        /// </summary>
        public void OnUpdateMultipledSignalValue(object sender, FramePayloadChangedEventArgs eventArgs)
        {
            if (SignalInView.IsActive())
            {
                SignalInView.RecoverLastRawValue(eventArgs.NewPayload);
            }
        }
        #region data
        private FrameSignalBase mSignalInView;
        private IFramePayloadProvider mFramePayloadProvider;
        #endregion
    }
}
