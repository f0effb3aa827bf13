/*
 * Stores message properties as a map from RuntimeProperty keys to long values, tagged with a
 * format version, and implements the IMessageProperties contract. Two instances compare equal only
 * if their versions match and they hold the same set of stored key/value pairs. The hash code is
 * built from the same data, and Clone gives an independent copy of the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    internal class RuntimeProperties : IMessageProperties, IEquatable<IMessageProperties>, ICloneable
    {
        #region Properties
        public uint PropertyFormatVersion
        {
            get
            {
                return mPropertyFormatVersion;
            }
        }

        /// <summary>
        /// A key that was never set reads as 0, but it still counts as absent in GetProperties,
        /// Equals and GetHashCode. For example, {ID=5} and {ID=5, Active=0} both read Active as 0,
        /// yet they are not equal.
        /// </summary>
        public long this[RuntimeProperty property]
        {
            get
            {
                if (mPropertyValues.ContainsKey(property) == false)
                {
                    return 0;
                }
                return (mPropertyValues[property]);
            }

            // Setting a key either adds it or overwrites it, so each key appears at most once.
            set
            {
                if (mPropertyValues.ContainsKey(property) == true)
                {
                    mPropertyValues[property] = value;
                }
                else
                {
                    mPropertyValues.Add(property, value);
                }
            }
        }
        #endregion

        #region Construction & Destruction
        /// <summary>
        /// The format version cannot change after construction, and Equals compares it before any
        /// values.
        /// </summary>
        public RuntimeProperties(uint propertyFormatVersion = 1u)
        {
            mPropertyFormatVersion = propertyFormatVersion;
            mPropertyValues = new Dictionary<RuntimeProperty, long>();
        }
        #endregion

        #region IClonable
        /// <summary>
        /// The dictionary entries are copied into a new dictionary, so later sets on the clone do
        /// not affect the original.
        /// </summary>
        public object Clone ()
        {
            return new RuntimeProperties(mPropertyFormatVersion, mPropertyValues);
        }
        #endregion

        #region Additional functionality
        private RuntimeProperties(uint propertyFormatVersion, Dictionary<RuntimeProperty, long> propertyValues)
        {
            this.mPropertyFormatVersion = propertyFormatVersion;
            this.mPropertyValues = new Dictionary<RuntimeProperty, long>();
            foreach (KeyValuePair<RuntimeProperty, long> kvp in propertyValues)
            {
                mPropertyValues.Add(kvp.Key, kvp.Value);
            }
        }
        #endregion

        #region IMessageProperties methods
        /// <summary>
        /// <inheritdoc cref="IMessageProperties.Equals(object)"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as IMessageProperties);
        }

        /// <summary>
        /// <inheritdoc cref="IMessageProperties.Equals(IMessageProperties)"/>
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(IMessageProperties other)
        {
            // A null argument, or a mismatched version, makes the two instances unequal before any
            // properties are fetched.
            if (other == null || this.PropertyFormatVersion != other.PropertyFormatVersion)
            {
                return false;
            }

            IList<IPropertyValue> properties = GetProperties();
            IList<IPropertyValue> otherProperties = other.GetProperties();
            if (properties.Count != otherProperties.Count)
            {
                return false;
            }
            foreach (IPropertyValue prop in properties)
            {
                // Each local pair must have an exact key and value match in other. Combined with
                // the equal counts checked above, this amounts to set equality when other's keys
                // are also distinct.
                if (!otherProperties.Any(p => (p.Key == prop.Key) && (p.Value == prop.Value)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// <inheritdoc cref="IMessageProperties.GetHashCode"/>
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // XOR-combining each entry makes the result independent of the dictionary's
            // enumeration order. This matches Equals, which also ignores order.
            int hash = this.mPropertyFormatVersion.GetHashCode();
            foreach (KeyValuePair<RuntimeProperty, long> kvp in this.mPropertyValues)
            {
                // The multiplication by 397 may overflow, and unchecked lets it wrap instead of
                // throwing.
                hash ^= unchecked((((uint)kvp.Key).GetHashCode() * 397) ^ kvp.Value.GetHashCode());
            }
            return hash;
        }

        /// <summary>
        /// <inheritdoc cref="IMessageProperties.GetProperties"/>
        /// </summary>
        /// <returns></returns>
        public IList<IPropertyValue> GetProperties()
        {
            // Each call builds a new list snapshot, so changes made afterwards through the indexer
            // do not show up in lists already returned.
            return this.mPropertyValues.Select(kvp => (IPropertyValue)new PropertyValue(kvp)).ToList();
        }
        #endregion

        #region data
        private readonly uint mPropertyFormatVersion;
        private readonly Dictionary<RuntimeProperty, long> mPropertyValues;

        /// <summary>
        /// A record struct containing a property key and its value.
        /// </summary>
        private struct PropertyValue : IPropertyValue
        {
            public uint Key { get; private set; }

            public long Value { get; private set; }

            /// <summary>
            /// Casting the enum to uint gives the numeric key, for example ChannelNumber becomes
            /// 100.
            /// </summary>
            public PropertyValue(KeyValuePair<RuntimeProperty, long> kvp) : this()
            {
                this.Key = (uint)kvp.Key;
                this.Value = kvp.Value;
            }
        }
        #endregion
    }
}
