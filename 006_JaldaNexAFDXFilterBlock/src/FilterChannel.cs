using System;

using JaldaNex.BasicTypes;
using CAN = JaldaNex;

namespace JaldaNex.AFDX.FilterBlock;

#region FilterChannel
public class FilterChannel : IComparable
{
    #region Constructors
    /// <summary>
    /// Creates a default filter channel
    /// </summary>
    public FilterChannel()
    {
        // By default a channel is the Ethernet wildcard channel.
        mAppChannel = new ApplicationChannel(ApplicationChannel.CHANNEL_WILDCARD, BusType.Ethernet);
    }

    /// <summary>
    /// Creates a filter channel
    /// </summary>
    /// <param name="channelNumber">The channel number</param>
    /// <param name="busType">The bus type</param>
    public FilterChannel(uint channelNumber, BusType busType)
    {
        mAppChannel = new ApplicationChannel(channelNumber, busType);
    }
    #endregion

    #region Public Methods

    /// <summary>
    /// Property for global access to the application channel
    /// </summary>
    public ApplicationChannel AppChannel
    {
        set { mAppChannel = value; }
        get { return mAppChannel; }
    }

    /// <summary>
    /// Property for global access to the channel number
    /// </summary>
    public uint ChannelNumber
    {
        set
        {
            mAppChannel = new ApplicationChannel(value, BusType);
        }
        get
        {
            return mAppChannel.ChannelNumber;
        }
    }

    /// <summary>
    /// Property for global access to the bus type
    /// </summary>
    public BusType BusType
    {
        set
        {
            mAppChannel = new ApplicationChannel(ChannelNumber, value);
        }
        get
        {
            return mAppChannel.BusType;
        }

    }
    #endregion

    public String Text
    {
        get { return ConvertToString(ChannelNumber); }
        set { InitFromString(value); }
    }


    #region Object Members

    public override String ToString()
    {
        // Shows a 1-based number, while Text and the saved form keep the stored number.
        return ConvertToString(ChannelNumber + 1);
    }
    #endregion

    #region Object Members

    public override Boolean Equals(Object obj)
    {
        return (this.CompareTo(obj) == 0);
    }

    public override Int32 GetHashCode()
    {
        return (this.AppChannel.GetHashCode());
    }
    #endregion

    #region IComparable Members
    public Int32 CompareTo(object obj)
    {
        // Null, a different type or a different non-Ethernet bus all sort before this channel, so
        // Equals is false for them.
        if (obj == null)
            return -1;
        if (obj.GetType() != this.GetType())
            return -1;

        FilterChannel rhs = (FilterChannel)obj;
        if ((rhs.BusType != BusType.Ethernet) && (rhs.BusType != this.BusType))
            return -1;

        if (this.ChannelNumber < rhs.ChannelNumber)
            return -1;
        else if (this.ChannelNumber > rhs.ChannelNumber)
            return 1;
        else
            return 0;
    }
    #endregion

    #region Private Fields

    private ApplicationChannel mAppChannel;

    /// <summary>
    /// Method for internal member content initialization based on text imput.
    /// </summary>
    /// <param name="text">The input text</param>
    private void InitFromString(String text)
    {
        ushort channelNumber = JaldaNex.ApplicationChannel.CHANNEL_WILDCARD;
        BusType busType = BusType.Unknown;
        int i = 0;
        // Text starting with "AFDX" is Ethernet and text starting with "All" is the AFDX bus, as
        // ConvertToString writes them, and the rest is the number; any other text leaves the bus
        // unknown.
        if (String.IsNullOrEmpty(text))
        {
            busType = BusType.Unknown;
        }
        else if (String.CompareOrdinal("AFDX", 0, text, 0, 4) == 0)
        {
            busType = BusType.Ethernet;
            i = 4;
        }
        else if (String.CompareOrdinal("All", 0, text, 0, 3) == 0)
        {
            busType = BusType.BusType_AFDX;
            channelNumber = JaldaNex.ApplicationChannel.CHANNEL_WILDCARD;
            i = 3;
        }
        else
        {
            busType = BusType.Unknown;
        }
        if (String.IsNullOrEmpty(text))
        {
            channelNumber = JaldaNex.ApplicationChannel.CHANNEL_WILDCARD;
        }
        else
        {
            String textRemainder = text.Substring(i).Trim();
            if (String.CompareOrdinal("All", 0, textRemainder, 0, 3) == 0)
            {
                channelNumber = JaldaNex.ApplicationChannel.CHANNEL_WILDCARD;
            }
            else
            {
                try
                {
                    // A number above 32 or an unparsable number becomes the wildcard; a value that
                    // overflows UInt16 throws, since only FormatException is caught.
                    channelNumber = Convert.ToUInt16(textRemainder);

                    if (channelNumber > 32)
                    {
                        channelNumber = JaldaNex.ApplicationChannel.CHANNEL_WILDCARD;
                    }

                }
                catch (FormatException)
                {
                    channelNumber = JaldaNex.ApplicationChannel.CHANNEL_WILDCARD;
                }
            }
        }
        mAppChannel = new ApplicationChannel((uint)channelNumber, busType);
    }

    private String ConvertToString(uint channelNumber)
    {
        if (BusType == BusType.Ethernet)
        {
            // Numbers at or above the wildcard value are written as "All", which InitFromString
            // reads back as the wildcard.
            if (channelNumber >= JaldaNex.ApplicationChannel.CHANNEL_WILDCARD)
                return "AFDX All";
            else
                return String.Format("AFDX {0}", channelNumber);
        }
        else
        {
            if (channelNumber >= JaldaNex.ApplicationChannel.CHANNEL_WILDCARD)
                return "All";
            else
                return String.Format("All {0}", channelNumber);
        }
    }
    #endregion
}
#endregion
