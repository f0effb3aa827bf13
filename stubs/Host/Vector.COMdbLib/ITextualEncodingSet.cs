// Stand-in for the host database COM interop type Vector.COMdbLib.ITextualEncodingSet.
using System.Collections;
namespace Vector.COMdbLib
{
    public interface ITextualEncodingSet
    {
        int Count { get; }

        IEnumerable GetTextualEncodingsSortedByIndex(bool ascending);

        System.Collections.IEnumerator GetEnumerator();

        ITextualEncoding GetTextualEncodingByText(string text);
    }
}
