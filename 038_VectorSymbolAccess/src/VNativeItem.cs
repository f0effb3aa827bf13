using System.Collections.Generic;

namespace Vector.SymbolAccess
{
    /// <summary>
    /// In-memory stand-in for an item of the native symbol access library, which is not here: the values an item
    /// reports, by the name of the member that reports them, filled in by the configurator that loaded the data
    /// source, and the child items under it.
    /// </summary>
    internal class VNativeItem
    {
        private readonly Dictionary<string, object> mValues = new Dictionary<string, object>();
        private readonly List<VNativeItem> mChildren = new List<VNativeItem>();

        public VNativeItem(VSymbolType symbolType, string name, string fullyQualifiedName)
        {
            SymbolType = symbolType;
            mValues["Name"] = name;
            mValues["DisplayName"] = name;
            mValues["FullyQualifiedName"] = fullyQualifiedName;
            mValues["UniqueKey"] = fullyQualifiedName;
            mValues["Comment"] = string.Empty;
            mValues["SymbolType"] = symbolType;
        }

        public VSymbolType SymbolType { get; private set; }

        public VNativeItem Parent { get; private set; }

        public IList<VNativeItem> Children { get { return mChildren; } }

        public object this[string member]
        {
            get { object value; return mValues.TryGetValue(member, out value) ? value : null; }
            set { mValues[member] = value; }
        }

        public bool Has(string member)
        {
            return mValues.ContainsKey(member);
        }

        public T Get<T>(string member)
        {
            object value;
            return mValues.TryGetValue(member, out value) && value is T ? (T)value : default(T);
        }

        public VNativeItem Add(VNativeItem child)
        {
            child.Parent = this;
            mChildren.Add(child);
            return child;
        }
    }
}
