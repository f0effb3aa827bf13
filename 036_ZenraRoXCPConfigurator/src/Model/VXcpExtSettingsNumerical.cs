using System;
using ZenraRo.XCPConfigurator.Public;

namespace ZenraRo.XCPConfigurator.Model
{
	/// <summary>
	/// A named integer setting with a range and a default. The default is the value passed at
	/// construction.
	/// </summary>
	internal class VXcpExtSettingsNumerical : IXcpExtSettings
	{
		private string mParameterName;
		private string mDescription;
		private int mValue;
		private int mDefaultValue;
		private int mMaxValue;
		private int mMinValue;
		
		/// <summary>
		/// Generates a new access element object.
		/// </summary>
		/// <param name="strParameter">The parameter name</param>
		/// <param name="nValue">The current value</param>
		/// <param name="nMinValue">The minimum value</param>
		/// <param name="nMaxValue">The maximum value</param>
		public VXcpExtSettingsNumerical(string strParameter, string desc, int nValue, int nMinValue, int nMaxValue)
		{
			// The initial value is kept as the default. The constructor does not check it against
			// the min/max range.
			mMinValue = nMinValue;
			mMaxValue = nMaxValue;
			mValue = nValue;
			mDefaultValue = nValue;
			mParameterName = strParameter;
			mDescription = desc;
		}

		/// <summary>
		/// Generates a new access element object. The min and max values are set to
		/// int.MinValue and int.MaxValue.
		/// </summary>
		/// <param name="strParameter">The parameter name</param>
		/// <param name="nValue">The current value</param>
		public VXcpExtSettingsNumerical(string strParameter, string desc, int nValue)
		{
			// Without explicit bounds, the range covers the whole int range.
			mMinValue = Int32.MinValue;
			mMaxValue = Int32.MaxValue;
			mValue = nValue;
			mDefaultValue = nValue;
			mParameterName = strParameter;
			mDescription = desc;
		}

		/// <summary>
		/// Leaves the name and description null and every number at 0.
		/// </summary>
		public VXcpExtSettingsNumerical()
		{
		}

		/// <summary>
		/// Reset the setting
		/// </summary>
		public void Reset()
		{
			// Restores the construction value. The bounds are not touched.
			mValue = mDefaultValue;
		}

		/// <summary>
		/// Is the setting the default setting?
		/// </summary>
		/// <returns>true if default, false if not</returns>
		public bool IsDefault()
		{
			return mValue == mDefaultValue;
		}

		#region IXcpExtSettings Members

		/// <summary>
		/// The parameter name
		/// </summary>
		public string Parameter
		{
			get
			{
				return mParameterName;
			}
		}

		/// <summary>
		/// The description
		/// </summary>
		public string Description
		{
			get { return mDescription; }
		}

		/// <summary>
		/// Gets or setes the current value
		/// </summary>
		public int Value
		{
			get
			{
				return mValue;
			}
			// The value is stored as given, with no clamping to MinValue or MaxValue.
			set { mValue = value; }
		}

		/// <summary>
		/// Gets/Sets MaxValue
		/// </summary>
		public int MaxValue
		{
			get { return mMaxValue; }
			set { mMaxValue = value; }
		}

		/// <summary>
		/// Gets/Sets MinValue
		/// </summary>
		public int MinValue
		{
			get { return mMinValue; }
			set { mMinValue = value; }
		}

		/// <summary>
		/// The type of the ext settings object
		/// </summary>
		public ExtendedSettingsType Type
		{
			get { return ExtendedSettingsType.Numerical; }
		}
		#endregion
	}
}
