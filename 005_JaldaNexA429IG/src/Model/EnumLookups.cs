/*
 * Converts the SSM enum values and the parity setting into display strings. The SSM lookups are
 * dictionaries built once, on first use of the class, by EnumToDictionary.Convert. The BCD, BNR
 * and Disc forms prefix their text with the enum's integer value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using JaldaNex.A429.IG.Model.Database;
using JaldaNex.A429.IG.Properties;
using JaldaNex.A429.IG.Util;

namespace JaldaNex.A429.IG.Model
{
    static class EnumLookups
    {
        /// <summary>
        /// Indexing these dictionaries throws KeyNotFoundException for any value that Convert did
        /// not add; no fallback text is provided.
        /// </summary>
        static Dictionary<RawSSMType, string> RawSSMTypeLookup = EnumToDictionary.Convert<RawSSMType>(typeof(RawSSMType));
        static Dictionary<RawSSMBCD, string> RawSSMBCDLookup = EnumToDictionary.Convert<RawSSMBCD>(typeof(RawSSMBCD));
        static Dictionary<RawSSMBNR, string> RawSSMBNRLookup = EnumToDictionary.Convert<RawSSMBNR>(typeof(RawSSMBNR));
        static Dictionary<RawSSMDisc, string> RawSSMDiscLookup = EnumToDictionary.Convert<RawSSMDisc>(typeof(RawSSMDisc));
        static Dictionary<RawSSM2Bit, string> RawSSM2BitLookup = EnumToDictionary.Convert<RawSSM2Bit>(typeof(RawSSM2Bit));

        public static string ConvertRawSSMType(RawSSMType e)
        {
            return RawSSMTypeLookup[e];
        }

        /// <summary>
        /// Parity text comes from the Resources strings; any value outside the four cases yields an
        /// empty string.
        /// </summary>
        public static string ConvertParity(A429Parity e)
        {
            switch (e)
            {
                case A429Parity.Hardware: return Resources.ParityHardware;
                case A429Parity.Disabled: return Resources.ParityDisabled;
                case A429Parity.Odd: return Resources.ParityOdd;
                case A429Parity.Even: return Resources.ParityEven;
                default: return string.Empty;
            }
        }
        
        public static string ConvertRawSSMBCD(RawSSMBCD e)
        {
            // A member whose integer value is 3 displays as 3, a spaced dash, and then its lookup
            // text.
            return ((int)e).ToString() + " - " + RawSSMBCDLookup[e];
        }

        public static string ConvertRawSSMBNR(RawSSMBNR e)
        {
            return ((int)e).ToString() + " - " + RawSSMBNRLookup[e];
        }

        public static string ConvertRawSSMDisc(RawSSMDisc e)
        {
            return ((int)e).ToString() + " - " + RawSSMDiscLookup[e];
        }

        public static string ConvertRawSSM2Bit(RawSSM2Bit e)
        {
            return RawSSM2BitLookup[e];
        }
    }
}
