using System;
using System.Linq;

namespace ZenraRo.FunctionBus.Editing
{
    /// <summary>
    /// Several helper methods for editing the FBL model.
    /// </summary>
	public class EditingHelpers
	{
        /// <summary>
        /// Calculates the physical data type from the implementation and raw types and the
        /// encodings from implementation to phys (no encodings from raw to phys).
        /// </summary>
		public static IDataType CalculatePhysDataType( IFunctionBusLibrary library, IDataType implDataType, IDataType rawDataType, ILinearEncodings implToPhysEncodings)
        {
			return CalculatePhysDataType(library, implDataType, rawDataType, implToPhysEncodings, null);
        }

        /// <summary>
        /// Calculates the physical data type after specified information.
        /// </summary>
        /// <param name="library">The library model.</param>
        /// <param name="implDataType">The data type of the implementation.</param>
        /// <param name="rawDataType">The data type of the raw information.</param>
        /// <param name="implToPhysEncodings">The linear encodings from implementation to phys.</param>
        /// <param name="rawToPhysEncodings">The linear encodings from raw to phys.</param>
        /// <returns>The calculated physical data type.</returns>
		public static IDataType CalculatePhysDataType( IFunctionBusLibrary library, IDataType implDataType, IDataType rawDataType, ILinearEncodings implToPhysEncodings, ILinearEncodings rawToPhysEncodings)
        {
			// Flow is implementation -> raw -> phys; a missing step is filled from the next one
			// before the type is worked out.
			bool isInt = false;
			bool isUnsigned = false;
			bool isImplUnsigned = false;
            bool isRawUnsigned = false;

			// handle recursive encodings, basic flow is
			// implementation -> raw -> phys
			// possible encoding in canoe were: 
			//  implementation (null) -> raw (null) -> phys
			//  implementation (null) -> raw -> phys
            //  implementation -> raw (null) -> phys  (impl -> phys removed)
			// implementation -> raw -> phys
			if (rawDataType != null && implDataType == null)
			{
				// Without an implementation type the raw type stands in, so the later accesses to
				// implDataType assume at least one of the two types is given.
				implDataType = rawDataType;
			}
			if (rawDataType != null && rawToPhysEncodings != null && implToPhysEncodings == null)
			{
				implToPhysEncodings = rawToPhysEncodings;
			}

			IDataType physDataType = implDataType;
			// Non-integer types are treated as 64 bits wide for the range math.
			uint implDataTypeSize = 64;
			if (implDataType.TypeTag == DataTypeType.Integer)
			{
				isInt = true;
				isImplUnsigned = !((IIntegerDataType)implDataType).IsSigned;
				implDataTypeSize = ((IIntegerDataType)implDataType).BitCount;
			}

			uint rawDataTypeSize = 64;
			if (rawDataType != null)
			{
				if (rawDataType.TypeTag == DataTypeType.Integer)
				{
					isRawUnsigned = !((IIntegerDataType)rawDataType).IsSigned;
					rawDataTypeSize = ((IIntegerDataType)rawDataType).BitCount;
				}
				else
				{
					// A non-integer raw type makes the result non-integer even when the
					// implementation type is an integer.
					isInt = false;
				}

				if (isImplUnsigned && isRawUnsigned)
				{
					// With a raw type, the result is unsigned only if both the implementation and
					// raw types are unsigned.
					isUnsigned = true;
				}
			}
			else
			{
				isUnsigned = isImplUnsigned;
				rawDataTypeSize = implDataTypeSize;
			}

			bool hasEncoding = false;

			// Start inverted so the first encoding sets both bounds.
			double minPhysVal = double.MaxValue; 
			double maxPhysVal = double.MinValue;
			
			if (isInt && implToPhysEncodings != null)
			{
				// implementation to physical encoding
				CheckEncodings(implToPhysEncodings, implDataType, implDataTypeSize, ref isInt, ref isUnsigned, ref minPhysVal, ref maxPhysVal);
				hasEncoding = implToPhysEncodings.Encodings.Size > 0;
			}

			if (isInt && rawToPhysEncodings != null)
			{
				// raw to physical encoding
				CheckEncodings(rawToPhysEncodings, (rawDataType != null) ? rawDataType : implDataType, rawDataTypeSize, ref isInt, ref isUnsigned, ref minPhysVal, ref maxPhysVal);
				hasEncoding |= (rawToPhysEncodings.Encodings.Size > 0);
			}
			
			if (!isInt)
			{
				if (hasEncoding)
				{
					// A non-integer result with any encoding always becomes a 64-bit float.
					physDataType = library.PredefinedDataTypeFactory.GetFloatDataType(64);
				}
				else if (rawDataType != null)
				{
					if (implDataType.TypeTag == DataTypeType.Integer)
					{
						physDataType = rawDataType;
					}
					else if (rawDataType.TypeTag == DataTypeType.Float)
					{
						if (((IFloatDataType)rawDataType).BitCount == 64)
						{
							physDataType = rawDataType;
						}
					}
				}
			}
			else
			{
				// The signed or unsigned 64-bit result is chosen from the encoded phys range and
				// falls back to a 64-bit float when the range does not fit.
				if (!isUnsigned && hasEncoding != false)
				{
					// calculate min max of signed type
					if (maxPhysVal > Int64.MaxValue || minPhysVal < Int64.MinValue)
					{
						physDataType = library.PredefinedDataTypeFactory.GetFloatDataType(64);
					}
					else
					{
						physDataType = library.PredefinedDataTypeFactory.GetIntDataType(true, 64);
					}
				}
				else if (hasEncoding)
				{
					if (maxPhysVal > UInt64.MaxValue)
					{
						physDataType = library.PredefinedDataTypeFactory.GetFloatDataType(64);
					}
					else
					{
						physDataType = library.PredefinedDataTypeFactory.GetIntDataType(false, 64);
					}
				}
				else if (rawDataType != null && rawDataTypeSize > implDataTypeSize)
				{
					// Without encodings, the wider raw integer type is used instead of the
					// implementation type.
					physDataType = rawDataType;
				}
			}

            return physDataType;
        }

		private static void CheckEncodings(ILinearEncodings linencs, IDataType sourceDataType, uint bitcount
			, ref bool isInt, ref bool isUnsigned, ref double minPhysVal, ref double maxPhysVal)
		{
			// The source integer type decides the default range, while isUnsigned tracks the
			// result.
			bool dataTypeIsUnsigned = sourceDataType.TypeTag == DataTypeType.Integer && !((IIntegerDataType)sourceDataType).IsSigned;
			
			foreach (ILinearEncoding encoding in linencs.Encodings)
			{
				// calculate phys value
				if (!IsInteger(encoding.Factor) || !IsInteger(encoding.Offset))
				{
					// no integer factor or offset -> can't be an integer
					isInt = false;
					// One non-integral factor or offset makes the result non-integer; later
					// encodings are not checked.
					break;
				}

				if (encoding.Factor < 0 || encoding.Offset < 0)
				{
					// factor or offset less than zero -> can't be unsigned 
					isUnsigned = false;
				}

				// Default range from the bit count. Example: 8 bits gives 0..255 unsigned or
				// -128..127 signed.
				double maxVal = dataTypeIsUnsigned ? (Math.Pow(2,bitcount) - 1) : (Math.Pow(2, bitcount-1) - 1);
				double actMaxVal = maxVal;
				GetDoubleFromVariant(encoding.UpperBound, ref actMaxVal);
				double minVal = dataTypeIsUnsigned ? 0 : -Math.Pow(2, bitcount-1);
				double actMinVal = minVal;
				GetDoubleFromVariant(encoding.LowerBound, ref actMinVal);

				if (dataTypeIsUnsigned && actMinVal < 0)
				{
					// for unsigned int the lower bound must not be below 0
					actMinVal = 0;
				}

				// Bounds of 0 and 0 are treated as unset, so the full type range is used.
				if (actMaxVal != 0 || actMinVal != 0)
				{
					// only use act if not 0
					maxVal = actMaxVal;
					minVal = actMinVal;
				}

				// A negative factor swaps the ends. Example: factor -2, offset 10 on 0..255 gives
				// phys -500..10.
				if (encoding.Factor < 0)
				{
					// calculate min/max phys value
					double minPhys = (maxVal * encoding.Factor) + encoding.Offset;
					if (minPhysVal > minPhys)
					{
						minPhysVal = minPhys;
					}
					double maxPhys = (minVal * encoding.Factor) + encoding.Offset;
					if (maxPhysVal < maxPhys)
					{
						maxPhysVal = maxPhys;
					}
				}
				else
				{
					// calculate min/max phys value
					double minPhys = (minVal * encoding.Factor) + encoding.Offset;
					if (minPhysVal > minPhys)
					{
						minPhysVal = minPhys;
					}
					double maxPhys = (maxVal * encoding.Factor) + encoding.Offset;
					if (maxPhysVal < maxPhys)
					{
						maxPhysVal = maxPhys;
					}
				}
			}
		}

		private static bool IsInteger(double val)
		{
			double diff = val - Math.Truncate(val);
			double absDiff = Math.Abs(diff);
			// Values within 1e-8 of their truncated value count as integral; this tolerates
			// rounding error in stored doubles.
			return absDiff < 0.00000001;
		}

		private static void GetDoubleFromVariant(Variant variant, ref double value)
		{
			// Any other variant type leaves the caller's default in place.
			switch (variant.ValueType)
			{
				case VariantType.Double:
					value = variant.DoubleValue;
					break;
				case VariantType.Int32:
					value = variant.Int32Value;
					break;
				case VariantType.UInt32:
					value = variant.UInt32Value;
					break;
				case VariantType.Int64:
					value = variant.Int64Value;
					break;
				case VariantType.UInt64:
					value = variant.UInt64Value;
					break;
			}
		}
	}
}
