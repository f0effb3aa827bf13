/*
 * Walks a string by Unicode code points rather than UTF-16 chars, treating a high surrogate and
 * the char after it as one unit.
 */
namespace JaldaNex.StateMonitor.Rendering.WPF
{
    using System.Collections.Generic;

    internal static class ExtensionMethods
    {
        public static IEnumerable<int> AsCodePoints(this string s)
        {
            int i = 0;
            while (i < s.Length)
            {
                yield return char.ConvertToUtf32(s, i);
                if (char.IsHighSurrogate(s, i))
                {
                    i++;
                }
                i++;
            }
        }

        public static int NumberOfCodePoints(this string s)
        {
            int count = 0;
            for (int i = 0; i < s.Length; i++)
            {
                count++;
                // A high surrogate also consumes its partner, so "a" followed by one emoji (three
                // chars) counts as 2.
                if (char.IsHighSurrogate(s, i))
                {
                    i++;
                }
            }
            return count;
        }
    }
}
