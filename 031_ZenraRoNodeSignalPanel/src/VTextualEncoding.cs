using System;

namespace ZenraRo.NodeSignalPanel
{
    #region Internal classes

    /// <summary>
    /// Represents a textual encoding of a signal.
    /// </summary>
    internal class VTextualEncoding
    {
        // ------------------------------------
        // Protected variables

        /// <summary>
        /// The lower bound of the textual value.
        /// </summary>
        protected long mLowerBound;

        /// <summary>
        /// The upper bound of the textual value.
        /// </summary>
        protected long mUpperBound;

        /// <summary>
        /// The textual value.
        /// </summary>
        protected string mText;
        // ------------------------------------

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="text">The textual value</param>
        /// <param name="lowerBound">The lower bound</param>
        /// <param name="upperBound">The upper bound</param>
        public VTextualEncoding(string text, long lowerBound, long upperBound)
        {
            // Bounds are stored as given; nothing checks that the lower bound does not exceed the
            // upper, so a reversed pair is kept unchanged.
            mText = text;
            mLowerBound = lowerBound;
            mUpperBound = upperBound;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public VTextualEncoding()
        {
            // An empty text with bounds 0 to 0 describes a single-value range at zero that
            // displays as nothing.
            mText = String.Empty;
            mLowerBound = 0;
            mUpperBound = 0;
        }

        /// <summary>
        /// Returns or sets the lower bound of the textual value.
        /// </summary>
        public long LowerBound
        {
            // The setters accept any value, so the range can become inverted after construction.
            set
            {
                mLowerBound = value;
            }

            get
            {
                return (mLowerBound);
            }
        }

        /// <summary>
        /// Returns or sets the upper bound of the textual value.
        /// </summary>
        public long UpperBound
        {
            set
            {
                mUpperBound = value;
            }
            get
            {
                return (mUpperBound);
            }
        }

        /// <summary>
        /// Returns or sets the textual value.
        /// </summary>
        public string Text
        {
            set
            {
                mText = value;
            }

            get
            {
                return (mText);
            }
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        override public string ToString()
        {
            // Returns the text alone without the bounds, so an editor or grid cell listing these
            // objects shows only the label; a null text is returned as null.
            return (mText);
        }
    }
    #endregion
}
