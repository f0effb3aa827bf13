/*
 * Describes one system variable: its short name, type, read-only flag and optional array length,
 * plus a full variable name built from the parent's name.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo
{
  public class VTValueInfo
  {
    #region --> Constructor

    public VTValueInfo(string parentName, string name, SVValueType type, bool isReadonly)
    {
      mName = name;
      // For parent M1 and name Voltage, this gives VTS::M1::Voltage.
      mSysvarName = "VTS::" + parentName + "::" + name;
      mType = type;
      mIsReadonly = isReadonly;
    }

    public VTValueInfo(string parentName, string name, SVValueType type, bool isReadonly, int arrayLength)
        : this(parentName, name, type, isReadonly)
    {
      // Only this constructor sets an array length. The four-argument constructor leaves it at 0.
      mArrayLength = arrayLength;
    }

    #endregion

    #region --> Properties

    public int ArrayLength
    {
      get { return mArrayLength; }
    }

    public bool IsReadonly
    {
      get { return mIsReadonly; }
    }

    public string Name
    {
      get { return mName; }
    }

    public string SysvarName
    {
      get { return mSysvarName; }
    }

    public SVValueType Type
    {
      get { return mType; }
    }

    #endregion

    #region --> Fields

    private readonly int mArrayLength;

    private readonly bool mIsReadonly;

    private readonly string mName;

    private readonly string mSysvarName;

    private readonly SVValueType mType;

    #endregion
  }
}
