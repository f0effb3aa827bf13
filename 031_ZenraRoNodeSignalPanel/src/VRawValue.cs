/*
 * Stores one signal value in raw form. Depending on the inherited value type and signedness, it
 * keeps a double, a signed 64-bit integer or an unsigned 64-bit integer. It converts that value to
 * and from text and into physical and symbolic form. Every Set first passes through Validate,
 * which parses strings with the same GetValue helper and rejects values outside the inherited raw
 * range. Get, ToString and the conversions read whichever field the same type switch selects. The
 * hex flag affects both parsing and printing of integers, so set it before exchanging strings.
 */
using System;
using System.Globalization;
using Vector.COMdbLib;

namespace ZenraRo.NodeSignalPanel
{

  /// <summary>
  /// Holds a device independent signal value. These can be set, read and converted.
  /// </summary>
  class VRawValue : ISignalValueRepresentation
  {
    /// <summary>
    /// When true, integer values are printed and parsed as hexadecimal; double values ignore it.
    /// </summary>
    private bool mHex;
    /// <summary>
    /// Raw default read from the signal's special values, or 0 when there are none; Reset returns
    /// to it.
    /// </summary>
    private long mRawDefaultValue;
    private double mDoubleValue;
    private Int64 mInt64Value;
    private UInt64 mUInt64Value;

    public VRawValue(IMappedSignal dbSignal)
      : base(dbSignal)
    {
      mDoubleValue = 0;
      mInt64Value = 0;
      mUInt64Value = 0;
      mRawDefaultValue = 0;
      // The default is read by reference only when special values exist. Set then applies it
      // through Validate, so a default outside the raw range leaves every field at 0.
      if (mDatabaseSignal.Signal.XMLSignalSpecialValues != null)
      {
        mDatabaseSignal.Signal.XMLSignalSpecialValues.GetDefaultValue(ref mRawDefaultValue);
      }

      Set(mRawDefaultValue);
    }

    public void SetHex(bool hex)
    {
      mHex = hex;
    }

    public void Reset()
    {
      Set(mRawDefaultValue);
    }

    /// <summary>
    /// Sets the signal value. Converts strings back to a number.
    /// </summary>
    /// <param name="value"></param>
    public override void Set(object value)
    {
      // Out-of-range or unparsable input is dropped silently and the old value stays, so call
      // Validate first when the caller must know.
      if (!Validate(value))
        return;

      object convertedValue = value;
      if (value is string)
      {
        // Validate has already proved the string parses, so convertedValue is a number below.
        // Example with hex on: "0x1Fh" loses "0x" and "h" and becomes 31.
        GetValue((string)value, out convertedValue);
      }

      // A value type other than the three handled cases stores nothing.
      switch (mSignalValueType)
      {
        case RuntimeValueType.vFloat:
        case RuntimeValueType.vPhysRange:
          double dVal = Convert.ToDouble(convertedValue);
          if (mDoubleValue != dVal)
          {
            mDoubleValue = dVal;
          }
          break;

        case RuntimeValueType.vInteger:
          if (mSigned)
          {
            Int64 lVal = Convert.ToInt64(convertedValue);
            if (mInt64Value != lVal)
              mInt64Value = lVal;
          }
          else
          {
            UInt64 lVal = Convert.ToUInt64(convertedValue);
            if (mUInt64Value != lVal)
              mUInt64Value = lVal;
          }
          break;
      }
    }

    /// <summary>
    /// Gets the signal value as a number.
    /// </summary>
    /// <returns></returns>
    public override object Get()
    {
      switch (mSignalValueType)
      {
        case RuntimeValueType.vFloat:
        case RuntimeValueType.vPhysRange:
          return mDoubleValue;
        case RuntimeValueType.vInteger:
          if (mSigned)
            return mInt64Value;
          else return mUInt64Value;
      }
      // Reached for value types outside the switch; ToSymb then passes null to Convert.ToInt64,
      // which gives 0.
      return null;
    }

    /// <summary>
    /// Converts this value as a physical value into the gven output object.
    /// </summary>
    /// <param name="physVal"></param>
    public void ToPhys(VPhysicalValue physVal)
    {
      // Doubles use the double conversion; integers use the Int64 one, with unsigned values
      // converted to Int64 first.
      if (ValueType == RuntimeValueType.vFloat || ValueType == RuntimeValueType.vPhysRange)
      {
        double phys = 0;
        mDatabaseSignal.Signal.ValueConversion.Raw2PhysDouble(mDoubleValue, ref phys);
        physVal.Set(phys);
      }
      else if (ValueType == RuntimeValueType.vInteger)
      {
        if (Signed)
        {
          double phys = 0;
          mDatabaseSignal.Signal.ValueConversion.Raw2PhysInt64(mInt64Value, ref phys);
          physVal.Set(phys);
        }
        else
        {
          double phys = 0;
          mDatabaseSignal.Signal.ValueConversion.Raw2PhysInt64(Convert.ToInt64(mUInt64Value), ref phys);
          physVal.Set(phys);
        }
      }
    }

    /// <summary>
    /// Converts this value as a symbolic value into the given output object.
    /// </summary>
    /// <param name="symbVal"></param>
    public void ToSymb(VSymbolicValue symbVal)
    {
      symbVal.Set(Convert.ToInt64(Get()));
    }

    /// <summary>
    /// Validates if the given value is within the range of this signal.
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool Validate(object value)
    {
      object convertedValue = value;
      if (value is string)
      {
        if (!GetValue((string)value, out convertedValue))
          return false;
      }

      // The range check converts to an integer whatever the value type, so Convert.ToInt64 rounds
      // a double before comparing. A conversion that throws, such as a negative number for an
      // unsigned signal, returns false.
      if (mSigned)
      {
        Int64 lVal;
        try
        {
          lVal = Convert.ToInt64(convertedValue);
          return lVal >= mMinRawValue && lVal <= Convert.ToInt64(mMaxRawValue);
        }
        catch (Exception)
        {
          return false;
        }
      }
      else
      {
        UInt64 lVal;
        try
        {
          lVal = Convert.ToUInt64(convertedValue);
          return lVal >= Convert.ToUInt64(mMinRawValue) && lVal <= mMaxRawValue;
        }
        catch (Exception)
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Integer text follows the hex flag. Double text always uses en-US, so the decimal point is
    /// '.', the culture GetValue parses with.
    /// </summary>
    public override string ToString()
    {
      if (mSignalValueType == RuntimeValueType.vInteger)
      {
        if (mHex)
        {
          // Signed hex prints two's complement: -1 becomes 0xFFFFFFFFFFFFFFFF, which GetValue
          // parses back to -1.
          if(mSigned)
            return "0x" + Convert.ToString(mInt64Value, 16).ToUpper();
          else
            return "0x" + Convert.ToString(Convert.ToInt64(mUInt64Value), 16).ToUpper();
        }
        else
        {
          if (mSigned)
            return mInt64Value.ToString();
          else
            return mUInt64Value.ToString();
        }
      }
      else
        return mDoubleValue.ToString(new CultureInfo("en-US"));
    }

    private bool GetValue(string sValue, out object val)
    {
      // On failure val stays a boxed int 0 and false is returned.
      val = 0;
      if (mSignalValueType == RuntimeValueType.vInteger)
      {
        if (mHex)
        {
          // "0x"/"0X" and a trailing "h"/"H" are each stripped at most once; without hex mode they
          // stay and the parse fails.
          if (sValue.StartsWith("0x") || sValue.StartsWith("0X"))
          {
            sValue = sValue.Substring(2);//Remove leading '0x'
          }
          if (sValue.EndsWith("h") || sValue.EndsWith("H"))
          {
            sValue = sValue.Substring(0, sValue.Length - 1);// Remove trailing 'h'
          }
        }
        if (mSigned)
        {
          Int64 lVal = 0;
          if (mHex)
          {
            if (Int64.TryParse(sValue, NumberStyles.HexNumber, null, out lVal))
            {
              val = lVal;
              return true;
            }
          }
          else
          {
            if (Int64.TryParse(sValue, out lVal))
            {
              val = lVal;
              return true;
            }
          }
        }
        else
        {
          UInt64 lVal = 0;
          if (mHex)
          {
            if (UInt64.TryParse(sValue, NumberStyles.HexNumber, null, out lVal))
            {
              val = lVal;
              return true;
            }
          }
          else
          {
            if (UInt64.TryParse(sValue, out lVal))
            {
              val = lVal;
              return true;
            }
          }
        }
      }
      else
      {
        double dVal = 0;
        // Only a leading sign and a decimal point are allowed, so "-1.5" parses but "1e3", "1,000"
        // or text with spaces does not.
        if (double.TryParse(sValue.ToString(), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, new CultureInfo("en-US"), out dVal))
        {
          val = dVal;
          return true;
        }
      }
      return false;
    }
  }
}
