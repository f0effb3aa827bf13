using System;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
	/// <summary>
	/// An extended settings collection
	/// </summary>
	class VXcpExtSettingsCollection : IXcpExtSettings
	{
		// the variable name
		private string mParameterName;
		// the description
		private string mDescription;
		// the value
		private int mIndex;
		// the default
		private int mDefaultIndex;
		// the values list
		private VEnumList mEnumerations;

		/// <summary>
		/// Creates a new collection
		/// </summary>
		public VXcpExtSettingsCollection()
		{
		}

		/// <summary>
		/// Creates a new collection
		/// </summary>
		/// <param name="parameterName">The parameter name</param>
		/// <param name="desc">The description</param>
		/// <param name="index">The current index</param>
		/// <param name="enumerations">The enum list</param>
		public VXcpExtSettingsCollection(string parameterName, string desc, ushort index, VEnumList enumerations)
		{
			// The starting index is also stored as the default, so Reset and IsDefault compare
			// against the index supplied here.
			mEnumerations = enumerations;
			mParameterName = parameterName;
			mIndex = index;
			mDefaultIndex = index;
			mDescription = desc;
		}

		/// <summary>
		/// Reset the setting
		/// </summary>
		public void Reset()
		{
			// Restores the index given at construction. The enumeration list is left untouched.
			mIndex = mDefaultIndex;
		}

		/// <summary>
		/// Is the setting the default setting?
		/// </summary>
		/// <returns>true if default, false if not</returns>
		public bool IsDefault()
		{
			return mIndex == mDefaultIndex;
		}

		#region IXcpExtSettings Members

		/// <summary>
		/// Gets/Sets Parameter
		/// </summary>
		public string Parameter
		{
			get { return mParameterName; }
			set { mParameterName = value; }
		}

		/// <summary>
		/// Gets/Sets Description
		/// </summary>
		public string Description
		{
			get { return mDescription; }
			set { mDescription = value; }
		}

		/// <summary>
		/// Gets/Sets Index
		/// </summary>
		public int Index
		{
			get { return mIndex; }
			// No check is made against the size of Enumerations, so any int is accepted.
			set { mIndex = value; }
		}

		/// <summary>
		/// The default index
		/// </summary>
		public int DefaultIndex
		{
			get { return mDefaultIndex; }
		}

		/// <summary>
		/// The type of the ext settings object
		/// </summary>
		public ExtendedSettingsType Type
		{
			// Always Collection. VXcpExtSettingsList relies on this to cast the entry to
			// VXcpExtSettingsCollection.
			get { return ExtendedSettingsType.Collection; }
		}

		/// <summary>
		/// The enum list
		/// </summary>
		public VEnumList Enumerations
		{
			get { return mEnumerations; }
			set { mEnumerations = value; }
		}

		#endregion
	}
}
