// Host stand-in for part 007: the textual encodings of an enum attribute or signal of the AFDX database (value i is
// text i).
using System.Collections;
using System.Collections.Generic;
using Vector.COMdbLib;

namespace HostStart.AfdxIG007
{
    public class AfdxIGEncodings : ITextualEncodingAccess, ITextualEncodingSet
    {
        private readonly List<AfdxIGEncoding> mEncodings = new List<AfdxIGEncoding>();

        public AfdxIGEncodings(params string[] texts)
        {
            for (int i = 0; i < texts.Length; i++)
            {
                mEncodings.Add(new AfdxIGEncoding(i, texts[i]));
            }
        }

        public ITextualEncodingSet TextualEncodings
        {
            get { return this; }
        }

        public int Count
        {
            get { return mEncodings.Count; }
        }

        public AttributeResult GetTextualValueIndex(string text, ref long index)
        {
            AfdxIGEncoding encoding = mEncodings.Find(e => e.Text == text);
            if (encoding == null)
            {
                return AttributeResult.AR_NOT_FOUND;
            }
            index = encoding.LowerBound;
            return AttributeResult.AR_OK;
        }

        public IEnumerable GetTextualEncodingsSortedByIndex(bool ascending)
        {
            List<AfdxIGEncoding> sorted = new List<AfdxIGEncoding>(mEncodings);
            if (!ascending)
            {
                sorted.Reverse();
            }
            return sorted;
        }

        public IEnumerator GetEnumerator()
        {
            return mEncodings.GetEnumerator();
        }
    
        public EncodingResult GetTextualValue(long rawValue, out string text)
        {
            AfdxIGEncoding encoding = mEncodings.Find(e => e.LowerBound == rawValue);
            text = encoding == null ? null : encoding.Text;
            return encoding == null ? EncodingResult.erNoEncoding : EncodingResult.erOk;
        }

        public ITextualEncoding GetTextualEncodingByText(string text)
        {
            return mEncodings.Find(e => e.Text == text);
        }
    }
}
