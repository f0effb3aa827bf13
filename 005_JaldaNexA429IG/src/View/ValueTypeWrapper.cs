/*
 * Abstract base that holds one value of T, with equality and hashing built on that value.
 * Subclasses supply GetItems and Clone and can react to each assignment by overriding
 * ValueChanged, which SetValue calls after storing the value and recording typeof(T) in mType. The
 * == and != operators route through Equals, so comparisons use the wrapped value rather than
 * references.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.A429.IG.View
{
    public abstract class ValueTypeWrapper<T> : IEquatable<ValueTypeWrapper<T>>, ICloneable
    {
        protected T mValue = default(T);
        protected Type mType;

        abstract public List<ValueTypeWrapper<T>> GetItems();

        abstract public Object Clone();

        protected ValueTypeWrapper(T val)
        {
            SetValue(val);
        }

        /// <summary>
        /// Copies only the other wrapper's value. SetValue is virtual, so a subclass override and
        /// ValueChanged run before the derived constructor's body.
        /// </summary>
        protected ValueTypeWrapper(ValueTypeWrapper<T> val)
        {
            SetValue(val.mValue);
        }

        /// <summary>
        /// Leaves mValue at default(T) and mType null, since SetValue is not called.
        /// </summary>
        protected ValueTypeWrapper()
        {
        }

        protected virtual void SetValue(T val)
        {
            mType = typeof(T);
            mValue = val;
            ValueChanged();
        }

        protected virtual void ValueChanged()
        {
        }

        public T Value => mValue;

        public Type EnumType => mType;

        public static bool operator ==(ValueTypeWrapper<T> lhs, ValueTypeWrapper<T> rhs)
        {
            if (ReferenceEquals(lhs, null))
            {
                if (ReferenceEquals(rhs, null))
                {
                    return true;
                }

                return false;
            }

            return lhs.Equals(rhs);
        }

        public static bool operator !=(ValueTypeWrapper<T> lhs, ValueTypeWrapper<T> rhs)
        {
            return !(lhs == rhs);
        }

        public bool Equals(ValueTypeWrapper<T> rhs)
        {
            if (ReferenceEquals(rhs, null))
            {
                return false;
            }

            if (ReferenceEquals(this, rhs))
            {
                return true;
            }

            // If we're dealing with different types, and the type in this class is not an enumeration, then the two are not the same.
            if ((GetType() != rhs.GetType()) && (!mType.IsEnum))
            {
                return false;
            }

            bool bRetVal = mValue.Equals(rhs.mValue);

            return bRetVal;
        }

        public override bool Equals(object obj)
        {
            bool retVal = false;

            ValueTypeWrapper<T> otherVal = obj as ValueTypeWrapper<T>;
            if (otherVal != null)
            {
                retVal = Equals(otherVal);
            }

            return retVal;
        }

        /// <summary>
        /// Hashes mValue alone, consistent with Equals, which also compares only mValue.
        /// </summary>
        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(mValue);
        }
    } // ValueTypeWrapper
} // namespace JaldaNex.A429.IG.View
