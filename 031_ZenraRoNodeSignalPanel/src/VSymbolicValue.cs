/*
 * Holds a signal's current symbolic value and the list of text encodings it may take. For a
 * multiplexor signal, the list comes from the multiplexor value ranges of every signal mapped in
 * its frame or PDU; otherwise it comes from the database's textual encodings. Set accepts either
 * an encoding from that list or a raw value that is looked up in it. ToRaw writes the chosen
 * encoding's upper bound back into a raw value. Each VTextualEncodingList starts with a "-"
 * placeholder that lookups skip and that stands in when no range matches.
 */
using System;
using System.Collections.Generic ;
using Vector.COMdbLib ;

namespace ZenraRo.NodeSignalPanel
{
    internal class VSymbolicValue : ISignalValueRepresentation
    {
        /// <summary>
        /// Null until Set picks a value; after a raw lookup without a match it holds the
        /// placeholder.
        /// </summary>
        private VTextualEncoding mValue;
        private VTextualEncodingList mSymbolicValues;        

        public VSymbolicValue ( IMappedSignal dbSignal )
            : base( dbSignal )
        {
            mValue = null;
            InitTextualEncodings();
        }

        public bool IsDummyEncoding( VTextualEncoding value )
        {
            return mSymbolicValues.IsDummyEncoding( value );
        }

        /// <summary>
        /// An encoding is taken only if the list contains it. A raw Int64 goes through
        /// GetSymbolicValue: raw 3 with an entry covering 3..3 selects that entry, while raw 9 with
        /// no covering entry selects the placeholder. Values of other types are ignored.
        /// </summary>
        public override void Set( object value )
        {
            VTextualEncoding val;
            if ( value is VTextualEncoding )  // new symbolic value
            {
                val = (VTextualEncoding)value;
                if ( ( mValue != val ) && mSymbolicValues.Contains( val ) )
                {
                    mValue = val;
                }
            }
            else if ( value is Int64 ) // new symbolic value (mux change has updated the symbolic value and given raw)
            {
                VTextualEncoding newVal;
                mSymbolicValues.GetSymbolicValue( (Int64)value , out newVal );
                if ( mValue != newVal )
                {
                    mValue = newVal ;
                }
            }
        }

        /// <summary>
        /// Writes the current value's upper bound, so a range 4..7 gives raw 7 and the placeholder
        /// gives 0. Nothing is written while no value is set.
        /// </summary>
        public void ToRaw ( VRawValue rawVal )
        {
             if ( mValue != null )
                rawVal.Set( mValue.UpperBound );
        }

        public override object Get()
        {
            return mValue;
        }
        
        public VTextualEncodingList GetSymbolicValues()
        {
            return mSymbolicValues;
        }

        private void InitTextualEncodings()
        {
            mSymbolicValues = new VTextualEncodingList();

            // A range without a subframe name is labelled with its lower bound as text. An entry
            // with the same text and both bounds is added only once, even when several mapped
            // signals carry it.
            if ( mDatabaseSignal != null && mDatabaseSignal.IsMultiplexor )
            {  
                foreach ( IMappedSignal mSig in mDatabaseSignal.FrameOrPDU.MappedSignals )
                {
                    foreach ( IMultiplexorValueRange mRange in mSig.MultiplexorValueRanges )
                    {
                        if ( String.IsNullOrEmpty( mRange.SubFrameName ) )
                        {
                            if ( !mSymbolicValues.Contains( mRange.LowerBound.ToString() , mRange.LowerBound , mRange.UpperBound ) )
                                mSymbolicValues.Add( new VTextualEncoding( mRange.LowerBound.ToString() , mRange.LowerBound , mRange.UpperBound ) );
                        }
                        else
                        {
                            if ( !mSymbolicValues.Contains( mRange.SubFrameName , mRange.LowerBound , mRange.UpperBound ) )
                                mSymbolicValues.Add( new VTextualEncoding( mRange.SubFrameName , mRange.LowerBound , mRange.UpperBound ) );
                        }
                    }
                }
            }
            // read values from DB file
            else if ( mDatabaseSignal != null && mDatabaseSignal.Signal.TextualEncodingAccess.TextualEncodings.Count > 0 )
            {
                // Database encodings are copied in their given order, with no duplicate check.
                foreach ( ITextualEncoding encoding in mDatabaseSignal.Signal.TextualEncodingAccess.TextualEncodings )
                {
                    mSymbolicValues.Add( new VTextualEncoding( encoding.Text, encoding.LowerBound, encoding.UpperBound ) );
                }
            }
        }

    }

    /// <summary>
    /// The first entry is always the placeholder created by the constructor, and every check
    /// against it compares by reference.
    /// </summary>
    internal class VTextualEncodingList : List<VTextualEncoding>
    {
        private VTextualEncoding mDummyEncoding;

        // we need a reference for smart el datahub panel to ignore this encoding
        public VTextualEncodingList()
            : base()
        {
            this.mDummyEncoding = new VTextualEncoding ( "-" , 0 , 0) ;
            this.Add( this.mDummyEncoding );
        }

        public bool Contains ( string text , long lowerBound , long upperBound )
        {
            // The placeholder is skipped, so it never counts as a match, even for "-" with bounds
            // 0 and 0.
            foreach ( VTextualEncoding encoding in this )
            {
                if ( encoding != mDummyEncoding && encoding.Text == text && encoding.LowerBound == lowerBound && encoding.UpperBound == upperBound )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first entry, in list order, whose inclusive bounds cover the raw value,
        /// together with true. If none covers it, the placeholder is set and false returned; the
        /// placeholder's own 0..0 range never matches raw 0.
        /// </summary>
        public bool GetSymbolicValue( long rawValue , out VTextualEncoding value )
        {
            value = null;
            foreach ( VTextualEncoding encoding in this )
            {
                if ( encoding != mDummyEncoding && rawValue >= encoding.LowerBound && rawValue <= encoding.UpperBound )
                {
                    value = encoding;
                    return true;
                }
            }
            value = mDummyEncoding;
            return false;
        }

        public bool IsDummyEncoding( VTextualEncoding value )
        {
            return value == mDummyEncoding;
        }
    }
}
