/*
 * Matches a string when it contains every space-separated term of the filter text, in any order
 * and ignoring case.
 */
using System;
using System.Linq;

namespace Vector.Common.Forms
{
    internal class FilterByString : IFilter
    {
        private readonly string[] mFilterStrings;
        public FilterByString(string filterString)
        {
            // Runs of spaces yield no empty terms, so a blank filter leaves no terms and All then
            // passes every string.
            mFilterStrings = filterString.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < mFilterStrings.Length; i++)
            {
                mFilterStrings[i] = mFilterStrings[i].ToLower();
            }
        }

        public bool PassesFilter(string current)
        {
            string currentLow = current.ToLower();

            return mFilterStrings.All(filter => currentLow.Contains(filter));
        }
    }
}
