namespace ZenraRo.XCPConfigurator.Persistency
{
	/// <summary>
	/// Links a host-side version enum to the internal persistence number written into
	/// configurations, together with an export flag and a display label.
	/// </summary>
	internal class VXcpPersistencyVersion
	{
		#region Members

		// The CANape version that has write this export version
		private XcpCANwinVersion mCanWinVersion;

		// The persistency internal version number
		private int mPersistencyVersion;

		// Is this version exportable?
		private bool mExportable;

		// The string to be shown int the export list
		private string mExportString;

		#endregion

		#region Constructors

		/// <summary>
		/// Generates a persistency version instance
		/// </summary>
		/// <param name="canWinVersion">the canape version enum value</param>
		/// <param name="persistencyVersion">the internal XCPConfigurator version number</param>
		/// <param name="isExportable">is the version exportable?</param>
		/// <param name="exportString">the string shown in the export combobox</param>
		public VXcpPersistencyVersion(XcpCANwinVersion canWinVersion,
			                          int persistencyVersion,
			                          bool isExportable,
			                          string exportString)
		{
			// All four values are fixed once construction completes.
			mCanWinVersion = canWinVersion;
			mPersistencyVersion = persistencyVersion;
			mExportable = isExportable;
			mExportString = exportString;
		}
		#endregion

		#region Methods


		/// <summary>
		/// Returns the canape version enum value of this version
		/// </summary>
		/// <returns>the canape version</returns>
		public XcpCANwinVersion GetCANwinVersion()
		{
			return mCanWinVersion;
		}

		/// <summary>
		/// The internal XCPConfigurator version number
		/// </summary>
		/// <returns>The version number</returns>
		public int GetPersistencyVersion()
		{
			return mPersistencyVersion;
		}

		/// <summary>
		/// Is this persistency version exportable
		/// </summary>
		/// <returns>true if exportable, false otherwise</returns>
		public bool IsExportable()
		{
			return mExportable;
		}

		/// <summary>
		/// Returns the string to be shown in the export combo box
		/// </summary>
		/// <returns>the export string</returns>
		public string GetExportString()
		{
			return mExportString;
		}
		#endregion
	}
}
