using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.ServiceModel.Security.Tokens;
using System.Windows.Forms;

using DevExpress.Utils;

using JaldaNex.DataExchange;
using JaldaNex.MapWindow.Utils;


namespace JaldaNex.MapWindow
{
    using System.Linq;

    /// <summary>
    /// Allowed command IDs for the command from CANape to CANalyzer. Valid numbers are from Cmd_ShowAll to Cmd_StartCalibration
    /// </summary>
    public enum CmdId
    {
        /// <summary>
        /// Values run from 0 for Cmd_ShowAll to 7 for Cmd_StartCalibration; the summary limits
        /// valid IDs to that range, so inserting members shifts every later number.
        /// </summary>
        Cmd_ShowAll,
        Cmd_ZoomIn,
        Cmd_ZoomOut,
        Cmd_GoNorth,
        Cmd_GoSouth,
        Cmd_GoWest,
        Cmd_GoEast,
        Cmd_StartCalibration
    }


    /// <summary>
    /// Types for drivers
    /// </summary>
    public enum DriverTypes
    {
        /// <summary>
        /// Explicit values, so they are not consecutive; a value of 10 maps to no member.
        /// </summary>
        DRIVER_CCP = 8,
        DRIVER_CAN = 9,
        DRIVER_GPS = 16
    }

    /// <summary>
    /// Signature used for events that carry AddressEventArgs.
    /// </summary>
    public delegate void AddressEventHandler(object sender, AddressEventArgs e);

    public static class DisplayInfo
    {
        /// <summary>
        /// Name and values are strings, so the option is exchanged as text with "1" for on and "0"
        /// for off.
        /// </summary>
        public const string Name = "DisplayInfo";
        public static class Values
        {
            public const string On = "1";
            public const string Off = "0";
        }
    }

    public static class CoordinateVector
    {
        /// <summary>
        /// Fixed integer pair used as default X and Y coordinates.
        /// </summary>
        public const Int32 X = 9094632;
        public const Int32 Y = 48825228;
    }

    internal enum FindTimeStamp
    {
        /// <summary>
        /// Bit flags: eTIME_NEAREST (0x0006) equals eTIME_GE | eTIME_LE (0x0004 | 0x0002), so a
        /// nearest search matches in both directions.
        /// </summary>
        eTIME_EQ = 0x0001,
        eTIME_GE = 0x0004,
        eTIME_LE = 0x0002,
        eTIME_NEAREST = 0x0006
    };

    internal enum GetObjectName
    {
        /// <summary>
        /// Bit flags that can be combined; eOptionTextExtAll (0x001F) is the OR of the five
        /// extension bits above it.
        /// </summary>
        eOptionTextExtSignal = 0x0001,
        eOptionTextExtFilename = 0x0002,
        eOptionTextExtChannel = 0x0004,
        eOptionTextExtMessage = 0x0008,
        eOptionTextExtModule = 0x0010,
        eOptionTextExtAll = 0x001F,
        /// <summary>
        /// Separate bit 0x0020, outside the eOptionTextExtAll mask, so it must be added on its own.
        /// </summary>
        eOptionTextAXsourceOnly = 0x0020
    };

    /// <summary>
    /// Decides the size of the icons in the List of the Map Items Editor
    /// </summary>
    public enum GetImageListFlags
    {
        eGetSmallImages = 0x0001,
    };

    internal enum AccesRights
    {
        /// <summary>
        /// Distinct bits, so read and write can be OR-ed into 0x0003.
        /// </summary>
        eReadAccess = 0x0001,
        eWriteAccess = 0x0002
    };

    internal enum Directory
    {
        /// <summary>
        /// Numeric values are fixed because they cross the COM boundary to the host.
        /// </summary>
        eDIR_WORKING_DIRECTORY = 0,
        eDIR_USER_FOLDER = 1,
        eDIR_PROGRAM_PATH = 2,
        eDIR_BASE_DIRECTORY = 3,
    };

    /// <summary>
    /// The IID and IUnknown layout must match the host's interface; method order fixes the vtable
    /// slots, so members must not be reordered, inserted or removed.
    /// </summary>
    [Guid("0002da26-0000-0000-c000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICANapeActiveX
    {
        //IMeasurementController: 
        /// <summary>
        /// Fills the name variable
        /// </summary>
        void get_Name(out String name);

        /// <summary>
        /// Variable to exchange configuration data with a CANape GUI (window) object
        /// </summary>
        void get_Properties([MarshalAs(UnmanagedType.Struct)] out Object properties);

        /// <summary>
        /// Marshaled as a VARIANT, so any object the host can represent in a VARIANT is passed.
        /// </summary>
        void set_Properties([MarshalAs(UnmanagedType.Struct)] Object properties);

        // data access - signals and messages

        /// <summary>
        /// get all signal names
        /// </summary>
        void get_Objects([MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_BSTR)] out String[] objects);

        /// <summary>
        /// give all signal names
        /// </summary>
        void set_Objects([MarshalAs(UnmanagedType.Struct)] Object objects);

        /// <summary>
        /// cmdIds arrives as a VARIANT; bmpId identifies the toolbar bitmap.
        /// </summary>
        void get_Toolbar(out Object cmdIds, out UInt32 bmpId);

        void get_Menu(out Object cmdIds);

        void get_DefWindowSize(out int width, out int height);


        /// <summary>
        /// hInstance is returned as a raw handle, so IntPtr keeps its pointer width on both 32-bit
        /// and 64-bit hosts.
        /// </summary>
        void InitLanguage(Int32 countryId, out IntPtr hInstance);

        /// <summary>
        /// Creates and initializes internal GUI object,  reserved = 0
        /// </summary>
        void DoInit(Int32 reserved);

        /// <summary>
        /// Parameter is long, which is 64 bits in C#, so the COM signature takes a 64-bit reserved
        /// value.
        /// </summary>
        void FinishCANapeInit(long reserved);


        void StartProcess(long reserved);

        /// <summary>
        /// Creates a adapter between GUI window (activeX) <-> pMapWnd (CMapWindow derived from CCANalyzable )
        /// </summary>
        void InitOnline();

        void StopProcess(long reserved);

        /// <summary>
        /// Releases the adapter between GUI window (activeX) <-> pMapWnd (CMapWindow derived from CCANalyzable )
        /// </summary>
        void ExitOnline();

        // IOnlineAccess
        /// <summary>
        /// Enables/Disables printing
        /// </summary>
        void IsPrintable();

    // online value update
        /// <summary>
        /// Drives the online mode: Triggers "OnIdle" message to CMapWindow derived object pMapWnd
        /// </summary>
        void UpdateOnline(Int64 time);

        /// <summary>
        /// Update the value of the item specified by its OPC notification handle
        /// 
        /// </summary>
        void UpdateValue(UInt32 objHandle);


        /// <summary>
        /// Returns marker count of first marker available
        /// </summary>
        void HasMarker(out Int32 number);

        /// <summary>
        /// Gets the measure mode
        /// </summary>
        void GetMeasureMode(out Mode_measure mode);

        /// <summary>
        /// Is used when trace in mode is set
        /// </summary>
        void SetMeasureMode(Mode_measure mode);

        /// <summary>
        /// Request measure timestamp obtained in CANape by invalid functions GetMeasureMarkerTime or SetMeasureMarkerTime
        /// Currently slave marker only.
        /// </summary>
        void GetMeasureMarkerTime(Int32 marker, out Int64 time);

        /// <summary>
        /// Counterpart to GetMeasureMarkerTime; the time uses the same Int64 units.
        /// </summary>
        void SetMeasureMarkerTime(Int32 marker, Int64 time);

    // IOnlineGroupManagment
        /// <summary>
        /// Called after an object is deleted from online2.dll internal object manager
        /// Delete the according OPC item in CMapWindow derived object pMapWnd
        /// </summary>
        /// <param name="objHandle"> Is the OPC notifiaction handle</param>
        void OnDeleteObject(UInt32 objHandle);

        void OnDestroy();
    }

    /// <summary>
    /// Each derived interface has its own IID and appends methods after the base slots, so newer
    /// hosts query the highest version they know.
    /// </summary>
    [Guid("c26099b6-dcb3-4af0-a127-a1f4dfc05f74")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICANapeActiveX2 : ICANapeActiveX
    {
        void get_CNAName(out String configName);

        void get_MinWindowSize(out Int32 width, out Int32 height);

        void get_MaxWindowSize(out Int32 width, out Int32 height);
    }


    [Guid("6091FB23-7E2A-4DAA-BBAE-494C4F65F29C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICANapeActiveX3 : ICANapeActiveX2
    {
        /// <summary>
        /// The path comes as a raw BSTR pointer rather than a marshaled string, so the callee reads
        /// it without taking ownership.
        /// </summary>
        void SetWorkingDirectory(IntPtr bstr, Int32 reserved);

        void get_CommandTable(out Object cmd, out UInt32 bitmap);
    }

    [Guid("6091FB23-7E2A-4DAA-BBAE-494C4F65F29D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICANapeActiveX4 : ICANapeActiveX3
    {
        void InsertObject(UInt32 handle, UInt32 flag, out bool ret);

        void GetSelectCriterion(object scptr, UInt32 size);

        // As temporary hack for CANape 10.0, the used MapWindow product type can be determined from the
        // supported symbols. If GetSupportedSymbolType is called, return the supported symbols combination.
        void GetSupportedSymbolType(out Int32 val);

        void AcceptDBVariable(Int32 val, out bool ret);

        void AcceptObject(Int32 val, out bool ret);

    }

    [Guid("bf1209ec-5ace-4a0d-b0d7-a1fb00b570ae")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICANapeActiveX5 : ICANapeActiveX4
    {
        void Print(Int32 hdc, Object cr);
    }

    [Guid("18c93b5c-fef2-4dcf-8b27-34daac96cb9e")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICANapeActiveX6 : ICANapeActiveX5
    {
        void ReplaceObject(UInt32 handle, UInt32 newObjHandle, UInt32 flag);
    }

    [Guid("33bca2b3-de00-44f8-83a8-5d48caa39b78")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICANapeActiveX7 : ICANapeActiveX6
    {
        /// <summary>
        /// The point is passed as a boxed ValueType and the drop effect is returned through dreff.
        /// </summary>
        void OnDragOver(UInt32 dwKeyState, ValueType pt, out UInt32 dreff);

        void GotDrop(UInt32 dwKeyState, ValueType pt, UInt32 dreff);
    }

    [Guid("520174c2-5868-4e4e-8ab0-56e1b253ecd8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICANapeActiveX8 : ICANapeActiveX7
    {
        void SetMDIFrameSize(Int32 x, Int32 y, Int32 width, Int32 height);

        /// <summary>
        /// updateParent is passed as a UInt32 flag rather than a bool.
        /// </summary>
        void SetOverlappedRegion(IntPtr region, UInt32 updateParent);

        /// <summary>
        /// The returned handle is the one that ReleaseObject later takes.
        /// </summary>
        void CreateObject(object properties, UInt32 flag, out UInt32 handle);

        void ReleaseObject(UInt32 handle);
    }
}
