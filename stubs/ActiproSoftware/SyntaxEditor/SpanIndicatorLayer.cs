// Stand-in for ActiproSoftware.SyntaxEditor.SpanIndicatorLayer (third-party ActiproSoftware SyntaxEditor): a named layer of span indicators; higher priority layers are drawn on top.
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor
{
    public class SpanIndicatorLayer
    {
        private readonly List<SpanIndicator> mIndicators = new List<SpanIndicator>();

        public SpanIndicatorLayer(string key, int displayPriority)
        {
            Key = key;
            DisplayPriority = displayPriority;
        }

        public string Key { get; private set; }

        public int DisplayPriority { get; private set; }

        public int Count
        {
            get { return mIndicators.Count; }
        }

        public SpanIndicator this[int index]
        {
            get { return mIndicators[index]; }
        }

        internal Document Document { get; set; }

        public void Add(SpanIndicator indicator, TextRange textRange)
        {
            if (textRange.IsZeroLength && !indicator.ZeroLengthAllowed)
                return;
            indicator.TextRange = textRange;
            indicator.Layer = this;
            mIndicators.Add(indicator);
            Changed();
        }

        public void Remove(SpanIndicator indicator)
        {
            if (mIndicators.Remove(indicator))
            {
                indicator.Layer = null;
                Changed();
            }
        }

        public void Clear()
        {
            mIndicators.Clear();
            Changed();
        }

        /// <summary>True when an indicator of the layer shares a character with the range.</summary>
        public bool OverlapsWith(TextRange textRange)
        {
            return GetIndicatorsForTextRange(textRange).Length > 0;
        }

        public SpanIndicator[] GetIndicatorsForTextRange(TextRange textRange)
        {
            return mIndicators.FindAll(i => i.TextRange.OverlapsWith(textRange)
                || (i.TextRange.IsZeroLength && textRange.FirstOffset <= i.TextRange.FirstOffset && i.TextRange.FirstOffset < textRange.LastOffset)).ToArray();
        }

        private void Changed()
        {
            if (Document != null)
                Document.OnChanged();
        }
    }
}
