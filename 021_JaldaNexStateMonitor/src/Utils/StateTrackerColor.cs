/*
 * Holds a color as one packed ARGB integer, serialized under the single key mARGB. It converts to
 * System.Drawing.Color or XNALegacyColor on demand.
 */
using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using System.Drawing;

namespace JaldaNex.StateMonitor.Utils
{
  [Serializable]
  [Versionable(1, 0, 0)]
  internal class StateTrackerColor : ISerializable
  {

    private int mARGB;

    public int ColorValue
    {
      get { return mARGB; }
      set { mARGB = value; }
    }


    /// <summary>
    /// Defaults to opaque black.
    /// </summary>
    public StateTrackerColor()
      : this(Color.Black)
    {
    }

    public StateTrackerColor(Color c)
    {
      // ToArgb puts alpha in the top byte, so the stored int is negative for any alpha of 128 or
      // more.
      mARGB = c.ToArgb();
    }

    public StateTrackerColor(XNALegacyColor c)
      : this(c.Color)
    {

    }

    public Color ToColor()
    {
      return Color.FromArgb(mARGB);
    }

    public XNALegacyColor ToXNALegacyColor()
    {
      XNALegacyColor c = new XNALegacyColor();
      c.Color = this.ToColor();
      return c;
    }

    #region ISerializable

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
      info.AddValue("mARGB", mARGB);
    }

    /// <summary>
    /// Reads the value GetObjectData wrote under the same key. GetInt32 throws if that key is
    /// absent.
    /// </summary>
    protected StateTrackerColor(SerializationInfo info, StreamingContext context)
    {
      mARGB = info.GetInt32("mARGB");
    }
    #endregion

  }
}
