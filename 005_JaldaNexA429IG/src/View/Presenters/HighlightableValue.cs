/*
 * Pairs a comparable value with a settable highlight flag so presenters can mark it for display.
 * Equality and ordering look only at the wrapped value, so two instances that differ only in
 * ShouldHighlight are equal and compare as 0.
 */
using System;

namespace JaldaNex.A429.IG.View.Presenters
{
    public class HighlightableValue<T> : IHighlightableValue, IEquatable<HighlightableValue<T>>, IComparable
        where T : IComparable
    {
        /// <summary>
        /// One shared instance holding false with highlighting off; because ShouldHighlight has a
        /// public setter, changing it here changes it for every holder.
        /// </summary>
        public static HighlightableValue<bool> mBooleanFalseDontHighlight = new HighlightableValue<bool>(false, false);

        public bool ShouldHighlight { get; set; }

        public T Value { get; private set; }

        public HighlightableValue()
            : this(default(T))
        {
        } // HighlightableValue

        public HighlightableValue(T value)
            : this(value, false)
        {
        } // HighlightableValue

        public HighlightableValue(T value, bool shouldHighlight)
        {
            Value = value;

            ShouldHighlight = shouldHighlight;
        } // HighlightableValue

        public override string ToString()
        {
            return Value.ToString();
        }

        public bool Equals(HighlightableValue<T> rhs)
        {
            if (ReferenceEquals(rhs, null))
            {
                return false;
            }

            if (ReferenceEquals(this, rhs))
            {
                return true;
            }

            // A subclass instance never equals a base-class instance, even when both hold the same
            // Value.
            if (GetType() != rhs.GetType())
            {
                return false;
            }

            bool bRetVal = Value.Equals(rhs.Value);

            return bRetVal;
        } // Equals

        public int CompareTo(object other)
        {
            int retVal;

            // Null, or any object that is not a HighlightableValue<T>, gives 1, so this instance
            // orders after it.
            HighlightableValue<T> otherAsHighlightableValue = other as HighlightableValue<T>;

            if (otherAsHighlightableValue != null)
            {
                retVal = Value.CompareTo(otherAsHighlightableValue.Value);
            }
            else
            {
                // They're not the same, so just say no
                retVal = 1;
            }

            return retVal;
        } // CompareTo

    } // class HighlightableValue
} // namespace JaldaNex.A429.IG.View.Presenters
