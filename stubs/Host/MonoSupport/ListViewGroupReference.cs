// Stand-in for a ListViewGroup serialized in designer resources (.resx): Mono deserializes a ListViewGroup without its
// item collection, so the resources hold this reference, which yields a group made by the ListViewGroup constructor.
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace MonoSupport
{
    [Serializable]
    public sealed class ListViewGroupReference : ISerializable, IObjectReference
    {
        private readonly string mHeader;
        private readonly string mName;

        public ListViewGroupReference(string header, string name)
        {
            mHeader = header;
            mName = name;
        }

        private ListViewGroupReference(SerializationInfo info, StreamingContext context)
        {
            mHeader = info.GetString("Header");
            mName = info.GetString("Name");
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Header", mHeader);
            info.AddValue("Name", mName);
        }

        public object GetRealObject(StreamingContext context)
        {
            return new ListViewGroup(mHeader) { Name = mName };
        }
    }
}
