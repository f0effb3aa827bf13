/*
 * Binds a list view row to an AFDX application and its FilterCondition, keeping display values
 * such as the name, source address, partition and channel in step with the condition. Setting
 * FilterCondition copies its address, name, enabled flag and channel into this binding. The
 * overridden Channel, Enabled and EsName setters write changes back into the condition. IP_MAC
 * switches the condition's address between its MAC and IPv4 forms through
 * AddressExtensions.ConvertAddress and updates Partition. Setting Tag fills the name and address
 * from the application model. Channel, IP_MAC when true, and SourceIP dereference the condition,
 * so FilterCondition must be set before them.
 */
using System;
using System.Collections.Generic;

using JaldaNex.ApplicationBlocks;
using JaldaNex.BasicTypes;
using JaldaNex.IP;
using CAN = JaldaNex;
using NAFDX = global::AFDXDataModel.NET;

namespace JaldaNex.AFDX.FilterBlock;

public class ApplicationBinding : Binding
{

    #region Private Fields
    /// <summary>
    /// The tag contains the application.
    /// </summary>
    NAFDX.IApplication mTag;
    #endregion

    #region Private Fields
    /// <summary>
    /// Starts as the same placeholder the ApplicationName setter uses for null or empty names.
    /// </summary>
    private string mApplicationName = TextResources.TEXT_MINUS;
    private FilterCondition mFilterCondition;
    private String mSourceIP = String.Empty;
    private Address mAddress = new Address();
    private bool mIP_MAC = false;
    #endregion
    #region Public Properties

    /// <summary>
    /// Properties for the application name.
    /// </summary>
    public String ApplicationName
    {
        get { return mApplicationName; }
        set
        {
            if (String.IsNullOrEmpty(value))
            {
                mApplicationName = TextResources.TEXT_MINUS;
            }
            else
            {
                mApplicationName = value;
            }
        }
    }

    public Address Address
    {
        get { return mAddress; }
        set
        {
            mAddress = value;
            // Also refreshes the stored SourceIP text; value must not be null, because ToString is
            // called on it.
            SourceIP = value.ToString();
        }
    }

    // this property is for displaying only but iy is not set into condition
    public String SourceIP
    {
        get
        {
            // In MAC mode the text comes from the condition's address instead of mSourceIP, with
            // everything after the last colon replaced by "*": for example, a text of
            // "03:00:00:00:01:2C" would show as "03:00:00:00:01:*". Text without a colon is
            // returned unchanged.
            if (IP_MAC)
            {
                String res = mFilterCondition.Address.ToString();
                int lastIndex = res.LastIndexOf(":");
                if (lastIndex != -1)
                {
                    res = res.Remove(lastIndex);
                    res += ":*";
                }
                return res;
            }
            return mSourceIP;
        }
        set
        {
            mSourceIP = value;
        }
    }

    public String Partition { get; set; }

    public override String Channel
    {
        set
        {
            base.Channel = value;
            // The any-channel text maps to the wildcard channel; any other text must be a number,
            // because UInt16.Parse throws on anything else. There is no null check on the
            // condition here, unlike Enabled and EsName.
            if (value.Equals(TextResources.TEXT_ANY_CHANNEL))
            {
                mFilterCondition.AppChannel.ChannelNumber = JaldaNex.ApplicationChannel.CHANNEL_WILDCARD;
            }
            else
            {
                mFilterCondition.AppChannel.ChannelNumber = UInt16.Parse(value);
            }
        }
    }

    public override Boolean Enabled
    {
        set
        {
            base.Enabled = value;
            if (this.FilterCondition != null)
            {
                this.FilterCondition.Enabled = value;
            }
        }
    }

    public override String EsName
    {
        set
        {
            base.EsName = value;
            if (this.FilterCondition != null)
            {
                this.FilterCondition.Name = value;
            }
        }
    }

    public bool IP_MAC
    {
        get { return mIP_MAC; }
        set
        {
            mIP_MAC = value;
            if (mFilterCondition != null)
            {
                if (!value)
                {
                    if (mFilterCondition.Address.Type == AddressType.MacId)
                    {
                        mFilterCondition.Address = Extensions.AddressExtensions.ConvertAddress(mFilterCondition.Address);
                        Partition = "*";
                    }
                    else
                    {
                        Partition = String.Empty + mFilterCondition.Address.ToArray()[3];
                    }
                }
                else
                {
                    if (mFilterCondition.Address.Type == AddressType.IPv4)
                    {
                        mFilterCondition.Address = Extensions.AddressExtensions.ConvertAddress(mFilterCondition.Address);
                    }
                    Partition = TextResources.TEXT_NOT_AVAILABLE;
                }
                // Goes through the Address setter so SourceIP follows the converted address.
                Address = mFilterCondition.Address;
            }
        }
    }

    public FilterCondition FilterCondition
    {
        get { return mFilterCondition; }
        set
        {
            mFilterCondition = value;
            // The Address, EsName and Enabled setters also write back into this same condition,
            // and setting its Enabled triggers its SetupFilterEvent. A wildcard channel number
            // becomes the any-channel text, which the Channel setter maps back to the wildcard.
            Address = mFilterCondition.Address;
            EsName = mFilterCondition.Name;
            Enabled = mFilterCondition.Enabled;
            if (mFilterCondition.AppChannel.ChannelNumber == JaldaNex.ApplicationChannel.CHANNEL_WILDCARD)
            {
                Channel = TextResources.TEXT_ANY_CHANNEL;
            }
            else
            {
                Channel = String.Empty + mFilterCondition.AppChannel.ChannelNumber;
            }
            // Runs last so the conversion sees the copied address; a MAC address gives true and
            // leaves it as is, while any other type gives false and goes through the IPv4 branch.
            IP_MAC = mFilterCondition.Address.Type == AddressType.MacId;
        }
    }

    
    /// <summary>
    /// This is the tag property of the list view item.
    /// </summary>
    public NAFDX.IApplication Tag
    {
        get { return mTag; }
        set
        {
            mTag = value;
            // A null tag leaves the name and address as they were.
            if (mTag != null)
            {
                ApplicationName = mTag.Name;
                Address = Extensions.AddressExtensions.FromIPAddress(mTag.SourceIPAddress);
            }
        }
    }
    #endregion
}
