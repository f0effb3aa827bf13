/*
 * Carries the inner box's text when NumericalControl raises NumericalTextBoxChangedEvent; the text
 * is fixed at construction.
 */
using System;

namespace Vector.Common.Forms
{
    public class NumericalTextBoxChangedEventArgs : EventArgs
    {
        private readonly string mText;

        internal NumericalTextBoxChangedEventArgs(string text)
        {
            mText = text;
        }

        public string Text
        {
            get { return mText; }
        }
    }
}
