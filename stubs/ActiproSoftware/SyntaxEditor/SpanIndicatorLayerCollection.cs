// Stand-in for ActiproSoftware.SyntaxEditor.SpanIndicatorLayerCollection (third-party ActiproSoftware SyntaxEditor): the span indicator layers of a document by key.
using System.Collections;
using System.Collections.Generic;

namespace ActiproSoftware.SyntaxEditor
{
    public class SpanIndicatorLayerCollection : IEnumerable<SpanIndicatorLayer>
    {
        private readonly List<SpanIndicatorLayer> mLayers = new List<SpanIndicatorLayer>();
        private readonly Document mDocument;

        internal SpanIndicatorLayerCollection(Document document)
        {
            mDocument = document;
        }

        /// <summary>The layer with the key, or null.</summary>
        public SpanIndicatorLayer this[string key]
        {
            get { return mLayers.Find(l => l.Key == key); }
        }

        public int Count
        {
            get { return mLayers.Count; }
        }

        public void Add(SpanIndicatorLayer layer)
        {
            layer.Document = mDocument;
            mLayers.Add(layer);
            mLayers.Sort((a, b) => a.DisplayPriority.CompareTo(b.DisplayPriority));
        }

        public IEnumerator<SpanIndicatorLayer> GetEnumerator()
        {
            return mLayers.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
