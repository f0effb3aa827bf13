/*
 * Adds IPv4 address and IPv4 config handling to the VNEP wrapper, caching both from the IIPv4NEP
 * given at construction.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    internal class VIPv4NEP : VNEP
    {
        private string mIPv4Address;
        private IIPv4Config mIPv4Config;

        public VIPv4NEP(IIPv4NEP nep, ISOMEIPBinding someIPBinding)
            : base (nep, someIPBinding)
        {
            mIPv4Address = nep.IPv4Address;
            mIPv4Config = nep.IPv4Config;
        }

        public override string IPAddress
        {
            get
            {
                return mIPv4Address;
            }

            set
            {
                // NEP is the same IIPv4NEP that was passed to the constructor, so the cast holds.
                // The model is changed before the cache and before the property-changed
                // notification.
                if (mIPv4Address != value)
                {
                    (NEP as IIPv4NEP).ChangeIPv4Address(value);
                    mIPv4Address = value;
                    FireModelItemPropertyChanged();
                }
            }
        }

        public override IIPConfig IPConfig
        {
            get
            {
                return mIPv4Config;
            }

            set
            {
                // The value arrives as an IIPConfig. One that is not an IIPv4Config becomes null
                // through the as cast, and that null is used both in the model call and in the
                // cache.
                if (mIPv4Config != value)
                {
                    (NEP as IIPv4NEP).ChangeIPv4Config(value as IIPv4Config);
                    mIPv4Config = value as IIPv4Config;
                }
            }
        }
    }
}
