/*
 * Orders hardware bindings by their filter element's Code in ascending order; neither a binding
 * nor its element may be null.
 */
using System;
using System.Collections.Generic;

using JaldaNex.Common;
using JaldaNex.IP;

namespace JaldaNex.AFDX.FilterBlock;

public class HWAddressComparer : IComparer<HWBinding>
{
    #region IComparer<HWBinding> Members

    public int Compare(HWBinding lhs, HWBinding rhs)
    {
        return lhs.HWFilterBlockElement.Code.CompareTo(rhs.HWFilterBlockElement.Code);
    }

    #endregion
}
