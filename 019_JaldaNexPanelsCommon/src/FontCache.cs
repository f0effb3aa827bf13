/*
 * Converts fonts to and from invariant-culture strings with one shared FontConverter, and
 * remembers each font it has parsed under its source string. Deserializing hands out a clone of
 * the cached Font, so a caller disposing its copy leaves the cached instance intact. Both
 * conversions report failure by returning false instead of throwing.
 */
using System.Collections.Generic;
using System;
using System.Drawing;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// FontCache, cache the font information about all Panels and supports serialization
    /// and deserialization of font strings.
    /// </summary>
    internal class FontCache
    {
        static FontCache mFontCache = null;

        private Dictionary<string, Font> mFontname2Font = new Dictionary<string, Font>();

        // See FXCop warnings: Microsoft.Performance : 'Panel.FontCache.GetDeserializedFont(string, out Font)' 
        // initializes instances of 'FontConverter' which implement 'IDisposable'.         
        private FontConverter mFontConverter = new FontConverter();

        private FontCache()
        {
        }


        /// <summary>
        /// Creates the single instance on the first call and returns that same object on later
        /// calls.
        /// </summary>
        public static FontCache Instance()
        {
            if (mFontCache == null)
            {
                mFontCache = new FontCache();
            }

            return mFontCache;
        }

        internal bool GetDeserializedFont(string value, out Font font)
        {
            font = null;

            if (value == null)
            {
                return false;
            }

            Font cachedFont = null;

            // The first lookup of a string parses it and stores the result, and later lookups hit
            // the dictionary. A string that fails to convert is not stored, so it is parsed again
            // on every call.
            if (!mFontname2Font.TryGetValue(value, out cachedFont))
            {
                try
                {
                    cachedFont = (Font)mFontConverter.ConvertFromInvariantString(value);
                    mFontname2Font.Add(value, cachedFont);
                }
                catch
                {
                    return false;
                }
            }

            // If the converter yielded null, the method still returns true with font set to null.
            if(cachedFont != null)
            {
                font = cachedFont.Clone() as Font;
            }

            return true;
        }

        internal bool GetSerializedFont(Font font, out string value)
        {
            value = string.Empty;

            try
            {
                // If conversion throws, value stays empty and false is returned.
                value = (string)mFontConverter.ConvertTo(null, System.Globalization.CultureInfo.InvariantCulture, font, typeof(string));
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
