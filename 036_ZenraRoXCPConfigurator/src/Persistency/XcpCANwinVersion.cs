using System;

using JaldaNex.Serialization;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Persistency;
using ZenraRo.XCPConfigurator.Properties;


namespace ZenraRo.XCPConfigurator.Persistency
{
	/// <summary>
	/// This enum contains the version as saved in NVRAM in CANwin version 7.1.
	/// We previously have setup kEEPROM_CFG_DATA_VERSION = 0, which was renamed to kCurrentVersion = 0
	/// for CANwin 8.0:
	/// version number	CANwin version	Action
	/// 0				CANwin < 80		Cannot read, give error message to user
	/// 0				CANwin 80		Current version: save & load if version = 0 
	/// 1				CANwin 82		old version: read & convert config data
	/// 2				CANwin 90		backward compatible up to CANwin 90; not changed
	/// 3				CANwin > 90		not changed; CANwin90 will read data but discard new
	///                                 content with following warning: "This configuration is saved
	///                                 by a *NEWER* version of CANwin and can only be read back by
	///                                 this version or a newer version of CANwin!"
	/// Today the following populated versions are to be used:
	/// enum value               | version number         | CANwin version
	/// eCANwin71                | 1                      | CANwin 71
	/// eCANwin82                | 2                      | CANwin 82
	/// eCANwin90                | 3                      | CANwin 90
	/// eCurrentVersion          | 4                      | CANoe 10.0
	/// </summary>
	enum XcpCANwinVersion
	{
		/// <summary>
		/// These numbers are the internal persistence versions that VXcpPersistencyVersionManager
		/// registers, and they are stored in saved configurations, so existing values must not
		/// change.
		/// </summary>
		eCANwin71 = 0x0001,
		eCANwin82 = 0x0002,
		eCANwin90 = 0x0003,
		eCurrentVersion = 0x0004,
	};
}
