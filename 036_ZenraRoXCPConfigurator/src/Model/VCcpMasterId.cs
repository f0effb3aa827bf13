/*
 * Stores a six-byte CCP master id, parsed from a hex string given directly or read from the CAN
 * ini, and prints it back as a 0x-prefixed hex string. Parsing only accepts a result of exactly
 * six bytes and otherwise keeps the previous id, falling back to all zeros if the stored list does
 * not hold six.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using ZenraRo.XCPConfigurator.Application;

namespace ZenraRo.XCPConfigurator.Model
{
  /// <summary>
  /// Class for handling the CCP master id.
  /// </summary>
  class VCcpMasterId
  {
    private List<Byte> mCcpMasterID;

    public VCcpMasterId()
    {
      mCcpMasterID = new List<byte> { 0, 0, 0, 0, 0, 0 };
    }

    public void Set(String hexString)
    {
      CreateFromHexString(hexString);
    }

    public Boolean IsDefault()
    {
      List<Byte> defaultId = new List<byte> { 0, 0, 0, 0, 0, 0 };
      return defaultId.SequenceEqual(mCcpMasterID);
    }

    public void Reset()
    {
      mCcpMasterID = new List<byte> { 0, 0, 0, 0, 0, 0 };
    }

    /// <summary>
    /// Returns the internal list itself, not a copy, so changes made through it alter the stored
    /// id.
    /// </summary>
    public IList<Byte> Value
    {
      get
      {
        return mCcpMasterID;
      }
    }

    /// <summary>
    /// Pads each byte to two upper-case hex digits, e.g. bytes 00 00 00 00 1A 2B give
    /// "0x000000001A2B".
    /// </summary>
    public override String ToString()
    {
      String s = String.Empty;
      String h;
      foreach(Byte b in mCcpMasterID)
      {
        h = Convert.ToString(b, 16).ToUpperInvariant();
        if (h.Length == 1)
        {
          h = "0" + h;
        }
        s += h;
      }
      return "0x" + s;
    }

    public void LoadFromIni()
    {
      // A missing key yields "0", which pads to twelve zero digits and so to an id of six zero
      // bytes.
      String text = VCallbackProvider.Instance.GetCANIniStringValue("XCP", "CCPMasterID", "0");
      CreateFromHexString(text);
    }

    private void CreateFromHexString(String buffer)
    {
      if (buffer.Length > 0)
      {
        String hexString = String.Empty;
        // can we have a '0x' or '0X' at the start?
        if (buffer.Length > 2 && buffer[0] == '0')
        {
          if (buffer[1] == 'x' || buffer[1] == 'X')
          {
            hexString = buffer.Remove(0, 2);
          }
          else
          {
            hexString = buffer;
          }
        }
        else
        {
          hexString = buffer;
        }
        // Input is cut or left-padded to twelve hex digits, e.g. "0x1A2B" becomes "000000001A2B"
        // and then bytes 00 00 00 00 1A 2B; digits past the twelfth are dropped.
        if (hexString.Length > 12)
        {
          hexString = hexString.Substring(0, 12);
        }
        else if(hexString.Length < 12)
        {
          StringBuilder sBuilder = new StringBuilder(hexString);
          sBuilder.Insert(0, "0", 12 - hexString.Length);
          hexString = sBuilder.ToString();
        }

        List<byte> newId = new List<byte>();
        for (int i = 0; i < 12; i = i+2)
        {
          Byte value = 0;
          if (Byte.TryParse(hexString.Substring(i, 2), System.Globalization.NumberStyles.HexNumber, null, out value))
          {
            newId.Add(value);
          }
        }
        // If any pair failed to parse, fewer than six bytes result and the previous id is kept
        // unchanged.
        if (newId.Count == 6)
        {
          mCcpMasterID = newId;
        }
      }
      if (mCcpMasterID.Count != 6)
      {
        mCcpMasterID = new List<byte> { 0, 0, 0, 0, 0, 0 };
      }
    }
  }
}
