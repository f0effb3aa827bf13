using System;
using System.ComponentModel;
using ZenraRo.BBGUI.SomeIP.DatamodelWrapper;
using ZenraRo.BBGUI.SomeIP.Utilities;

namespace ZenraRo.BBGUI.SomeIP
{
    /// <summary>
    /// A row of the network element tree: wraps one model item and names its parent row, so the
    /// tree list builds the hierarchy from the ParentItem field.
    /// </summary>
    internal abstract class TreeListItemPresenter : INotifyPropertyChanged, IDisposable, IComparable
    {
        /// <summary>
        /// Kind of the network element shown in a row.
        /// </summary>
        internal enum TreeListItemType
        {
            EthernetSegment,
            IPv4Config,
            IPv6Config,
            IPv4NEP,
            IPv6NEP,
            AEP
        }

        private readonly ModelItemBase mModelItem;
        private readonly TreeListItemType mItemType;
        private TreeListItemPresenter mParentItem;

        public event PropertyChangedEventHandler PropertyChanged;

        protected TreeListItemPresenter(ModelItemBase modelItem, TreeListItemPresenter parentItem, TreeListItemType itemType)
        {
            mModelItem = modelItem;
            mParentItem = parentItem;
            mItemType = itemType;
            mModelItem.ModelItemNameChanged += ModelItem_ModelItemNameChanged;
        }

        /// <summary>
        /// Key of the row in the tree list (the tree's key field): the item itself, which the
        /// ParentItem of its child rows names.
        /// </summary>
        public TreeListItemPresenter ID
        {
            get { return this; }
        }

        /// <summary>
        /// Name of the model item.
        /// </summary>
        public string Name
        {
            get { return mModelItem.Name; }
        }

        /// <summary>
        /// Text of the row.
        /// </summary>
        public string DisplayName
        {
            get { return mModelItem.Name; }
        }

        /// <summary>
        /// Row this one hangs under; null for a root row.
        /// </summary>
        public TreeListItemPresenter ParentItem
        {
            get { return mParentItem; }
            set
            {
                mParentItem = value;
                OnPropertyChanged("ParentItem");
            }
        }

        public TreeListItemType ItemType
        {
            get { return mItemType; }
        }

        /// <summary>
        /// Index of the row's image in the GlobalImageCollection.
        /// </summary>
        public int GlobalImageIndex
        {
            get
            {
                switch (mItemType)
                {
                    case TreeListItemType.EthernetSegment:
                        return GlobalImageCollection.Instance.EthernetSegmentIndex;
                    case TreeListItemType.IPv4Config:
                    case TreeListItemType.IPv6Config:
                        return GlobalImageCollection.Instance.SubNetIndex;
                    case TreeListItemType.IPv4NEP:
                    case TreeListItemType.IPv6NEP:
                        return GlobalImageCollection.Instance.IPAddressIndex;
                    default:
                        return GlobalImageCollection.Instance.PortIndex;
                }
            }
        }

        /// <summary>
        /// Orders rows by their text, numbers by value.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as TreeListItemPresenter;
            return other == null ? 1 : NativeMethods.StrCmpLogicalW(DisplayName, other.DisplayName);
        }

        public void Dispose()
        {
            mModelItem.ModelItemNameChanged -= ModelItem_ModelItemNameChanged;
        }

        private void ModelItem_ModelItemNameChanged(string oldName, ModelItemBase item)
        {
            OnPropertyChanged("Name");
            OnPropertyChanged("DisplayName");
        }

        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
