using System;
using System.Runtime.InteropServices;

namespace JaldaNex.MapWindow
{
    #region Devices
    /// <summary>
    /// Numeric values mirror the host's object type codes, so existing members must keep their
    /// numbers and new ones must take unused values.
    /// </summary>
    internal enum VObjectType
    {
        eOBJECT_TYPE_UNKNOWN = 0,
        eOBJECT_TYPE_MEA_FUNCTION = 1,
        eOBJECT_TYPE_CALIBRATION = 2,
        eOBJECT_TYPE_MDF = 3,
        eOBJECT_TYPE_VIRTUAL_MDF = 4,
        eOBJECT_TYPE_MEA_COMMENT_OBJ = 5,
        eOBJECT_TYPE_EVENT = 6,
        eOBJECT_TYPE_MEA_VIDEO = 7,
        eOBJECT_TYPE_MEASUREMENT = 8,
        eOBJECT_TYPE_MEA_NODELAYER = 9,
        eOBJECT_TYPE_VIDEO_MDF = 10
    };

    /// <summary>
    /// Sequential layout keeps field order and packing as declared, because the host fills this
    /// struct field by field through GetObjectInfo; reordering, adding or removing a field shifts
    /// every later one.
    /// </summary>
    [StructLayout(LayoutKind.Sequential), Serializable]
    public struct ObjectInfo
    {
        /// <summary>
        /// Holds the struct size so the host can tell which layout the caller expects, which is why
        /// the field set must not change.
        /// </summary>
        public Int32 infoSize;
        public Int32 ErrorCode;
        public Int32 ObjectType;
        /// <summary>
        /// Compared against PhysSupported values, where 0 means no physical conversion and 1 means
        /// it is supported.
        /// </summary>
        public Int32 isPhysSupported;
        public Double min;
        public Double max;
        public Double Extmin;
        public Double Extmax;
        public Int32 Col;
        public Int32 Row;
        public Int32 AccessRights;
    }

    /// <summary>
    /// Values match the integers stored in ObjectInfo.isPhysSupported.
    /// </summary>
    internal enum PhysSupported
    {
        ePhysNotSupported = 0,
        ePhysSupported = 1
    }

    /// <summary>
    /// Values are sent to the host as plain integers, so the numbering must stay as declared.
    /// </summary>
    public enum Mode_measure
    {
        eMODE_MEASURE_OFF = 0,
        eMODE_MEASURE_POINT = 1,
        eMODE_MEASURE_DIFF = 2
    }

    /// <summary>
    /// Flag-style values (1 and 2) returned by GetOnlineOfflineMode; zero is not a defined member,
    /// so code reading it should handle an unmatched value.
    /// </summary>
    public enum OnlineOfflineMode
    {
        OfflineOnly = 0x0001,
        Both = 0x0002
    }
    #endregion

    /// <summary>
    /// Interface description of the CANape server
    /// </summary>
    [ComImport
     , InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
     , Guid("0002da26-0000-0000-c000-000000000046")]
    public interface ICANapeWindowSink
    {
        /// <summary>
        /// Vtable slots of a COM IUnknown interface follow declaration order, so methods here must
        /// never be reordered, removed or inserted between existing ones, or every later call lands
        /// on the wrong native method.
        /// </summary>
        int CheckLicense();

        /// <summary>
        /// The mode is written through an out parameter rather than a return value, so the method
        /// signature matches the native slot layout.
        /// </summary>
        void GetOnlineOfflineMode(out OnlineOfflineMode mode);

        /// <summary>
        /// Gets the number of drivers of the given driver type
        /// </summary>
        /// <param name="driverType">Specifies the driver type</param>
        /// <param name="count">Number of devices</param>
        void GetCountDevices(DriverTypes driverType, out Int32 count);

        /// <summary>
        /// Selects the driver and obtains the handle 
        /// </summary>
        /// <param name="deviceName"></param>
        /// <param name="driverTyp"></param>
        /// <param name="outDeviceName"></param>
        /// <param name="deviceHandle"></param>
        void SetupModule(string deviceName, DriverTypes driverTyp,
            out string outDeviceName, out UInt32 deviceHandle);

        /// <summary>
        /// Instantiates a new GrafX instance
        /// </summary>
        /// <param name="objectString"></param>
        /// <param name="objectHandle"></param>
        void CreateObject(string objectString, out UInt32 objectHandle);

        /// <summary>
        /// Release the GrafX object
        /// </summary>
        /// <param name="objectHandle"></param>
        void ReleaseObject(UInt32 objectHandle);

        /// <summary>
        /// Gets the ActiveX save name
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="objectString"></param>
        void GetActiveXSaveName(UInt32 objectHandle, out string objectString);

        /// <summary>
        /// Return object name in <paramref name="displayName"/>
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="flag"></param>
        /// <param name="displayName"></param>
        /// <param name="type"></param>
        void GetActiveXDisplayName(UInt32 objectHandle, Int32 flag, out string displayName, ref UInt32 type);

        /// <summary>
        /// Gets information about the GrafX object
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="info"></param>
        void GetObjectInfo(UInt32 objectHandle, out ObjectInfo info);

        /// <summary>
        /// Select a display element from the offline data list. For display elements in online cas(e)
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="reserved"></param>
        /// <param name="objectHandle"></param>
        /// <param name="flags"></param>
        void SelectFromOfflineFile(IntPtr hWnd, string reserved, out UInt32 objectHandle,
            UInt32 flags);

        /// <summary>
        /// Select a measurement variable
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="reserved"></param>
        /// <param name="objectHandle"></param>
        /// <param name="dataType"></param>
        void SelectFromMeaList(IntPtr hWnd, string reserved, out UInt32 objectHandle,
            UInt32 dataType);

        /// <summary>
        /// Select a display element from the device tree
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="reserved1"></param>
        /// <param name="objectHandle"></param>
        /// <param name="reserved2"></param>
        void SelectFromDevice(IntPtr hWnd, string reserved1, out UInt32 objectHandle,
            UInt32 reserved2);

        /// <summary>
        /// Shares the shape of SelectFromDevice; the selected object comes back through
        /// objectHandle.
        /// </summary>
        void SelectScript(IntPtr hWnd, string reserved1, out UInt32 objectHandle,
            UInt32 reserved2);

        /// <summary>
        /// Select a file for analysis (offline)
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="fileName"></param>
        void SelectOfflineFile(IntPtr hWnd, out string fileName);

        /// <summary>
        /// Get one point of an array. Row 
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="value"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        void GetDoubleValue(UInt32 objectHandle, out Double value, Int32 row,
            Int32 col);

        /// <summary>
        /// Returns a physical value 
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="value"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        void GetPhysValue(UInt32 objectHandle, ref Double value, Int32 row,
            Int32 col);

        /// <summary>
        /// Returns a physical value 
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="value"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        void GetPhysString(UInt32 objectHandle, out string value, Int32 row,
            Int32 col);

        /// <summary>
        /// Returns the color
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="value"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        void GetColor(UInt32 objectHandle, out uint value, Int32 row, Int32 col);

        /// <summary>
        /// Returns the value of a measurement variable at the given measurement time
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="time"></param>
        /// <param name="mode"></param>
        /// <param name="value"></param>
        void GetDoubleValueByTime(UInt32 objectHandle, Int64 time, Int32 mode,
            out Double value);

        /// <summary>
        /// Returns the physical value for the specified time. mode - search mode
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="time"></param>
        /// <param name="mode"></param>
        /// <param name="value"></param>
        void GetPhysValueByTime(UInt32 objectHandle, Int64 time, Int32 mode,
            out Double value);

        /// <summary>
        /// Returns the physical value for the specified time. mode - search mode
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="time"></param>
        /// <param name="mode"></param>
        /// <param name="value"></param>
        void GetPhysStringByTime(UInt32 objectHandle, Int64 time, Int32 mode,
            out String value);

        /// <summary>
        /// Returns the color for the specified time. mode - search mode
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="time"></param>
        /// <param name="mode"></param>
        /// <param name="value"></param>
        void GetColorByTime(UInt32 objectHandle, Int64 time, Int32 mode,
            out UInt32 value);

        /// <summary>
        /// Returns the time of the next time for a measurement variable starting at measurement time t_Time
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="time"></param>
        /// <param name="steps"></param>
        /// <param name="mode"></param>
        /// <param name="outTime"></param>
        void GetTime(UInt32 objectHandle, Int64 time, Int32 steps, Int32 mode,
            out Int64 outTime);

        /// <summary>
        /// Sets the measurement time of the global cursor to the specified measurement time 
        /// </summary>
        /// <param name="time"></param>
        void SetGlobalCursor(Int64 time);

        /// <summary>
        /// Assigns a value to an array of points 
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="value"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        void SetDoubleValue(UInt32 objectHandle, Double value, Int32 row,
            Int32 col);

        /// <summary>
        /// Checks the range of a variable 
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="value"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="check"></param>
        void CheckDoubleValue(UInt32 objectHandle, Double value, Int32 row,
            Int32 col, out Int32 check);

        /// <summary>
        /// Sets the physical values 
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="value"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        void SetPhysValue(UInt32 objectHandle, Double value, Int32 row,
            Int32 col);

        /// <summary>
        /// Check a physical value 
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="value"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="check"></param>
        void CheckPhysValue(UInt32 objectHandle, double value, Int32 row,
            Int32 col, out Int32 check);

        /// <summary>
        /// Assigns a value
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="value">Specifies the new value. Possible types: byte,
        /// short, long, float and double</param>
        void SetValue(UInt32 objectHandle,
            [MarshalAs(UnmanagedType.Struct)] Object value);

        /// <summary>
        /// This overload takes its own vtable slot right after the scalar SetValue, so both
        /// overloads must stay in this order.
        /// </summary>
        void SetValue(UInt32 objectHandle,
            [MarshalAs(UnmanagedType.Struct)] Object value, Int32 row, Int32 col);

        /// <summary>
        /// Assigns a text to a calibration variable
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="value"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        /// <param name="type"></param>
        void SetString(UInt32 objectHandle, string value, Int32 row, Int32 col,
            UInt32 type);

        /// <summary>
        /// The check result is returned through an out Int32 rather than by throwing, so callers
        /// must inspect it.
        /// </summary>
        void CheckString(UInt32 objectHandle, string value, Int32 row, Int32 col,
            UInt32 type, out Int32 check);

        /// <summary>
        /// Same check as CheckString, but it also returns the converted value as a VARIANT.
        /// </summary>
        void CheckStringVariant(UInt32 objectHandle, string value, Int32 row,
            Int32 col, UInt32 type, out Int32 check,
            [MarshalAs(UnmanagedType.Struct)] out Object variant);

        /// <summary>
        /// Same check as CheckString, but it also returns the converted value as a double.
        /// </summary>
        void CheckStringDouble(UInt32 objectHandle, string value, Int32 row,
            Int32 col, UInt32 type, out Int32 check,
            [MarshalAs(UnmanagedType.Struct)] out Double _double);

        /// <summary>
        /// Sets the double value by time
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="time"></param>
        /// <param name="value"></param>
        /// <param name="row"></param>
        /// <param name="col"></param>
        void SetDoubleValueByTime(UInt32 objectHandle, Int64 time, Double value, Int32 row,
            Int32 col);

        /// <summary>
        /// Sets a value at the specified time
        /// </summary>
        /// <param name="objectHandle"></param>
        /// <param name="time"></param>
        /// <param name="value"></param>
        void SetValueByTime(UInt32 objectHandle, Int64 time, Object value);

        /// <summary>
        /// Marks the host configuration as changed; it takes no arguments.
        /// </summary>
        void SetModified();

        /// <summary>
        /// The buffer handle produced here is passed to the other buffer pointer methods and
        /// released with DeleteBufferPointer.
        /// </summary>
        void CreateBufferPointer(UInt32 objectHandle, ref UInt32 bufferHandle);

        /// <summary>
        /// Positions the buffer pointer at or near the given time according to mode; the time
        /// actually reached is returned in outTime.
        /// </summary>
        void SetBufferPointerByTime(UInt32 bufferHandle, Int64 time, Int32 mode,
            out Int64 outTime);

        /// <summary>
        /// Time is passed by ref, so it carries the start time in and the reached time out.
        /// </summary>
        void MoveBufferPointer(UInt32 bufferHandle, Int32 steps, ref Int64 time);

        /// <summary>
        /// When phys is true the physical value is returned instead of the raw value.
        /// </summary>
        void GetBufferPointerValue(UInt32 bufferHandle, bool phys, ref Double value);
        
        /// <summary>
        /// Ends the life of a handle from CreateBufferPointer; the handle must not be used
        /// afterwards.
        /// </summary>
        void DeleteBufferPointer(UInt32 bufferHandle);
    }

    /// <summary>
    /// Passed as the Int32 handleType to the ICANapeWindowSink12 item information calls, so the
    /// implicit values 0 to 3 must not shift.
    /// </summary>
    public enum ItemInformationHandleType
    {
        eIIHandleNone = 0,
        eIIHandleModule,
        eIIHandleDriver,
        eIIHandleAssociatedDevice
    }

    // Define the interface to be implemented by the GrafX sink object.
    [ComImport
     , InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
     , Guid("C4EF00A7-9874-4296-881B-DB48D8B0B18A")]
    public interface IGrafXSink
    {
        /// <summary>
        /// Callback from the map control; the arguments describe the new scale after a pan or zoom.
        /// </summary>
        void OnMapBoundsHaveChanged(double degreePerPixel, double meterPerPixel, uint pixel);

        /// <summary>
        /// Mouse callbacks pass the object under the cursor as a pointer-sized handle, matching the
        /// UIntPtr handles used by IGrafx.
        /// </summary>
        void OnMouseMove(
            UIntPtr objectHandle,
            UInt16 nFlags,
            Int32 x,
            Int32 y);
        /// <summary>
        /// The mouse handlers below follow the same layout, and their order fixes their vtable
        /// slots.
        /// </summary>
        void OnLButtonDown(
            UIntPtr objectHandle,
            UInt16 nFlags,
            Int32 x,
            Int32 y);
        void OnLButtonUp(
            UIntPtr objectHandle,
            UInt16 nFlags,
            Int32 x,
            Int32 y);
        void OnRButtonDown(
            UIntPtr objectHandle,
            UInt16 nFlags,
            Int32 x,
            Int32 y);

        /// <summary>
        /// Slot order matters here as well; do not move this method above the others.
        /// </summary>
        void OnRButtonUp(
            UIntPtr objectHandle,
            UInt16 nFlags,
            Int32 x,
            Int32 y);
    }

    // Define the interface to be implemented by the GrafX object.
    [ComImport
     , InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
     , Guid("95AF42C1-97BA-4391-8CCC-64FC577426E8")]
    public interface IGrafx : ICANapeActiveX8
    {
        /// <summary>
        /// As a COM interface deriving from ICANapeActiveX8, its slots follow that interface's
        /// methods, so only append new members at the end.
        /// </summary>
        void SetDirectory(string bstr, Int32 reserved);

        // Accepted commands: cmdZoomIn, cmdZoomOut, cmdZoomInFine, cmdZoomOutFine, cmdZoomToAll.
        void ProcessCommand(Int32 commandId, uint reserved);

        /// <summary>
        /// Returns all eight viewport values in one call; the last two give the scale in degrees
        /// and in meters per pixel.
        /// </summary>
        void GetMapViewport(out double pLeftLng, out double pTopLat, out double pRightLng, out double pBottomLat, out double pCenterLng, out double pCenterLat, out double pDegreePerPixel, out double pMetePerPixel);

        /// <summary>
        /// Longitude comes before latitude here, the reverse of the usual lat/lng order.
        /// </summary>
        void CenterPoint(double longitude, double latitude);

        /// <summary>
        /// The flag value selects which template data is returned as a VARIANT.
        /// </summary>
        void GetTemplateInformation([MarshalAs(UnmanagedType.Struct)] out object pTemplateInformation, uint flag);

        /// <summary>
        /// Failure is reported through the pError text rather than an exception, so callers should
        /// check it when the handle is empty.
        /// </summary>
        void CreateObjectFromTemplate(Int32 objectIndex, uint flag, out UIntPtr pObjectHandle, out string pError);

        /// <summary>
        /// Each handle from CreateObjectFromTemplate should be released here once.
        /// </summary>
        void ReleaseObject(UIntPtr objectHandle, uint flag);

        /// <summary>
        /// Property lists are returned per template index, matching the TemplateIndex constants in
        /// Properties.
        /// </summary>
        void GetTemplatePropertyList(Int32 objectIndex, [MarshalAs(UnmanagedType.Struct)] out object pPropertyList);

        void SetMasterObject(UIntPtr objectHandle);

        void CenterObject(UIntPtr objectHandle);

        void SetHighlightedObject(UIntPtr objectHandle);

        /// <summary>
        /// Each property accessor pair must match the property's PropertyType, or the value read
        /// will be wrong.
        /// </summary>
        void GetPropertyValue(UIntPtr objectHandle, Int32 propertyID, out string pPropertyValue);

        void GetPropertyValueOfMemberString(UIntPtr objectHandle, Int32 propertyID, out string pValue);

        void GetPropertyValueOfMemberInt(UIntPtr objectHandle, Int32 propertyID, out int pValue);

        void GetPropertyValueOfMemberDouble(UIntPtr objectHandle, Int32 propertyID, out double pValue);

        void GetPropertyConfigString(UIntPtr objectHandle, Int32 propertyID, out string pConfigString);

        /// <summary>
        /// Returns the value split into raw value, factor and offset; the physical value is usually
        /// raw times factor plus offset, for example 100 times 0.1 plus 2 gives 12.
        /// </summary>
        void GetPropertyValueOfDouble(UIntPtr objectHandle, Int32 propertyID,
            out double pRawValue, out double pFactor, out double pOffset);

        void GetPropertyValueOfString(UIntPtr objectHandle, Int32 propertyID, out string pString);

        /// <summary>
        /// Several values are passed as a single string, with a factor and offset that apply to all
        /// of them.
        /// </summary>
        void GetPropertyValueOfDoubles(UIntPtr objectHandle, Int32 propertyID, out string pValues, out double pFactor, out double pOffset);

        void SetPropertyValue(UIntPtr objectHandle, Int32 propertyID, string propertyValue, uint flag);

        void SetPropertyValueOfMemberString(UIntPtr objectHandle, Int32 propertyID, string val);

        void SetPropertyValueOfMemberInt(UIntPtr objectHandle, Int32 propertyID, Int32 val);

        void SetPropertyValueOfMemberDouble(UIntPtr objectHandle, Int32 propertyID, double val);

        /// <summary>
        /// Failure is reported through the pError text.
        /// </summary>
        void SetPropertyConfigString(UIntPtr objectHandle, Int32 propertyID, string str,
            bool skipInitialization, uint flag, out string pError);

        void SetPropertyValueOfDouble(UIntPtr objectHandle, Int32 propertyID, double val, double fac, double off);

        void SetPropertyValueOfString(UIntPtr objectHandle, Int32 propertyID, string str);

        void SetPropertyValueOfDoubles(UIntPtr objectHandle, Int32 propertyID, string values, double fac, double off);
    }
}
