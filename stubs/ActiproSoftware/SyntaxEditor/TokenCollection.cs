// Stand-in for ActiproSoftware.SyntaxEditor.TokenCollection (third-party ActiproSoftware SyntaxEditor): the tokens of a document in offset order.
using System.Collections;
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor
{
    public class TokenCollection : IEnumerable<IToken>
    {
        private readonly List<IToken> mTokens;

        internal TokenCollection(List<IToken> tokens)
        {
            mTokens = tokens;
        }

        public int Count
        {
            get { return mTokens.Count; }
        }

        public IToken this[int index]
        {
            get { return mTokens[index]; }
        }

        /// <summary>The token that covers the offset, or null.</summary>
        public IToken GetTokenAtOffset(int offset)
        {
            int low = 0;
            int high = mTokens.Count - 1;
            while (low <= high)
            {
                int middle = (low + high) / 2;
                IToken token = mTokens[middle];
                if (offset < token.StartOffset)
                    high = middle - 1;
                else if (offset >= token.EndOffset)
                    low = middle + 1;
                else
                    return token;
            }
            return null;
        }

        public IEnumerator<IToken> GetEnumerator()
        {
            return mTokens.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
