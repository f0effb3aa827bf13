using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Helpers
{
    /// <summary>
    /// Comparer for <see cref="IOfflineSource"/>s.
    /// </summary>
    internal class OfflineSourcesComparer : IComparer<IOfflineSource>
    {
        /// <summary>
        /// The string comparer is used to compare two <see cref="IOfflineSource"/>s.
        /// </summary>
        private readonly IComparer<string> mStringComparer;

        /// <summary>
        /// Initializes a new instance of the <see cref="OfflineSourcesComparer"/> class.
        /// </summary>
        /// <param name="stringComparer">The string comparer is used to compare two <see cref="IOfflineSource"/>s (for supporting multi language sorting).</param>
        public OfflineSourcesComparer(IComparer<string> stringComparer)
        {
            // The comparer is not checked for null; a null comparer fails only on the first
            // comparison of two non-null sources.
            mStringComparer = stringComparer;
        }

        /// <summary>
        /// Compares the two <paramref name="x"/> and <paramref name="y"/>.
        /// </summary>
        /// <param name="x">First <see cref="IOfflineSource"/>.</param>
        /// <param name="y">Second <see cref="IOfflineSource"/>.</param>
        /// <returns>Zero if both are the same, a negative value (less than zero) if <paramref name="x"/> comes before <paramref name="y"/> (first), a positive value (greater than zero) if <paramref name="y"/> comes before <paramref name="x"/> (first).</returns>
        public int Compare(IOfflineSource x, IOfflineSource y)
        {
            // same object
            if (x == y)
            {
                return 0;
            }
            // any object is greater than null (and null is less than any object)
            if (x == null)
            {
                // Nulls sort before every source, keeping the ordering consistent for both
                // argument orders.
                return -1;
            }
            else if (y == null)
            {
                return 1;
            }
            // depends on string comparer
            return mStringComparer.Compare(x.FullName, y.FullName);
        }
    }
}
