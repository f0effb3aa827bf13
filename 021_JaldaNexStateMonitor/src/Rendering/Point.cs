/*
 * Holds an x and y of any type and treats two points as equal when both coordinates match under
 * the default comparer of T.
 */
using System.Collections.Generic;

namespace JaldaNex.StateMonitor.Rendering
{
    /// <summary>
    /// A point in world or screen coordinates.
    /// </summary>
    public struct Point<T>
    {
        public T x;
        public T y;

        public Point(T x, T y)
        {
            this.x = x;
            this.y = y;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Point<T>))
                return false;
            Point<T> p = (Point<T>)obj;
            return EqualityComparer<T>.Default.Equals(x, p.x) && EqualityComparer<T>.Default.Equals(y, p.y);
        }

        public override int GetHashCode()
        {
            // Combining by XOR makes the hash symmetric: for int points (1,2) and (2,1) both hash
            // to 3, and (3,3) hashes to 0.
            return EqualityComparer<T>.Default.GetHashCode(x) ^ EqualityComparer<T>.Default.GetHashCode(y);
        }
    }
}
