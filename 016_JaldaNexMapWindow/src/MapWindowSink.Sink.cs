// The COM sink members of the map window that the map control calls and that the map window does not use: they
// report "nothing here" (default values).
using System;

namespace JaldaNex.MapWindow
{
    public partial class MapWindowSink
    {
        /// <summary>
        /// Nanoseconds in a second (the time unit of the measurement).
        /// </summary>
        public const long cNanoSecondsPerSec = 1000000000L;

        /// <summary>
        /// ICANapeWindowSink.GetOnlineOfflineMode: the map window shows online and offline positions.
        /// </summary>
        public void GetOnlineOfflineMode(out OnlineOfflineMode mode)
        {
            mode = OnlineOfflineMode.Both;
        }

        /// <summary>
        /// ICANapeWindowSink.GetCountDevices: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetCountDevices(DriverTypes driverType, out Int32 count)
        {
            count = default(Int32);
        }

        /// <summary>
        /// ICANapeWindowSink.SetupModule: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetupModule(string deviceName, DriverTypes driverTyp, out string outDeviceName, out UInt32 deviceHandle)
        {
            outDeviceName = default(string);
            deviceHandle = default(UInt32);
        }

        /// <summary>
        /// ICANapeWindowSink.CreateObject: the map window has no such object (defaults are returned).
        /// </summary>
        public void CreateObject(string objectString, out UInt32 objectHandle)
        {
            objectHandle = default(UInt32);
        }

        /// <summary>
        /// ICANapeWindowSink.ReleaseObject: the map window has no such object (defaults are returned).
        /// </summary>
        public void ReleaseObject(UInt32 objectHandle)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.GetActiveXSaveName: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetActiveXSaveName(UInt32 objectHandle, out string objectString)
        {
            objectString = default(string);
        }

        /// <summary>
        /// ICANapeWindowSink.GetActiveXDisplayName: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetActiveXDisplayName(UInt32 objectHandle, Int32 flag, out string displayName, ref UInt32 type)
        {
            displayName = default(string);
        }

        /// <summary>
        /// ICANapeWindowSink.GetObjectInfo: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetObjectInfo(UInt32 objectHandle, out ObjectInfo info)
        {
            info = default(ObjectInfo);
        }

        /// <summary>
        /// ICANapeWindowSink.SelectFromOfflineFile: the map window has no such object (defaults are returned).
        /// </summary>
        public void SelectFromOfflineFile(IntPtr hWnd, string reserved, out UInt32 objectHandle, UInt32 flags)
        {
            objectHandle = default(UInt32);
        }

        /// <summary>
        /// ICANapeWindowSink.SelectFromMeaList: the map window has no such object (defaults are returned).
        /// </summary>
        public void SelectFromMeaList(IntPtr hWnd, string reserved, out UInt32 objectHandle, UInt32 dataType)
        {
            objectHandle = default(UInt32);
        }

        /// <summary>
        /// ICANapeWindowSink.SelectFromDevice: the map window has no such object (defaults are returned).
        /// </summary>
        public void SelectFromDevice(IntPtr hWnd, string reserved1, out UInt32 objectHandle, UInt32 reserved2)
        {
            objectHandle = default(UInt32);
        }

        /// <summary>
        /// ICANapeWindowSink.SelectScript: the map window has no such object (defaults are returned).
        /// </summary>
        public void SelectScript(IntPtr hWnd, string reserved1, out UInt32 objectHandle, UInt32 reserved2)
        {
            objectHandle = default(UInt32);
        }

        /// <summary>
        /// ICANapeWindowSink.SelectOfflineFile: the map window has no such object (defaults are returned).
        /// </summary>
        public void SelectOfflineFile(IntPtr hWnd, out string fileName)
        {
            fileName = default(string);
        }

        /// <summary>
        /// ICANapeWindowSink.GetDoubleValue: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetDoubleValue(UInt32 objectHandle, out Double value, Int32 row, Int32 col)
        {
            value = default(Double);
        }

        /// <summary>
        /// ICANapeWindowSink.GetPhysValue: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetPhysValue(UInt32 objectHandle, ref Double value, Int32 row, Int32 col)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.GetPhysString: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetPhysString(UInt32 objectHandle, out string value, Int32 row, Int32 col)
        {
            value = default(string);
        }

        /// <summary>
        /// ICANapeWindowSink.GetColor: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetColor(UInt32 objectHandle, out uint value, Int32 row, Int32 col)
        {
            value = default(uint);
        }

        /// <summary>
        /// ICANapeWindowSink.GetDoubleValueByTime: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetDoubleValueByTime(UInt32 objectHandle, Int64 time, Int32 mode, out Double value)
        {
            value = default(Double);
        }

        /// <summary>
        /// ICANapeWindowSink.GetPhysValueByTime: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetPhysValueByTime(UInt32 objectHandle, Int64 time, Int32 mode, out Double value)
        {
            value = default(Double);
        }

        /// <summary>
        /// ICANapeWindowSink.GetPhysStringByTime: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetPhysStringByTime(UInt32 objectHandle, Int64 time, Int32 mode, out String value)
        {
            value = default(String);
        }

        /// <summary>
        /// ICANapeWindowSink.GetColorByTime: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetColorByTime(UInt32 objectHandle, Int64 time, Int32 mode, out UInt32 value)
        {
            value = default(UInt32);
        }

        /// <summary>
        /// ICANapeWindowSink.GetTime: the map window keeps no buffer of its own, so the time asked for is the time.
        /// </summary>
        public void GetTime(UInt32 objectHandle, Int64 time, Int32 steps, Int32 mode, out Int64 outTime)
        {
            outTime = time;
        }

        /// <summary>
        /// ICANapeWindowSink.SetGlobalCursor: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetGlobalCursor(Int64 time)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.SetDoubleValue: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetDoubleValue(UInt32 objectHandle, Double value, Int32 row, Int32 col)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.CheckDoubleValue: the map window has no such object (defaults are returned).
        /// </summary>
        public void CheckDoubleValue(UInt32 objectHandle, Double value, Int32 row, Int32 col, out Int32 check)
        {
            check = default(Int32);
        }

        /// <summary>
        /// ICANapeWindowSink.SetPhysValue: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetPhysValue(UInt32 objectHandle, Double value, Int32 row, Int32 col)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.CheckPhysValue: the map window has no such object (defaults are returned).
        /// </summary>
        public void CheckPhysValue(UInt32 objectHandle, double value, Int32 row, Int32 col, out Int32 check)
        {
            check = default(Int32);
        }

        /// <summary>
        /// ICANapeWindowSink.SetValue: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetValue(UInt32 objectHandle, Object value)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.SetValue: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetValue(UInt32 objectHandle, Object value, Int32 row, Int32 col)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.SetString: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetString(UInt32 objectHandle, string value, Int32 row, Int32 col, UInt32 type)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.CheckString: the map window has no such object (defaults are returned).
        /// </summary>
        public void CheckString(UInt32 objectHandle, string value, Int32 row, Int32 col, UInt32 type, out Int32 check)
        {
            check = default(Int32);
        }

        /// <summary>
        /// ICANapeWindowSink.CheckStringVariant: the map window has no such object (defaults are returned).
        /// </summary>
        public void CheckStringVariant(UInt32 objectHandle, string value, Int32 row, Int32 col, UInt32 type, out Int32 check, out Object variant)
        {
            check = default(Int32);
            variant = default(Object);
        }

        /// <summary>
        /// ICANapeWindowSink.CheckStringDouble: the map window has no such object (defaults are returned).
        /// </summary>
        public void CheckStringDouble(UInt32 objectHandle, string value, Int32 row, Int32 col, UInt32 type, out Int32 check, out Double _double)
        {
            check = default(Int32);
            _double = default(Double);
        }

        /// <summary>
        /// ICANapeWindowSink.SetDoubleValueByTime: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetDoubleValueByTime(UInt32 objectHandle, Int64 time, Double value, Int32 row, Int32 col)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.SetValueByTime: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetValueByTime(UInt32 objectHandle, Int64 time, Object value)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.CreateBufferPointer: the map window has no such object (defaults are returned).
        /// </summary>
        public void CreateBufferPointer(UInt32 objectHandle, ref UInt32 bufferHandle)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.SetBufferPointerByTime: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetBufferPointerByTime(UInt32 bufferHandle, Int64 time, Int32 mode, out Int64 outTime)
        {
            outTime = default(Int64);
        }

        /// <summary>
        /// ICANapeWindowSink.MoveBufferPointer: the map window has no such object (defaults are returned).
        /// </summary>
        public void MoveBufferPointer(UInt32 bufferHandle, Int32 steps, ref Int64 time)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.GetBufferPointerValue: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetBufferPointerValue(UInt32 bufferHandle, bool phys, ref Double value)
        {
        }

        /// <summary>
        /// ICANapeWindowSink.DeleteBufferPointer: the map window has no such object (defaults are returned).
        /// </summary>
        public void DeleteBufferPointer(UInt32 bufferHandle)
        {
        }

        /// <summary>
        /// ICANapeWindowSink4.GetTimeByMultimediaSamplePos: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetTimeByMultimediaSamplePos(uint objectHandle, double movietime, out Int64 pValue, uint reserved)
        {
            pValue = default(Int64);
        }

        /// <summary>
        /// ICANapeWindowSink4.GetObjectInfoEx: the map window has no such object (defaults are returned).
        /// </summary>
        public void GetObjectInfoEx(uint objectHandle, out IntPtr info, out int infoSize, uint flags)
        {
            info = default(IntPtr);
            infoSize = default(int);
        }

        /// <summary>
        /// ICANapeWindowSink4.SetFocus: the map window has no such object (defaults are returned).
        /// </summary>
        public void SetFocus(uint reserved)
        {
        }

        /// <summary>
        /// ICANapeWindowSink4.HasFocus: the map window has no such object (defaults are returned).
        /// </summary>
        public void HasFocus(uint reserved)
        {
        }
    }
}
