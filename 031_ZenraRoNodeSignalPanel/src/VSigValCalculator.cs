/*
 * Converts signal values between physical and raw form through each signal's value conversion,
 * keeping raw values inside the range that the bit count and signedness allow. Both public methods
 * first compute that range with GetMinRawVal and GetMaxRawVal, then pick the double or 64-bit
 * integer conversion by the signal's value type. Any other value type yields zero. PhysicalToRaw
 * clamps after converting, and RawToPhysical clamps its raw input before converting.
 */
using System;
using Vector.COMdbLib;

namespace ZenraRo.NodeSignalPanel
{
    internal class VSigValCalculator
    {
        /// <summary>
        /// Converts to raw, then clamps to the bit range. For an 8-bit signed signal the range is
        /// -128..127, so a physical value that converts to raw 300 comes back as 127.
        /// </summary>
        public long PhysicalToRaw( ISignal signal, double phys )
        {
            long lMinRawVal = GetMinRawVal( signal.Bitcount , signal.IsSigned );
            ulong ulMaxRawVal = GetMaxRawVal( signal.Bitcount , signal.IsSigned );

            switch ( signal.ValueType )
            {
                case RuntimeValueType.rtDoubleValue :
                case RuntimeValueType.rtFloatValue :
                    double dRawVal = 0.0 ;
                    signal.ValueConversion.Phys2RawDouble( phys , ref dRawVal );                    
                    // Clamping happens in double; at or above the upper bound the raw maximum
                    // is returned directly, as the int branch does.
                    if ( dRawVal < Convert.ToDouble( lMinRawVal ) ) dRawVal = Convert.ToDouble( lMinRawVal );
                    if ( dRawVal >= Convert.ToDouble( ulMaxRawVal ) ) return (long)ulMaxRawVal;
                        
                    // Convert.ToInt64 rounds to the nearest integer, with halves going to the even
                    // neighbour, so raw 2.5 becomes 2 and 3.5 becomes 4.
                    return Convert.ToInt64( dRawVal );
                        
                    
                case RuntimeValueType.rtIntValue:
                    long lRawVal = 0;
                    signal.ValueConversion.Phys2RawInt64( phys, ref lRawVal );
                    // An unsigned raw value above long.MaxValue is held in the long as a negative
                    // number, so the unsigned branch compares as ulong to keep it large.
                    if ( signal.IsSigned )
                    {
                        if ( lRawVal < lMinRawVal ) lRawVal = lMinRawVal;
                        if ( lRawVal > Convert.ToInt64( ulMaxRawVal ) ) lRawVal = Convert.ToInt64( ulMaxRawVal );
                    }
                    else
                    {
                        if ( (ulong)lRawVal < (ulong)lMinRawVal ) lRawVal = lMinRawVal;
                        if ( (ulong)lRawVal > ulMaxRawVal ) lRawVal = (long)ulMaxRawVal ;
                    }              
                    return lRawVal ;

                default:
                    return 0;                    
            }

            
        }

        /// <summary>
        /// The raw input is clamped first, so an out-of-range value is converted as the nearest
        /// bound; for an unsigned 4-bit signal, raw 20 is converted as 15.
        /// </summary>
        public double RawToPhysical( ISignal signal , long raw )
        {
            long lMinRawVal = GetMinRawVal( signal.Bitcount , signal.IsSigned );
            ulong ulMaxRawVal = GetMaxRawVal( signal.Bitcount , signal.IsSigned );

            if ( signal.IsSigned )
            {
                if ( raw < lMinRawVal) raw = lMinRawVal;
                if ( raw > Convert.ToInt64( ulMaxRawVal ) ) raw = Convert.ToInt64( ulMaxRawVal );
            }
            else
            {
                if ( (ulong)raw < (ulong)lMinRawVal ) raw = lMinRawVal;
                if ( (ulong)raw > ulMaxRawVal ) raw = (long)ulMaxRawVal;           
            }                    

            switch ( signal.ValueType )
            {
                case RuntimeValueType.rtDoubleValue:
                case RuntimeValueType.rtFloatValue:
                    double rawD = 0.0;
                    signal.ValueConversion.Raw2PhysDouble( Convert.ToDouble( raw ), ref rawD );
                    return rawD;

                case RuntimeValueType.rtIntValue:
                    double raw1 = 0.0;
                    signal.ValueConversion.Raw2PhysInt64( Convert.ToInt64 ( raw ) , ref raw1 );                    
                    return raw1;

                default:
                    return 0.0;
            }

        }
        
        /// <summary>
        /// Returns zero for unsigned signals, and otherwise minus half of 2^bitcount; 12 bits gives
        /// -2048. At 64 bits or more it returns long.MinValue directly.
        /// </summary>
        private long GetMinRawVal( uint bitcount , bool signed )
        {
            if ( signed ){
                if ( bitcount >= 64u )
                    return long.MinValue ;
                long lMinRawVal = Convert.ToInt64( Math.Pow( 2d , (double)bitcount ) ) ;
                lMinRawVal /= 2 ;
                lMinRawVal *= -1 ;
                return lMinRawVal;
            }
            else {
                return 0 ;
            }

            
        }

        /// <summary>
        /// Returns 2^bitcount - 1 for unsigned signals and half of that, by integer division, for
        /// signed ones; 8 bits gives 255 and 127.
        /// </summary>
        private ulong GetMaxRawVal( uint bitcount , bool signed )
        {
            if ( signed )
            {
                ulong ulMaxRaw = ( bitcount >= 64u )  ? ulong.MaxValue : Convert.ToUInt64(Math.Pow( 2d , (double)bitcount )) - 1ul;
                ulMaxRaw /= 2 ;
                return ulMaxRaw;
            }
            else
            {
               
                    if ( bitcount >= 64u )
                        return ulong.MaxValue;

                    return Convert.ToUInt64( Math.Pow( 2d , (double)bitcount )) - 1ul;
                
            }
        }
    }
}
