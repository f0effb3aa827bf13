/*
 * Holds one hardware filter entry as a code, a mask and the Ethernet header field they apply to.
 * Field and EnumField read and write the same stored field, one as an integer and one as the enum.
 */
using System;
using JaldaNex;
using JaldaNex.IP;
using JaldaNex.Serialization;

namespace JaldaNex.AFDX.FilterBlock;

public class AFDXHWFilterBlockElement : IAFDXHWFilterBlockElement
{
    #region Public Properties

    public long Code { get; set; }

    public long Mask { get; set; }

    public Int32 Field
    {
        set
        {
            // The cast does not check the range, so an integer outside the enum values is stored
            // as is.
            mField = (ETHERNET_FILTER_FIELD)value;
        }
        get
        {
            return (int)mField;
        }
    }

    public ETHERNET_FILTER_FIELD EnumField
    {
        set
        {
            mField = value;
        }
        get
        {
            return mField;
        }
    }
    #endregion

    #region Private Fields

    private ETHERNET_FILTER_FIELD mField;

    public enum ETHERNET_FILTER_FIELD
    {
        kEthFilterFieldDstMAC = 0,
        kEthFilterFieldSrcMAC,
        kEthFilterFieldEtherType,
        kEthFilterFieldSrcIp,
        kEthFilterFieldDstIp,
        kEthFilterFieldSrcPort,
        kEthFilterFieldDstPort,
        kEthFilterFieldVLANTCI,
        /// <summary>
        /// Has the value 8, one past the last real field.
        /// </summary>
        kEthFilterFieldMax
    };
    #endregion
}
