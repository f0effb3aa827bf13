// Stand-in for ActiproSoftware.SyntaxEditor.SyntaxLanguage (third-party ActiproSoftware SyntaxEditor): a language that splits a document into tokens and colours them by highlighting style.
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor
{
    public abstract class SyntaxLanguage
    {
        private readonly HighlightingStyleCollection mHighlightingStyles = new HighlightingStyleCollection();

        protected SyntaxLanguage(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }

        public HighlightingStyleCollection HighlightingStyles
        {
            get { return mHighlightingStyles; }
        }

        /// <summary>
        /// Splits the whole text into tokens in offset order.
        /// </summary>
        public abstract List<IToken> Lex(string text);
    }
}
