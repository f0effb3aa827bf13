using System;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
	/// <summary>
	/// A representation of an enum value
	/// </summary>
	class VEnum
	{
		// the index of the enum value
		private ushort mIndex;
		// the enum name
		private string mValue;

		/// <summary>
		/// Creates a new enum representation
		/// </summary>
		/// <param name="index">The index value</param>
		/// <param name="value">The enum value name</param>
		public VEnum(ushort index, string value)
		{
			// Index is the enum's numeric value and value is its display name. Neither can change
			// after construction.
			mIndex = index;
			mValue = value;
		}
		/// <summary>
		/// Get the index attribute
		/// </summary>
		public ushort Index
		{
			get { return mIndex; }
		}

		/// <summary>
		/// Get the value
		/// </summary>
		public string Value
		{
			get { return mValue; }
		}

		/// <summary>
		/// Returns a name for the object
		/// </summary>
		/// <returns>The name of the object</returns>
		public override string ToString()
		{
			// Returning the name lets list controls display the entry directly.
			return mValue;
		}
	}
}
