/*
 * Finds the slice of a list that spans a lower and an upper key, in a list sorted by the given
 * comparer. The slice is widened by neighbouring elements, so the values just outside the range
 * come back too. Both keys are located with List.BinarySearch, and a negative result is turned
 * into its insertion index with the bitwise complement before the range is computed.
 * ParallelBinarySearch does the same two lookups concurrently and returns the indices through out
 * parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace JaldaNex.StateMonitor.Utils
{
    sealed class Search
    {
        static void ParallelBinarySearch<T>(
                                                T itemLower,
                                                T itemUpper,
                                                IComparer<T> comparer,
                                                List<T> workingSet,
                                                out int index1,
                                                out int index2
                                            )
        {
            int idx1 = 0, idx2 = 0;

            // Invoke returns only after both lambdas finish, so the captured indices are complete
            // when copied to the out parameters.
            Parallel.Invoke(
                            () =>
                            {
                                idx1 = workingSet.BinarySearch(itemLower, comparer);

                                if (idx1 < 0)
                                    idx1 = ~idx1;
                            },
                            () =>
                            {
                                idx2 = workingSet.BinarySearch(itemUpper, comparer);

                                if (idx2 < 0)
                                    idx2 = ~idx2;
                            }
                        );

            index1 = idx1; index2 = idx2;
        }

        /// <summary>
        /// Precondition: source is sorted by comparer. Example on [10, 20, 30, 40, 50]: keys 25 and
        /// 35 give borders 2 and 3, and the result is indices 1 to 4, [20, 30, 40, 50].
        /// </summary>
        public static List<T> SearchSubSet<T>(T itemLower, T itemUpper, IComparer<T> comparer, List<T> source)
        {
            // check if source list does contain data!
            if (source.Count == 0)
            {
                return new List<T>();
            }

            int lowerBorder = source.BinarySearch(itemLower, comparer);
            int upperBorder = source.BinarySearch(itemUpper, comparer);

            if (upperBorder < 0)
            {
                upperBorder = ~upperBorder;
            }

            if (lowerBorder < 0)
            {
                lowerBorder = ~lowerBorder;
            }

            // nothing found return empty subset
            if (lowerBorder == upperBorder)
            {
                // woop we hit the edge
                if (lowerBorder < source.Count)
                {
                    // Both keys share one insertion point, and up to four elements are returned
                    // starting one before it. Example with ten elements and border 2: start 1,
                    // length 4, indices 1 to 4. Near the end the length is clipped to Count minus
                    // start.
                    int actLowerBond = (lowerBorder > 0) ? lowerBorder - 1 : lowerBorder;
                    int length = 1 + 2; // focused element +!

                    length = ((actLowerBond + length + 1) < source.Count) ? (length + 1) : (source.Count - actLowerBond);

                    return source.GetRange(actLowerBond, length);
                }
                else if (lowerBorder == source.Count) // edge case :(
                {
                    // Both keys sort past the last element, so only the last element is returned.
                    return source.GetRange(source.Count - 1, 1);
                }
                else
                {
                    return new List<T>();
                }
            }

            // The upper key falls inside the list: one element is added before the lower border
            // and, when there is room, one after the upper border.
            if (upperBorder < source.Count && upperBorder >= lowerBorder && upperBorder >= 0)
            {
                // uncommon so do it
                int startIdx = (lowerBorder > 0) ? lowerBorder - 1 : lowerBorder;

                if (upperBorder < (source.Count - 1))
                    upperBorder++;

                int length = upperBorder - startIdx + 1;

                return source.GetRange(startIdx, length);
            }
            else
            {
                // common case at last idx
                int startIdx = (lowerBorder > 0) ? lowerBorder - 1 : lowerBorder;

                // The upper key sorts past the end, so the slice runs from one before the lower
                // border to the last element. Example: keys 35 and 60 on [10, 20, 30, 40, 50] give
                // start 2 and [30, 40, 50].
                if (upperBorder == source.Count)
                {
                    return source.GetRange(startIdx, (source.Count - startIdx));
                }

                // Reached when the upper key sorts before the lower key; the slice runs from one
                // before the lower border to the end. Example: keys 45 and 15 give start 3 and
                // length 2, [40, 50].
                int length = (source.Count - lowerBorder);

                // woop we hit the edge
                length = (length + 1 < source.Count) ? (length + 1) : length;

                return source.GetRange(startIdx, length);
            }
        }
    }
}
