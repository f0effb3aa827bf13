using System;
using System.Collections.Generic;
using JaldaNex.Serialization;

namespace ZenraRo.XCPConfigurator.Persistency
{
	/// <summary>
	/// A single shared registry mapping host versions to persistence versions. It also tracks the
	/// lowest and highest readable internal numbers.
	/// </summary>
	class VXcpPersistencyVersionManager
	{
		#region Members

		// The singleton instance
		private static VXcpPersistencyVersionManager mInstance;

		// The lowest internal version which may be read
		private int mMinInternalVersion;
		// The highest internal version which may be read
		private int mMaxInternalVersion;
		// The list containing the persistency versions
		private Dictionary<XcpCANwinVersion, VXcpPersistencyVersion> mVersionList;

		#endregion

		#region Constructors

		/// <summary>
		/// Empty constructor
		/// </summary>
		private VXcpPersistencyVersionManager()
		{
			// -1 marks "no version added yet". AddVersion replaces it with the first number it
			// sees.
			mMinInternalVersion = -1;
			mMaxInternalVersion = -1;
			mVersionList = new Dictionary<XcpCANwinVersion, VXcpPersistencyVersion>();

			// Simply fill the list
			string exportString = Properties.Resources.StrXcpExport;
			// The suffixes mark the newest host release that can read each older format. The
			// current version keeps the plain label.
			string exportString90 = exportString + " (<= CANoe 9.0)";
			string exportString82 = exportString + " (<= CANoe 8.2)";
			string exportString71 = exportString + " (<= CANoe 7.1)";
			// The internal numbers run 1 to 4 in step with the enum. Only version 1 is excluded
			// from export.
			AddVersion(new VXcpPersistencyVersion(XcpCANwinVersion.eCurrentVersion,
			                                      4,
			                                      true,
			                                      exportString));
			AddVersion(new VXcpPersistencyVersion(XcpCANwinVersion.eCANwin90,
			                                      3,
			                                      true,
			                                      exportString90));
			AddVersion(new VXcpPersistencyVersion(XcpCANwinVersion.eCANwin82,
			                                      2,
			                                      true,
			                                      exportString82));
			AddVersion(new VXcpPersistencyVersion(XcpCANwinVersion.eCANwin71,
			                                      1,
			                                      false,
			                                      exportString71));
		}
		#endregion

		#region Properties

		/// <summary>
		/// Singleton implementation
		/// </summary>
		public static VXcpPersistencyVersionManager Instance
		{
			get
			{
				// Created lazily on first access and reused on every later access.
				if (mInstance == null)
				{
					// Create new instance
					mInstance = new VXcpPersistencyVersionManager();
					return mInstance;
				}
				else
				{
					// return existent instance
					return mInstance;
				}
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the persistency version of a set target version
		/// </summary>
		/// <param name="version">The set target version</param>
		/// <returns>The intern persistency version or null if no internal version could be found</returns>
		public VXcpPersistencyVersion GetTargetVersion(SerializationVersion version)
		{
			// check is >= 4.10.0
			if (version.IsGreaterOrEqualTo(4, 10, 0)) {
				// The checks go from highest to lowest, so the first threshold reached wins.
				// Reordering them would map newer versions to older formats.
				return GetVersion(XcpCANwinVersion.eCurrentVersion);
			}

			// check is >= 4.9.2
			if (version.IsGreaterOrEqualTo(4, 9, 2)) {
				return GetVersion(XcpCANwinVersion.eCANwin90);
			}

			// check is >= 4.8.3
			if (version.IsGreaterOrEqualTo(4, 8, 3)) {
				// Both the 4.8.3 and 4.9.2 ranges map to the same CANwin90 format.
				return GetVersion(XcpCANwinVersion.eCANwin90);
			}

			// check is >= 4.2.12
			if (version.IsGreaterOrEqualTo(4, 2, 12)) {
				return GetVersion(XcpCANwinVersion.eCANwin82);
			}
			
			// check is >= 4.1.23
			if (version.IsGreaterOrEqualTo(4, 1, 23)) {
				// For example, 4.5.0 lands here and maps to eCANwin82, while anything below 4.1.23
				// returns null.
				return GetVersion(XcpCANwinVersion.eCANwin71); // this is the lowest version, which may be set.
			}

			// If lower than 4.1.23 there is no support at all
			return null;
		}

		/// <summary>
		/// Return the persistency version off an CANwin inernal version number
		/// </summary>
		/// <param name="canWinVersion">The CANwin internal version number</param>
		/// <returns>the persistency version object; null on error</returns>
		public VXcpPersistencyVersion GetVersion(XcpCANwinVersion canWinVersion)
		{
			VXcpPersistencyVersion version = null;
			// Returns null for an enum value that was never registered.
			if ( mVersionList.TryGetValue(canWinVersion, out version))
			{
				return version;
			}

			return null;
		}


		/// <summary>
		/// Return the persistency version of an internal persistency version number
		/// </summary>
		/// <param name="internalVersion">The internal persistency version number</param>
		/// <returns>the persistency version object; null on error</returns>
		public VXcpPersistencyVersion GetVersion(int internalVersion)
		{
			// A linear search over at most four entries. If two entries shared a number, the one
			// returned would depend on dictionary order.
			foreach (VXcpPersistencyVersion version in mVersionList.Values)
			{
				if (version.GetPersistencyVersion() == internalVersion)
				{
					return version;
				}
			}

			return null;
		}

		/// <summary>
		/// Return the export string for the combobox
		/// </summary>
		/// <param name="canWinVersion">The CANwin internal version number</param>
		/// <returns>the display string; empty string on error</returns>
		public string GetExportString(XcpCANwinVersion canWinVersion)
		{
			VXcpPersistencyVersion version = GetVersion(canWinVersion);
			if (version != null) {
				return version.GetExportString();
			}

			return String.Empty;
		}


		/// <summary>
		/// Adds a new mapping item
		/// </summary>
		/// <param name="persVersion">The persistency version object</param>
		public void AddVersion(VXcpPersistencyVersion persVersion)
		{
			// Widens the min/max bounds before storing the entry. A second entry with the same
			// enum key replaces the first, but the bounds it added are kept.
			int version = persVersion.GetPersistencyVersion();

			if (version < mMinInternalVersion || mMinInternalVersion == -1)
			{
				mMinInternalVersion = version;
			}
			if (version > mMaxInternalVersion || mMaxInternalVersion == -1)
			{
				mMaxInternalVersion = version;
			}

			// Simply add item to dictionary
			mVersionList[persVersion.GetCANwinVersion()] = persVersion;
		}


		/// <summary>
		/// Checks whether the config is readable at all by XcpConfigurator
		/// </summary>
		/// <param name="internalVersion">the Xcp version number we try to check</param>
		/// <returns>True if the configuration may be read, false otherwise</returns>
		public bool IsConfigReadable(int internalVersion)
		{
			// With entries 1..4 registered, internal versions 1 through 4 are readable while 0 and
			// 5 are not. Before any AddVersion call the range is -1..-1.
			return (internalVersion >= mMinInternalVersion && internalVersion <= mMaxInternalVersion);
		}


		/// <summary>
		/// Returns the complete version list
		/// </summary>
		/// <param name="outVersionList">The outgoing version list</param>
		public void GetVersionList(out List<VXcpPersistencyVersion> outVersionList)
		{
			outVersionList = new List<VXcpPersistencyVersion>();
			// The order follows the dictionary's enumeration and does not sort by version.
			foreach (VXcpPersistencyVersion version in mVersionList.Values)
			{
				outVersionList.Add(version);
			}
		}

		/// <summary>
		/// Returns the list of exportable version
		/// </summary>
		/// <param name="outExportVersionList">The outgoing version list</param>
		public void GetExportVersionList(out List<VXcpPersistencyVersion> outExportVersionList)
		{
			outExportVersionList = new List<VXcpPersistencyVersion>();
			foreach (VXcpPersistencyVersion version in mVersionList.Values)
			{
				if (version.IsExportable())
				{
					outExportVersionList.Add(version);
				}
			}
		}
		#endregion
	}
}
