/*
 * Orders conditions by application channel through FilterChannel.CompareTo; both conditions must
 * not be null.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.AFDX.FilterBlock;

public class ChannelComparer : IComparer<BaseCondition>
{
    public int Compare(BaseCondition lhs, BaseCondition rhs)
    {
        return lhs.AppChannel.CompareTo(rhs.AppChannel);
    }
}
