// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): creates the domains that load ARXML files.
using GenTool_CsDataServerDomAsr4.Iface;

namespace GenTool_CsDataServerDomAsr4
{
    public class DomainFactory
    {
        private static readonly DomainFactory mInstance = new DomainFactory();

        public static DomainFactory Instance
        {
            get { return mInstance; }
        }

        public IDomain Create()
        {
            return new ArxmlDomain();
        }
    }
}
