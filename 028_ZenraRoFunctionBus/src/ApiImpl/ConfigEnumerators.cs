/*
 * Gives each configuration collection a forward cursor, in pairs that read the same backing
 * collection and hand items out either through the Editing interface or through the plain read
 * interface. Every enumerator keeps a one-based position where zero means before the first item.
 * MoveNext advances that position and reports whether it is still within the collection's Size,
 * and Current maps position n to GetElement(n - 1). Size is read afresh on every call, so the
 * collection's current length decides where a walk stops, not its length when the enumerator was
 * built. Dispose releases nothing, so an enumerator stays usable after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.ApiImpl
{
    /// <summary>
    /// Yields the entries of an EventGroupConfigCollectionBase as Editing.IEventGroupConfig;
    /// EventGroupConfigEnumerator below reads the same collection type but yields the plain
    /// IEventGroupConfig.
    /// </summary>
    internal sealed class EditingEventGroupConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.IEventGroupConfig>
    {
        public EditingEventGroupConfigEnumerator(EventGroupConfigCollectionBase list)
        {
            // The list is not checked for null. With a null list, Current before any MoveNext
            // still throws InvalidOperationException because the zero test short-circuits, while
            // the first MoveNext throws NullReferenceException when it reads Size.
            mList = list;
            // Zero is the before-first state, so a caller must call MoveNext once before reading
            // Current.
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.IEventGroupConfig Current
        {
            get
            {
                // Both bounds are needed: the zero test rejects reads before the first MoveNext,
                // and the upper test rejects reads after MoveNext has returned false, for example
                // position 4 against a Size of 3.
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    // Positions are one-based and elements zero-based, so position 1 reads element
                    // 0 and position Size reads the last element.
                    return mList.GetElement(mIndex - 1);
                }

                // Throwing here, rather than returning a default, makes a caller that reads
                // Current out of sequence fail at once instead of getting a wrong element.
                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            // Returns to the before-first state without touching the list, so the next MoveNext
            // starts again at element 0 and sees whatever the collection holds at that moment.
            mIndex = 0;
        }

        public bool MoveNext()
        {
            // Incrementing before the comparison is what lets the first call land on position 1;
            // for Size 3 the calls return true at 1, 2 and 3 and false at 4.
            mIndex++;
            return mIndex <= mList.Size;
        }

        /// <summary>
        /// The non-generic Current forwards to the typed one, so it throws under the same
        /// conditions.
        /// </summary>
        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        /// <summary>
        /// Dispose(true) runs an empty body, so neither field is cleared and the enumerator can
        /// still be moved or reset afterwards.
        /// </summary>
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private EventGroupConfigCollectionBase mList;
        /// <summary>
        /// Unsigned position that stays at zero until the first MoveNext and can rise above Size
        /// once the end has been passed.
        /// </summary>
        private uint mIndex;
    }

    /// <summary>
    /// Read-only counterpart of EditingEventGroupConfigEnumerator over the same
    /// EventGroupConfigCollectionBase, handing out entries as IEventGroupConfig.
    /// </summary>
    internal sealed class EventGroupConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.IEventGroupConfig>
    {
        public EventGroupConfigEnumerator(EventGroupConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.IEventGroupConfig Current
        {
            get
            {
                // For an empty collection Size is 0, so this test fails at every position and
                // Current always throws.
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            // Calling MoveNext again after it has returned false keeps raising the position, so it
            // keeps returning false and Current keeps throwing until Reset.
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private EventGroupConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Walks an EventGroupMemberCollectionBase, yielding each member through the
    /// Editing.IEventGroupMember interface.
    /// </summary>
    internal sealed class EditingEventGroupMemberEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.IEventGroupMember>
    {
        public EditingEventGroupMemberEnumerator(EventGroupMemberCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.IEventGroupMember Current
        {
            get
            {
                // If the collection shrinks between MoveNext and this read, the position can
                // exceed the new Size, and Current throws rather than reading past the end.
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            // If items are appended during a walk, the fresh Size check lets MoveNext continue
            // into them; removed items shorten the walk.
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private EventGroupMemberCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Read-side enumerator over EventGroupMemberCollectionBase, yielding IEventGroupMember. It
    /// shares no state with the Editing variant, so two enumerators over one collection move
    /// independently.
    /// </summary>
    internal sealed class EventGroupMemberEnumerator : IEnumerator<ZenraRo.FunctionBus.IEventGroupMember>
    {
        public EventGroupMemberEnumerator(EventGroupMemberCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.IEventGroupMember Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            // Reset does not consult the collection; the next MoveNext compares against Size as it
            // is then.
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private EventGroupMemberCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Enumerates an EventGroupFieldMemberCollectionBase as Editing.IEventGroupFieldMember items.
    /// </summary>
    internal sealed class EditingEventGroupFieldMemberEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.IEventGroupFieldMember>
    {
        public EditingEventGroupFieldMemberEnumerator(EventGroupFieldMemberCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.IEventGroupFieldMember Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    // Worked case: after two successful MoveNext calls the position is 2, and this
                    // reads GetElement(1), the second field member.
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            // Returns true exactly when the new position names an element, so a foreach body runs
            // once for each index from 0 to Size - 1.
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private EventGroupFieldMemberCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Read-only enumerator over EventGroupFieldMemberCollectionBase, yielding
    /// IEventGroupFieldMember.
    /// </summary>
    internal sealed class EventGroupFieldMemberEnumerator : IEnumerator<ZenraRo.FunctionBus.IEventGroupFieldMember>
    {
        public EventGroupFieldMemberEnumerator(EventGroupFieldMemberCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.IEventGroupFieldMember Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    // Each read calls GetElement again rather than caching, so two reads of
                    // Current at the same position both go to the collection.
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private EventGroupFieldMemberCollectionBase mList;
        /// <summary>
        /// Shared by Current, MoveNext and Reset, and the only state that changes, since mList is
        /// assigned just once, in the constructor.
        /// </summary>
        private uint mIndex;
    }

    /// <summary>
    /// Yields the entries of an EventGroupPDUMemberCollectionBase as Editing.IEventGroupPDUMember.
    /// </summary>
    internal sealed class EditingEventGroupPduMemberEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.IEventGroupPDUMember>
    {
        public EditingEventGroupPduMemberEnumerator(EventGroupPDUMemberCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.IEventGroupPDUMember Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    // Subtracting one cannot wrap the unsigned position here because position zero
                    // is rejected by the test above.
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private EventGroupPDUMemberCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Read-only enumerator over EventGroupPDUMemberCollectionBase, yielding IEventGroupPDUMember.
    /// </summary>
    internal sealed class EventGroupPduMemberEnumerator : IEnumerator<ZenraRo.FunctionBus.IEventGroupPDUMember>
    {
        public EventGroupPduMemberEnumerator(EventGroupPDUMemberCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.IEventGroupPDUMember Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                // Reached before the first MoveNext, after MoveNext has returned false, or when
                // the collection has shrunk below the current position.
                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private EventGroupPDUMemberCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Walks an SDServerConfigCollectionBase, handing out each entry as Editing.ISDServerConfig.
    /// </summary>
    internal sealed class EditingSdServerConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.ISDServerConfig>
    {
        public EditingSdServerConfigEnumerator(SDServerConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.ISDServerConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            // Within one instance this is the only way back to the start; without it, a finished
            // enumerator keeps reporting false.
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            // Example with Size 1: the first call moves to 1 and returns true, and the second
            // moves to 2 and returns false.
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private SDServerConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Read-only counterpart over the same SDServerConfigCollectionBase, yielding ISDServerConfig.
    /// </summary>
    internal sealed class SdServerConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.ISDServerConfig>
    {
        public SdServerConfigEnumerator(SDServerConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.ISDServerConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        /// <summary>
        /// Reached through a non-generic IEnumerator, this gives the same element as the typed
        /// Current, typed as object.
        /// </summary>
        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private SDServerConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Enumerates an SDClientConfigCollectionBase as Editing.ISDClientConfig items.
    /// </summary>
    internal sealed class EditingSdClientConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.ISDClientConfig>
    {
        public EditingSdClientConfigEnumerator(SDClientConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.ISDClientConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        /// <summary>
        /// The body is empty, so calling Dispose in the middle of a walk does not end it; a later
        /// MoveNext continues from the same position.
        /// </summary>
        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private SDClientConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Read-only enumerator over SDClientConfigCollectionBase, yielding ISDClientConfig.
    /// </summary>
    internal sealed class SdClientConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.ISDClientConfig>
    {
        public SdClientConfigEnumerator(SDClientConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.ISDClientConfig Current
        {
            get
            {
                // Position 0 fails this test even when Size is 0, so an empty collection and an
                // unstarted walk throw alike.
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private SDClientConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Yields the entries of a SerializationConfigCollectionBase through the
    /// Editing.ISerializationConfig interface.
    /// </summary>
    internal sealed class EditingSerializationConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.ISerializationConfig>
    {
        public EditingSerializationConfigEnumerator(SerializationConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.ISerializationConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            // Because the position only grows between resets, each element is visited at most once
            // per pass, in index order.
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private SerializationConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Read-only enumerator over SerializationConfigCollectionBase, yielding ISerializationConfig.
    /// </summary>
    internal sealed class SerializationConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.ISerializationConfig>
    {
        public SerializationConfigEnumerator(SerializationConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.ISerializationConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    // For Size 2, positions 1 and 2 read elements 0 and 1; position 3 fails the
                    // test above and never reaches this line.
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private SerializationConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Walks a TLVMethodConfigCollectionBase, yielding each entry as Editing.ITLVMethodConfig.
    /// </summary>
    internal sealed class EditingTlvMethodConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.ITLVMethodConfig>
    {
        public EditingTlvMethodConfigEnumerator(TLVMethodConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.ITLVMethodConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            // Setting the position to zero is enough because the list reference is never
            // reassigned after construction.
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private TLVMethodConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Read-only counterpart over TLVMethodConfigCollectionBase, yielding ITLVMethodConfig.
    /// </summary>
    internal sealed class TlvMethodConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.ITLVMethodConfig>
    {
        public TlvMethodConfigEnumerator(TLVMethodConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.ITLVMethodConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            // The comparison is inclusive because positions run from 1 to Size; a strict less-than
            // would drop the last element.
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private TLVMethodConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Enumerates a TLVStructConfigCollectionBase as Editing.ITLVStructConfig items.
    /// </summary>
    internal sealed class EditingTlvStructConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.ITLVStructConfig>
    {
        public EditingTlvStructConfigEnumerator(TLVStructConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.ITLVStructConfig Current
        {
            get
            {
                // The result depends on the collection at the moment of this read, not on what
                // MoveNext saw, since nothing is kept between the two calls.
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private TLVStructConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Read-only enumerator over TLVStructConfigCollectionBase, yielding ITLVStructConfig.
    /// </summary>
    internal sealed class TlvStructConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.ITLVStructConfig>
    {
        public TlvStructConfigEnumerator(TLVStructConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.ITLVStructConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private TLVStructConfigCollectionBase mList;
        /// <summary>
        /// Starts at zero and returns to zero on Reset; any other value has come from MoveNext.
        /// </summary>
        private uint mIndex;
    }

    /// <summary>
    /// Yields the entries of a TLVDataTypeFieldConfigCollectionBase as
    /// Editing.ITLVDataTypeFieldConfig.
    /// </summary>
    internal sealed class EditingTlvDataTypeFieldConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.ITLVDataTypeFieldConfig>
    {
        public EditingTlvDataTypeFieldConfigEnumerator(TLVDataTypeFieldConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.ITLVDataTypeFieldConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            // On an empty collection the first call moves to position 1, finds 1 <= 0 false and
            // returns false, so a foreach body never runs.
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private TLVDataTypeFieldConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Read-only counterpart over TLVDataTypeFieldConfigCollectionBase, yielding
    /// ITLVDataTypeFieldConfig.
    /// </summary>
    internal sealed class TlvDataTypeFieldConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.ITLVDataTypeFieldConfig>
    {
        public TlvDataTypeFieldConfigEnumerator(TLVDataTypeFieldConfigCollectionBase list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.ITLVDataTypeFieldConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private TLVDataTypeFieldConfigCollectionBase mList;
        private uint mIndex;
    }

    /// <summary>
    /// Walks a TLVParameterConfigContainer rather than a collection base. It relies only on the
    /// container's Size and GetElement, so its position rules match the other enumerators.
    /// </summary>
    internal sealed class EditingTlvParameterConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.Editing.ITLVParameterConfig>
    {
        public EditingTlvParameterConfigEnumerator(TLVParameterConfigContainer list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.Editing.ITLVParameterConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private TLVParameterConfigContainer mList;
        private uint mIndex;
    }

    /// <summary>
    /// Read-only counterpart over the same TLVParameterConfigContainer, yielding
    /// ITLVParameterConfig.
    /// </summary>
    internal sealed class TlvParameterConfigEnumerator : IEnumerator<ZenraRo.FunctionBus.ITLVParameterConfig>
    {
        public TlvParameterConfigEnumerator(TLVParameterConfigContainer list)
        {
            mList = list;
            mIndex = 0;
        }

        public ZenraRo.FunctionBus.ITLVParameterConfig Current
        {
            get
            {
                if (mIndex != 0 && mIndex <= mList.Size)
                {
                    return mList.GetElement(mIndex - 1);
                }

                throw new InvalidOperationException();
            }
        }

        public void Reset()
        {
            mIndex = 0;
        }

        public bool MoveNext()
        {
            mIndex++;
            // The last position that returns true is Size; with a container of 5 parameters, the
            // sixth call returns false.
            return mIndex <= mList.Size;
        }

        object IEnumerator.Current { get { return Current; } }

        protected void Dispose(bool disposing)
        {
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        private TLVParameterConfigContainer mList;
        /// <summary>
        /// One-based position into mList, with zero as the before-first state, read and written by
        /// Current, MoveNext and Reset.
        /// </summary>
        private uint mIndex;
    }
}
