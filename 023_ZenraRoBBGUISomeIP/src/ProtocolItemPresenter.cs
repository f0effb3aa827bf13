namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// Item of the protocol choice of an AEP (UDP or TCP); shows the protocol's text.
    /// </summary>
    internal class ProtocolItemPresenter
    {
        private readonly string mProtocol;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="protocol">Text of the protocol, as the AEP stores it.</param>
        public ProtocolItemPresenter(string protocol)
        {
            mProtocol = protocol;
        }

        /// <summary>
        /// Gets the protocol text.
        /// </summary>
        public string Protocol
        {
            get { return mProtocol; }
        }

        public override string ToString()
        {
            return mProtocol;
        }
    }
}
