// Stand-in for the database library's collections (namespace Vector.COMdbLib): one list that serves each set interface.
using System.Collections.Generic;

namespace Vector.COMdbLib
{
    public class ObjectSet : List<object>, INodeSet, IFrameOrPDUSet, ITextualEncodingSet, IMultiplexorValueRangeSet, IMappedSignalSet, ITextualEncodingAccess
    {
        INode INodeSet.this[int index]
        {
            get { return (INode)this[index]; }
        }

        public INode GetNodeByName(string name)
        {
            foreach (object item in this)
            {
                INode node = item as INode;
                if (node != null && node.Name == name)
                {
                    return node;
                }
            }
            return null;
        }

        public IMappedSignal GetMappedSignalBySignalName(string name)
        {
            foreach (object item in this)
            {
                IMappedSignal signal = item as IMappedSignal;
                if (signal != null && signal.Signal.Name == name)
                {
                    return signal;
                }
            }
            return null;
        }

        public ITextualEncodingSet TextualEncodings
        {
            get { return this; }
        }

        IMultiplexorValueRange IMultiplexorValueRangeSet.this[int index]
        {
            get { return (IMultiplexorValueRange)this[index]; }
        }

        public AttributeResult GetTextualValueIndex(string text, ref long index)
        {
            foreach (object item in this)
            {
                ITextualEncoding encoding = item as ITextualEncoding;
                if (encoding != null && encoding.Text == text)
                {
                    index = encoding.LowerBound;
                    return AttributeResult.AR_OK;
                }
            }
            return AttributeResult.AR_NOT_FOUND;
        }

        public IFrameOrPDU GetFrameOrPDUByName(string name)
        {
            foreach (object item in this)
            {
                IFrameOrPDU frame = item as IFrameOrPDU;
                if (frame != null && frame.Name == name)
                {
                    return frame;
                }
            }
            return null;
        }

        public System.Collections.IEnumerable GetTextualEncodingsSortedByIndex(bool ascending)
        {
            List<ITextualEncoding> sorted = new List<ITextualEncoding>();
            foreach (object item in this)
            {
                if (item is ITextualEncoding)
                {
                    sorted.Add((ITextualEncoding)item);
                }
            }
            sorted.Sort((a, b) => ascending ? a.LowerBound.CompareTo(b.LowerBound) : b.LowerBound.CompareTo(a.LowerBound));
            return sorted;
        }

        System.Collections.IEnumerator ITextualEncodingSet.GetEnumerator()
        {
            return GetEnumerator();
        }

        public IFrameOrPDU GetFrameOrPDUByID(uint id)
        {
            foreach (object item in this)
            {
                IFrameOrPDU frame = item as IFrameOrPDU;
                if (frame != null && frame.ID == id)
                {
                    return frame;
                }
            }
            return null;
        }

        public ITextualEncoding GetTextualEncodingByText(string text)
        {
            foreach (object item in this)
            {
                ITextualEncoding encoding = item as ITextualEncoding;
                if (encoding != null && encoding.Text == text)
                {
                    return encoding;
                }
            }
            return null;
        }

        public EncodingResult GetTextualValue(long rawValue, out string text)
        {
            foreach (object item in this)
            {
                ITextualEncoding encoding = item as ITextualEncoding;
                if (encoding != null && encoding.LowerBound <= rawValue && rawValue <= encoding.UpperBound)
                {
                    text = encoding.Text;
                    return EncodingResult.erOk;
                }
            }
            text = null;
            return EncodingResult.erNoEncoding;
        }
    }
}
