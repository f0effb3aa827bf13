/*
 * Placeholder row that fills a grid slot without a backing pin: it shows a fixed pin number, name
 * and group, reports itself read-only, Disabled and valid, ignores every write except edit items
 * and merged rows, and has no observers.
 */
using System.Collections.Generic;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;

namespace JaldaNex.IO.View.IOCab
{
	internal class DummyRowEntry : IRowEntry, IDXDataErrorInfo
	{
		//-------
		//Member Variables
		//-------
		private readonly string mGroup;
		private readonly string mName;
		private readonly int mPin;
		protected RepositoryItem[] mEditItems;
		protected bool[] mMergedRows;


		//---------
		//Implementation
		//---------

		//c'tor
		public DummyRowEntry (int pin, string name, string group)
		{
			mPin = pin;
			mName = name;
			mGroup = group;
		}

		public string Range
		{
			get { return ""; }
			set { }
		}

		public int Pin
		{
			get { return mPin; }
		}

		public string Name
		{
			get { return mName; }
			set { }
		}

		public string Group
		{
			get { return mGroup; }
		}

		public bool ReadOnly
		{
			// Being read-only keeps this row out of the duplicate-name check of real rows.
			get { return true; }
			set { }
		}

		public IOMode Mode
		{
			get { return IOMode.Disabled; }
			set { }
		}

		public bool Disabled
		{
			get { return true; }
			set { }
		}

		public bool Function1
		{
			get { return false; }
			set { }
		}

		public bool Function2
		{
			get { return false; }
			set { }
		}

		public bool Function3
		{
			get { return false; }
			set { }
		}

		public RepositoryItem[] EditItems
		{
			get { return mEditItems; }
			set { mEditItems = value; }
		}

		public bool[] MergedRows
		{
			get { return mMergedRows; }
			set { mMergedRows = value; }
		}

		public IModeObserver ModeObserver
		{
			get { return null; }
			set { }
		}

		public IModeObserver[] ExclusiveObservers
		{
			// Returns null, not an array of empty slots.
			get { return null; }
		}

		public List<IRowEntry> Rows
		{
			set { }
		}

		public bool IsValid
		{
			get { return true; }
		}

		/// <summary>
		/// There is nothing to notify or validate, so initialisation and error queries leave the
		/// row and the ErrorInfo untouched.
		/// </summary>
		public void InitRow ()
		{
		}

		public void GetError (ErrorInfo info)
		{
		}

		public void GetPropertyError (string propertyName, ErrorInfo info)
		{
		}
	}
}
