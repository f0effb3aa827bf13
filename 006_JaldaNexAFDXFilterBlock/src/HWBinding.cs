/*
 * Presents one hardware filter element as display text and converts it between a MAC form and an
 * IP form. Assigning the element derives Mask, SrcAddress, UseMAC and Partition from its Field,
 * Code and Mask. Setting UseMAC later rewrites the element's Field, Code and Mask in place when
 * the form changes. The SrcAddress getter reads the element again each time, so it shows a
 * wildcard last part whenever the element's mask or field calls for it.
 */
using System.Net;
using System.Text;

namespace JaldaNex.AFDX.FilterBlock
{
  public class HWBinding : Binding
  {
    private IAFDXHWFilterBlockElement mHWFilterBlockElement;
    private bool mUseMAC;
    private string mSrcAddress = "0";

    public HWBinding(IAFDXHWFilterBlockElement filterBlockElement)
    {
      this.Enabled = true;
      this.Name = TextResources.TEXT_MINUS;
      this.EndSystem = TextResources.TEXT_MINUS;
      // Assigned last because its setter reads the element and overwrites Mask, Partition and the
      // address; the element must not be null, since its members are read at once.
      this.HWFilterBlockElement = filterBlockElement;
    }

    public string EndSystem { get; set; }

    public string Partition { get; set; }

    public string Name { get; set; }

    public string Mask { get; set; }

    public IAFDXHWFilterBlockElement HWFilterBlockElement
    {
      get => this.mHWFilterBlockElement;
      set
      {
        this.mHWFilterBlockElement = value;
        this.Mask = this.ConvertLongToMAC(this.mHWFilterBlockElement.Mask);
        // Field 1 is shown as a MAC address, Field 0 as its low 16 bits in decimal, and any other
        // value as a dotted IPv4 address with a partition.
        if (this.mHWFilterBlockElement.Field == 1)
        {
          this.SrcAddress = this.ConvertLongToMAC(this.mHWFilterBlockElement.Code);
          // This runs the UseMAC setter; for these fields it only sets Partition to not available,
          // so SrcAddress must already be set.
          this.UseMAC = true;
          this.Partition = TextResources.TEXT_NOT_AVAILABLE;
        }
        else if (this.mHWFilterBlockElement.Field == 0)
        {
          this.SrcAddress = (this.mHWFilterBlockElement.Code & 0xFFFFL).ToString();
          this.UseMAC = true;
          this.Partition = TextResources.TEXT_NOT_AVAILABLE;
        }
        else
        {
          this.SrcAddress = this.ConvertLongToIP(this.mHWFilterBlockElement.Code);
          this.UseMAC = false;
          // The UseMAC setter above has set Partition from the low byte of the code;
          // ConvertPartition may replace it with "*" or with the last octet.
          this.ConvertPartition(this.HWFilterBlockElement.Code);
        }
      }
    }

    public string SrcAddress
    {
      get
      {
        // For example, a stored "2.0.0.12.34.0" with Field 1 is shown as "2.0.0.12.34.*".
        if (this.HWFilterBlockElement.Mask == 0xFFFF00L || this.HWFilterBlockElement.Field == 1)
          return this.mSrcAddress.Substring(0, this.mSrcAddress.LastIndexOf(".")) + ".*";
        return this.mSrcAddress;
      }
      set => this.mSrcAddress = value;
    }

    public bool UseMAC
    {
      get => this.mUseMAC;
      set
      {
        this.mUseMAC = value;
        if (this.mHWFilterBlockElement == null)
          return;
        if (!value)
        {
          if (this.mHWFilterBlockElement.Field == 0 || this.mHWFilterBlockElement.Field == 1)
          {
            // Switching to IP keeps the middle two bytes and forces a 10.x.x.0 form. For example,
            // code 0x020000123400 becomes 0x0A123400, which is shown as "10.18.52.*", and Field is
            // set to 3.
            this.mHWFilterBlockElement.Mask = 0xFFFF00L;
            this.HWFilterBlockElement.Code = (this.HWFilterBlockElement.Code & 0xFFFF00L) + 0x0A000000L;
            this.SrcAddress = this.ConvertLongToIP(this.mHWFilterBlockElement.Code);
            this.mHWFilterBlockElement.Field = 3;
            this.Partition = "*";
          }
          else
            this.Partition = (this.mHWFilterBlockElement.Code & 0xFFL).ToString();
        }
        else
        {
          if (this.mHWFilterBlockElement.Field == 3)
          {
            this.HWFilterBlockElement.Mask = 0xFFFF00L;
            // This is the reverse of the IP switch. For example, 0x0A123405 keeps 0x123400 and
            // gains the 0x02 top byte, which gives 0x020000123400, the text "2.0.0.12.34.0" and
            // Field 1.
            this.mHWFilterBlockElement.Code = 0x20000000000L + (this.mHWFilterBlockElement.Code & 0xFFFF00L);
            this.SrcAddress = this.ConvertLongToMAC(this.mHWFilterBlockElement.Code);
            this.mHWFilterBlockElement.Field = 1;
          }
          this.Partition = TextResources.TEXT_NOT_AVAILABLE;
        }
      }
    }

    private void ConvertPartition(long srcIP)
    {
      if (this.mHWFilterBlockElement.Mask == 0xFFFF00L)
        this.Partition = "*";
      // The decimal text of the code is parsed as a single-number IPv4 address; a nonzero last
      // byte replaces any "*" set above.
      byte[] addressBytes = IPAddress.Parse(srcIP.ToString()).GetAddressBytes();
      if (addressBytes.Length == 4 && addressBytes[3] != (byte) 0)
        this.Partition = addressBytes[3].ToString();
    }

    private string ConvertLongToIP(long ip)
    {
      StringBuilder builder = new StringBuilder();
      builder.Append(ip >> 24 & 0xFFL);
      builder.Append(".");
      builder.Append(ip >> 16 & 0xFFL);
      builder.Append(".");
      builder.Append(ip >> 8 & 0xFFL);
      builder.Append(".");
      builder.Append(ip & 0xFFL);
      return builder.ToString();
    }

    private string ConvertLongToMAC(long mac)
    {
      StringBuilder builder = new StringBuilder();
      // Takes six bytes from the top of a 48-bit value, each as lowercase hex without padding; for
      // example, 0x020000123400 gives "2.0.0.12.34.0".
      builder.Append((mac >> 40 & 0xFFL).ToString("x"));
      builder.Append(".");
      builder.Append((mac >> 32 & 0xFFL).ToString("x"));
      builder.Append(".");
      builder.Append((mac >> 24 & 0xFFL).ToString("x"));
      builder.Append(".");
      builder.Append((mac >> 16 & 0xFFL).ToString("x"));
      builder.Append(".");
      builder.Append((mac >> 8 & 0xFFL).ToString("x"));
      builder.Append(".");
      builder.Append((mac & 0xFFL).ToString("x"));
      return builder.ToString();
    }
  }
}
