/*
 * Keeps a BindingList that mirrors another BindingList. The constructor copies the inner items in
 * order and subscribes to the inner list's ListChanged, after which resets, additions and
 * deletions are replayed on the mirror at the same index. Each replayed change raises
 * BeforeListChanged before the mirror is altered. Other change kinds, such as item edits or moves,
 * are not copied.
 */
namespace JaldaNex.OfflineMode.GUI.Helpers
{
    using System;
    using System.ComponentModel;

    class SynchronizedBindingList<T> : BindingList<T>
    {
        public SynchronizedBindingList(BindingList<T> innerList)
        {
            this.InnerList = innerList;
            for (int i = 0; i < InnerList.Count; i++)
            {
                var item = InnerList[i];
                base.Add(item);
            }
            InnerList.ListChanged += OnListChanged;
        }

        public BindingList<T> InnerList { get; private set; }

        public event EventHandler BeforeListChanged;

        private void RaiseBeforeListChanged()
        {
            var handler = BeforeListChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            switch (e.ListChangedType)
            {
                // A reset clears the mirror and copies the inner items back, so after a
                // reset the mirror matches the inner list again.
                case ListChangedType.Reset:
                    RaiseBeforeListChanged();
                    this.Clear();
                    for (int i = 0; i < InnerList.Count; i++)
                    {
                        base.Add(InnerList[i]);
                    }
                    break;
                case ListChangedType.ItemAdded:
                    RaiseBeforeListChanged();
                    // The new item is read back from the inner list at NewIndex, so the mirror
                    // must already match the inner list for the index to line up.
                    base.Insert(e.NewIndex, InnerList[e.NewIndex]);
                    break;
                case ListChangedType.ItemDeleted:
                    RaiseBeforeListChanged();
                    // Only the index is used, because the deleted item is no longer in the inner
                    // list.
                    this.RemoveAt(e.NewIndex);
                    break;
                default:
                    break;
            }
        }
    }
}
