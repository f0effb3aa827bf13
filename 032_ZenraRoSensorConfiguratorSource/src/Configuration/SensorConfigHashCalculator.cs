using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace ZenraRo.SensorConfigurator.Source.Configuration
{
    /// <summary>
    /// Calculates the hash value for a sensor configuration.
    /// </summary>
    internal class SensorConfigHashCalculator
    {
        #region attributes
        /// <summary>
        /// Holds config item references.
        /// </summary>
        private readonly HashSet<int> mSeenObjects;
        #endregion attributes

        #region construction
        /// <summary>
        /// Initializes a new instance of the <see cref="SensorConfigHashCalculator"/> class.
        /// </summary>
        public SensorConfigHashCalculator()
        {
            // Holds object hash codes, not references, so two distinct objects with equal hash
            // codes count as already seen.
            mSeenObjects = new HashSet<int>();
        }
        #endregion construction

        #region methods
        /// <summary>
        /// Calculates the hash code for a given sensor configuration.
        /// </summary>
        /// <param name="cfg">A sensor configuration.</param>
        /// <returns>Returns the calculated, sensor-specific hash code.</returns>
        public int CalculateHash(SensorConfig cfg)
        {
            // The whole configuration is flattened into one string and then hashed.
            var sb = new StringBuilder("");

            mSeenObjects.Clear();
            CalculateHashForObject(sb, cfg);

            // String.GetHashCode can differ between runtimes and processes, so the value should
            // not be stored or compared across them.
            return sb.ToString().GetHashCode();
        }

        /// <summary>
        /// Recursion method for computing the hash value of an object.
        /// </summary>
        /// <param name="result">Buffer for building the hash string shared across recursion calls.</param>
        /// <param name="obj">The object for which the hash should be calculated.</param>
        private void CalculateHashForObject(StringBuilder result, object obj)
        {
            // Guards against cycles such as parent links; an object reached a second time adds
            // nothing to the string.
            if (mSeenObjects.Contains(obj.GetHashCode()))
            {
                return;
            }

            // The seen set is cleared at the start of each CalculateHash call.
            mSeenObjects.Add(obj.GetHashCode());

            // Property order from reflection decides the string layout, so the hash depends on it.
            var properties = obj.GetType().GetProperties();

            foreach (var property in properties)
            {
                var val = property.GetValue(obj, null);

                // Null properties contribute nothing, so null and an absent value hash the same.
                if (val == null) continue;
                if (IsPrimitive(val))
                {
                    // Values are appended without separators, for example 1 then 23 gives the same
                    // text as 12 then 3.
                    result.Append(val);
                }
                else if (val is IEnumerable) // Can't be primitive, check above
                {
                    foreach (var child in val as IEnumerable)
                    {
                        if (IsPrimitive(child))
                        {
                            result.Append(child);
                        }
                        else
                        {
                            CalculateHashForObject(result, child);
                        }
                    }
                }
                else
                {
                    CalculateHashForObject(result, val);
                }
            }
        }

        /// <summary>
        /// Checks if a given object is a primitive object for hash calculation recursion.
        /// </summary>
        /// <param name="obj">Object to check.</param>
        /// <returns>Returns true if the given object is a primitive one.</returns>
        private static bool IsPrimitive(object obj)
        {
            var t = obj.GetType();
            // Enums count as leaves and append their name; strings count too, so they are not
            // walked as character sequences.
            return (t.IsPrimitive || t == typeof(decimal) || t == typeof(string) || obj is Enum);
        }
        #endregion methods
    }
}
