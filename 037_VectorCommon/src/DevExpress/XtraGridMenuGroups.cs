/*
 * Bit flags that combine with |; for example, Fit | Sort equals 3.
 */
using System;

namespace Vector.Common.DevExpress
{
	[Flags]
	public enum XtraGridMenuGroups
	{
		None = 0,
		Fit = 1,
		Sort = 2,
		Customize = 4,
		Filter = 8,
		Group = 16,
	}
}
