// Stand-in for a connection point of the map ActiveX control: keeps the sinks advised to it by cookie.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;

namespace HostStart.Map016
{
    /// <summary>
    /// One event interface of the map object and the sinks advised to it.
    /// </summary>
    public class MapConnectionPoint : IConnectionPoint
    {
        private static int sLastCookie;

        private IConnectionPointContainer mContainer;

        private Guid mInterface;

        private Dictionary<int, object> mSinks = new Dictionary<int, object>();

        public MapConnectionPoint(IConnectionPointContainer container, Guid iid)
        {
            this.mContainer = container;
            this.mInterface = iid;
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = this.mInterface;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this.mContainer;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++sLastCookie;
            this.mSinks[pdwCookie] = pUnkSink;
        }

        public void Unadvise(int dwCookie)
        {
            this.mSinks.Remove(dwCookie);
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            ppEnum = null;
        }
    }
}
