using System;
using System.Collections.Generic;
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Implements a cache for user colors to avoid performance problems.
    /// </summary>
    internal class ColorCache
    {
        #region Public methods

        /// <summary>
        /// Deserializes a (device independent) blue green red string value.
        /// </summary>
        /// <param name="value">The String to deserialize</param>
        /// <param name="color">The deserialized color</param>
        /// <returns>True if the value could be converted to a color</returns>
        internal bool GetDeserializedColor(string value, out Color color)
        { 
            // the color may be defined by a name (e.g. Red, Blue, Beige etc.)
            if (!mColorName2Color.TryGetValue(value, out color))
            {
                // A miss falls through to ColorConverter, which throws on unparsable text instead
                // of returning false.
                try
                {
                    // Invariant parsing, so a text such as "255, 0, 0" reads the same whatever the
                    // UI culture.
                    color = (Color)mColorConverter.ConvertFromInvariantString(value);
                    // Caches only successful conversions; a failing string is converted again on
                    // every call.
                    mColorName2Color.Add(value, color); // Do not remove. Double effort creating key-value pair in mColorName2Color dictionary!
                }
                catch
                {
                    // Failures are not cached, and color is left at its default value.
                    return false;	// For backward compatibility
                }
            }
            else
            {
                return true;
            }

            return true;
        }

        /// <summary>
        /// Serializes a (device independent) blue green red string value.
        /// </summary>
        /// <param name="color">The color to serialize</param>
        /// <param name="value">The serialized String</param>
        /// <returns>Always true</returns>
        internal bool GetSerializedColor(Color color, out string value)
        {
            value = string.Empty;
            // the color may be defined by a name (e.g. Red, Blue, Beige etc.)
            if(color.IsNamedColor)
            {
                // Named colors round-trip by name through ConvertFromInvariantString.
                value = color.Name;
            }
            else
            {
                // Alpha is dropped; for example, ARGB 128,10,20,30 becomes "10, 20, 30" and reads
                // back as opaque.
                value =  color.R.ToString() + ", " + color.G.ToString() + ", " + color.B.ToString();
            }
            return true;
        }


        #endregion

        # region Private methods

        /// <summary>
        /// Constructs a new instance of the ColorCache.
        /// </summary>
        private ColorCache()
        {
            
        }

        /// <summary>
        /// Static constructor.
        /// </summary>
        static ColorCache()
        {
        }
        #endregion

        #region Private fields
        /// <summary>
        /// Lazily created; Instance has no locking, so two threads calling it at once could each
        /// create a cache.
        /// </summary>
        private static ColorCache mColorCache;
        /// <summary>
        /// Keys are case-sensitive, so "red" and "Red" are cached separately.
        /// </summary>
        private Dictionary<string, Color> mColorName2Color = new Dictionary<string, Color>();
        private ColorConverter mColorConverter = new ColorConverter();
        #endregion
        
        #region Public fields

        /// <summary>
        /// An <see cref="ColorCache"/> is a singleton and can be accessed by the Instance() method
        /// </summary>
        public static ColorCache Instance()
        {
            if (mColorCache == null)
            { 
                mColorCache = new ColorCache();
            }

            return mColorCache; 
        }
        #endregion
        
    }
}
