using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// Presenter Class for MAC
    /// </summary>
    internal class MACPresenter
    {
        /// <summary>
        /// VMAC object.
        /// </summary>
        private VMAC mVMAC;

        /// <summary>
        /// SOMEIPBindingWrapper object.
        /// </summary>
        private SOMEIPBindingWrapper mSomeIPBindingWrapper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="vMAC">VMAC object</param>
        /// <param name="someIPBindingWrapper">SOMEIPBindingWrapper object.</param>
        public MACPresenter(VMAC vMAC, SOMEIPBindingWrapper someIPBindingWrapper)
        {
            mVMAC = vMAC;
            mSomeIPBindingWrapper = someIPBindingWrapper;
        }

        /// <summary>
        /// Gets and Sets Address.
        /// </summary>
        public string Address
        {
            get
            {
                return mVMAC.Address;
            }

            set
            {
                if (mVMAC.Address != value)
                {
                    // Malformed MAC strings are ignored, not reported.
                    if (!SomeIPUtilities.ValidateMAC(value))
                    {
                        return;
                    }

                    // A MAC already used by any entry is rejected, so addresses stay unique across
                    // the binding.
                    foreach (ModelItemBase item in mSomeIPBindingWrapper.MACList)
                    {
                        VMAC mac = (item as VMAC);

                        if (mac.Address == value)
                        {
                            return;
                        }
                    }

                    mVMAC.Address = value;
                }
            }
        }

        /// <summary>
        /// Gets VMAC object.
        /// </summary>
        public VMAC MAC
        {
            get
            {
                return mVMAC;
            }
        }

        /// <summary>
        /// Converts to string. 
        /// </summary>
        /// <returns>Address</returns>
        public override string ToString()
        {
            return Address;
        }
    }
}
