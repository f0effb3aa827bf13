// Host stand-in for part 007: one value and its text of an AFDX database encoding.
using Vector.COMdbLib;

namespace HostStart.AfdxIG007
{
    public class AfdxIGEncoding : ITextualEncoding
    {
        public AfdxIGEncoding(long value, string text)
        {
            LowerBound = value;
            UpperBound = value;
            Text = text;
        }

        public long UpperBound { get; private set; }

        public string Text { get; private set; }

        public long LowerBound { get; private set; }
    }
}
