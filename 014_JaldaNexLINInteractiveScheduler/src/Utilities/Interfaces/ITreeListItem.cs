/*
 * Tree node identity and navigation: a string Guid, int ID and ParentID, a settable Parent, a
 * Collapsed flag, and lookups across the tree.
 */
using System;
using System.Collections.Generic;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces
{
	public interface ITreeListItem
	{
		#region Properties

		string Guid
		{
			get;
		}

		int ID
		{
			get;
		}

		int ParentID
		{
			get;
		}

		ITreeListItem Parent
		{
			get;
			set;
		}

		bool Collapsed
		{
			get;
			set;
		}
		#endregion

		#region Methods
		
		/// <summary>
		/// includeChilds chooses whether child elements also get new guids.
		/// </summary>
		void AssignNewGuid(bool includeChilds);

		ITreeListItem FindElementByGuid(string guid);

		/// <summary>
		/// Searches the parent chain for an element that implements T.
		/// </summary>
		T FindParentWhichImplementsInterface<T>();

		IEnumerable<ITreeListItem> GetChildElements();

		bool IsPropertyReadOnly(string propertyName);
		#endregion
    }
}
