/*
 * Bit flags for tree-list menu groups; Fit | Customize equals 5.
 */
using System;

namespace Vector.Common.DevExpress
{
	[Flags]
	public enum XtraTreeListMenuGroups
	{
		None = 0,
		Fit = 1,
		Sort = 2,
		Customize = 4
	}
}
