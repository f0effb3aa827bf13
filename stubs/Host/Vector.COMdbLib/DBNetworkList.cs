// Stand-in for the host database COM interop's network collection (namespace Vector.COMdbLib): a list of networks.
using System.Collections;
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    public class DBNetworkList : IDBNetworkSet
    {
        private readonly List<IDBNetwork> mNetworks = new List<IDBNetwork>();

        public int Count
        {
            get { return mNetworks.Count; }
        }

        public void Add(IDBNetwork network)
        {
            mNetworks.Add(network);
        }

        public IEnumerator GetEnumerator()
        {
            return mNetworks.GetEnumerator();
        }

        IEnumerator<IDBNetwork> IEnumerable<IDBNetwork>.GetEnumerator()
        {
            return mNetworks.GetEnumerator();
        }
    }
}
