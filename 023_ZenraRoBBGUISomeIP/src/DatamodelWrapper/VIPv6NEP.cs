/*
 * The IPv6 counterpart of the IPv4 wrapper: it caches the address and config of the IIPv6NEP
 * passed to VNEP and forwards changes through ChangeIPv6Address and ChangeIPv6Config.
 */
using ZenraRo.FunctionBus.Editing;

namespace ZenraRo.BBGUI.SomeIP.DatamodelWrapper
{
    internal class VIPv6NEP : VNEP
    {
        private string mIPv6Address;
        private IIPv6Config mIPv6Config;

        public VIPv6NEP(IIPv6NEP nep, ISOMEIPBinding someIPBinding)
            : base (nep, someIPBinding)
        {
            mIPv6Address = nep.IPv6Address;
            mIPv6Config = nep.IPv6Config;
        }

        public override string IPAddress
        {
            get
            {
                return mIPv6Address;
            }

            set
            {
                // The cast to IIPv6NEP succeeds because the constructor accepts only an IIPv6NEP;
                // the cache is updated after the model call.
                if (mIPv6Address != value)
                {
                    (NEP as IIPv6NEP).ChangeIPv6Address(value);
                    mIPv6Address = value;
                }
            }
        }

        public override IIPConfig IPConfig
        {
            get
            {
                return mIPv6Config;
            }

            set
            {
                // The as cast to IIPv6Config yields null for any other IIPConfig, and that null is
                // what reaches the model and the cache.
                if (mIPv6Config != value)
                {
                    (NEP as IIPv6NEP).ChangeIPv6Config(value as IIPv6Config);
                    mIPv6Config = value as IIPv6Config;
                }
            }
        }
    }
}
