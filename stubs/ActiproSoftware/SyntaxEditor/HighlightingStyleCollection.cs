// Stand-in for ActiproSoftware.SyntaxEditor.HighlightingStyleCollection (third-party ActiproSoftware SyntaxEditor): the styles of a language by key.
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor
{
    public class HighlightingStyleCollection
    {
        private readonly Dictionary<string, HighlightingStyle> mStyles = new Dictionary<string, HighlightingStyle>();

        public int Count
        {
            get { return mStyles.Count; }
        }

        /// <summary>The style with the key, or null.</summary>
        public HighlightingStyle this[string key]
        {
            get
            {
                HighlightingStyle style;
                return key != null && mStyles.TryGetValue(key, out style) ? style : null;
            }
        }

        /// <summary>Adds the style; a style with the same key is replaced.</summary>
        public void Add(HighlightingStyle style)
        {
            mStyles[style.Key] = style;
        }
    }
}
