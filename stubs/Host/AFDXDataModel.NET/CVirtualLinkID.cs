// Stand-in for the host's AFDX network model (namespace AFDXDataModel.NET): the identifier of a virtual link, kept in memory.
using System;

namespace AFDXDataModel.NET
{
    public class CVirtualLinkID : IEquatable<CVirtualLinkID>
    {
        private readonly ushort mValue;

        public CVirtualLinkID(ushort value)
        {
            mValue = value;
        }

        public ushort Value
        {
            get { return mValue; }
        }

        public static explicit operator ushort(CVirtualLinkID id)
        {
            return id.mValue;
        }

        public static explicit operator long(CVirtualLinkID id)
        {
            return id.mValue;
        }

        public bool Equals(CVirtualLinkID other)
        {
            return other != null && other.mValue == mValue;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as CVirtualLinkID);
        }

        public override int GetHashCode()
        {
            return mValue;
        }

        public override string ToString()
        {
            return mValue.ToString();
        }
    }
}
