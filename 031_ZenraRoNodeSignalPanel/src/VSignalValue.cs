/*
 * Keeps the raw, physical and symbolic forms of one signal value consistent by treating raw as the
 * single source. Each setter writes into raw, converting from the physical or symbolic form first,
 * and Invalidate then recomputes the other two from raw. So a physical or symbolic value set here
 * reads back as whatever the raw value maps to, and a raw value that Validate rejects leaves all
 * three as they were.
 */
using Vector.COMdbLib;

namespace ZenraRo.NodeSignalPanel
{
  /// <summary>
  /// Holds all representations (raw, physical, symbolic) of a signal value. Taking care of invalidation when the value changes.
  /// </summary>
  class VSignalValue
  {
    private VRawValue mRawValue;
    private VPhysicalValue mPhysValue;
    private VSymbolicValue mSymbolicValue;
    private bool mHex;
    IMappedSignal mDatabaseSignal;

    public VSignalValue(IMappedSignal dbSignal)
    {
      mDatabaseSignal = dbSignal;
      mRawValue = new VRawValue(dbSignal);
      mPhysValue = new VPhysicalValue(dbSignal);
      mSymbolicValue = new VSymbolicValue(dbSignal);
      // Invalidate needs all three objects, so it runs only after they exist.
      Invalidate();
    }

    private void Invalidate()
    {
      mRawValue.ToPhys(mPhysValue);
      mRawValue.ToSymb(mSymbolicValue);
    }

    public void SetHex(bool hex)
    {
      mHex = hex;
      mRawValue.SetHex(hex);
    }

    public void Reset()
    {
      mRawValue.Reset();
      Invalidate();
    }

    public void SetRawValue(object value)
    {
      mRawValue.Set(value);
      Invalidate();
    }

    public void SetPhysValue(object value)
    {
      mPhysValue.Set(value);
      mPhysValue.ToRaw(mRawValue);
      Invalidate();
    }

    public void SetSymbolicValue(VTextualEncoding value)
    {
      // A dummy encoding changes nothing; Invalidate just rewrites the physical and symbolic forms
      // from the unchanged raw value.
      if (mSymbolicValue.IsDummyEncoding(value)) // do nothing
      {
        Invalidate();
        return;
      }

      mSymbolicValue.Set(value);
      mSymbolicValue.ToRaw(mRawValue);
      Invalidate();
    }

    public VTextualEncoding GetSymbolicValue()
    {
      return (VTextualEncoding)mSymbolicValue.Get();
    }

    public VTextualEncodingList GetSymbolicValues()
    {
      return mSymbolicValue.GetSymbolicValues();
    }

    public object GetRawValue()
    {
      return mRawValue.Get();
    }
    public string GetRawValueString()
    {
      return mRawValue.ToString();
    }

    public double GetPhysValue()
    {
      return mPhysValue.GetDouble();
    }

    public string GetPhysValueString()
    {
      return mPhysValue.ToString();
    }

    public bool ValidatePhysValue(string value)
    {
      return mPhysValue.Validate(value);
    }

    public bool ValidateRawValue(string value)
    {
      return mRawValue.Validate(value);
    }
  }
}
