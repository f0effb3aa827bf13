/*
 * Search control contract: a settable word list, the current filter, a filtered flag and a change
 * event.
 */
using System;
using System.Collections.Generic;

namespace Vector.Common.Forms
{
	public interface ISearchControl
	{
		List<string> SearchWords
		{
			get;
			set;
		}
		IFilter CurrentFilter
		{
			get;
		}
		bool IsFiltered
		{
			get;
		}
		event EventHandler OnFilterChanged;
	}
}
