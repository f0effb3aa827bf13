// Stand-in for the map ActiveX control's object (the renderer the part's AxGPSxEx drives through IGrafx and whose
// connection points take the part's MapWindowSink): hands out object handles, a fixed viewport and ten templates
// with the property names the part uses; draws nothing.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using JaldaNex.MapWindow;

namespace HostStart.Map016
{
    /// <summary>
    /// The map control's object in memory: IGrafx, and connection points that keep the advised sinks.
    /// </summary>
    public class MapControlObject : IGrafx, IConnectionPointContainer
    {
        private static readonly string[] sPropertyNames =
        {
            "X1", "Y1", "X2", "Y2", "PRIORITY", "IsGPS", "NAME", "RotationAngle", "VISIBLE", "COLOR_FLAG", "COLOR",
            "FillColor", "PEN_WIDTH", "PEN_STYLE", "Bitmap_File", "Bitmap_Index", "Bitmap_Count", "DimWidth",
            "DimHeight", "VALUE", "VALUE_TRANSPARENT", "VALUE_TEXTALIGNMENT", "VALUE_FORMAT", "SIZE", "XArray",
            "YArray", "ZArray"
        };

        private Dictionary<Guid, MapConnectionPoint> mPoints = new Dictionary<Guid, MapConnectionPoint>();

        private long mLastHandle;

        /// <summary>
        /// Every interface id gets a connection point here: it is made on first request and kept in
        /// mPoints, so later requests for the same id get the same point and its sinks. A COM
        /// connection-point container normally reports CONNECT_E_NOCONNECTION for an interface it
        /// does not source, but this stub never refuses one.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            MapConnectionPoint point;
            if (!this.mPoints.TryGetValue(riid, out point))
            {
                point = new MapConnectionPoint(this, riid);
                this.mPoints[riid] = point;
            }
            ppCP = point;
        }

        /// <summary>
        /// Returns null instead of an enumerator over the connection points, unlike the COM
        /// IConnectionPointContainer contract, so a caller here can reach points only through
        /// FindConnectionPoint.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            ppEnum = null;
        }

        public void get_Name(out String name)
        {
            name = "Map";
        }

        public void get_Properties(out Object properties)
        {
            properties = default(Object);
        }

        public void set_Properties(Object properties)
        {
        }

        public void get_Objects(out String[] objects)
        {
            objects = new String[0];
        }

        public void set_Objects(Object objects)
        {
        }

        public void get_Toolbar(out Object cmdIds, out UInt32 bmpId)
        {
            cmdIds = default(Object);
            bmpId = default(UInt32);
        }

        public void get_Menu(out Object cmdIds)
        {
            cmdIds = default(Object);
        }

        public void get_DefWindowSize(out int width, out int height)
        {
            width = default(int);
            height = default(int);
        }

        public void InitLanguage(Int32 countryId, out IntPtr hInstance)
        {
            hInstance = IntPtr.Zero;
        }

        public void DoInit(Int32 reserved)
        {
        }

        public void FinishCANapeInit(long reserved)
        {
        }

        public void StartProcess(long reserved)
        {
        }

        public void InitOnline()
        {
        }

        public void StopProcess(long reserved)
        {
        }

        public void ExitOnline()
        {
        }

        public void IsPrintable()
        {
        }

        public void UpdateOnline(Int64 time)
        {
        }

        public void UpdateValue(UInt32 objHandle)
        {
        }

        public void HasMarker(out Int32 number)
        {
            number = default(Int32);
        }

        public void GetMeasureMode(out Mode_measure mode)
        {
            mode = default(Mode_measure);
        }

        public void SetMeasureMode(Mode_measure mode)
        {
        }

        public void GetMeasureMarkerTime(Int32 marker, out Int64 time)
        {
            time = default(Int64);
        }

        public void SetMeasureMarkerTime(Int32 marker, Int64 time)
        {
        }

        public void OnDeleteObject(UInt32 objHandle)
        {
        }

        public void OnDestroy()
        {
        }

        public void get_CNAName(out String configName)
        {
            configName = default(String);
        }

        public void get_MinWindowSize(out Int32 width, out Int32 height)
        {
            width = default(Int32);
            height = default(Int32);
        }

        public void get_MaxWindowSize(out Int32 width, out Int32 height)
        {
            width = default(Int32);
            height = default(Int32);
        }

        public void SetWorkingDirectory(IntPtr bstr, Int32 reserved)
        {
        }

        public void get_CommandTable(out Object cmd, out UInt32 bitmap)
        {
            cmd = default(Object);
            bitmap = default(UInt32);
        }

        public void InsertObject(UInt32 handle, UInt32 flag, out bool ret)
        {
            ret = default(bool);
        }

        public void GetSelectCriterion(object scptr, UInt32 size)
        {
        }

        public void GetSupportedSymbolType(out Int32 val)
        {
            val = default(Int32);
        }

        public void AcceptDBVariable(Int32 val, out bool ret)
        {
            ret = default(bool);
        }

        public void AcceptObject(Int32 val, out bool ret)
        {
            ret = default(bool);
        }

        public void Print(Int32 hdc, Object cr)
        {
        }

        public void ReplaceObject(UInt32 handle, UInt32 newObjHandle, UInt32 flag)
        {
        }

        public void OnDragOver(UInt32 dwKeyState, ValueType pt, out UInt32 dreff)
        {
            dreff = default(UInt32);
        }

        public void GotDrop(UInt32 dwKeyState, ValueType pt, UInt32 dreff)
        {
        }

        public void SetMDIFrameSize(Int32 x, Int32 y, Int32 width, Int32 height)
        {
        }

        public void SetOverlappedRegion(IntPtr region, UInt32 updateParent)
        {
        }

        public void CreateObject(object properties, UInt32 flag, out UInt32 handle)
        {
            handle = (UInt32)(++this.mLastHandle);
        }

        public void ReleaseObject(UInt32 handle)
        {
        }

        public void SetDirectory(string bstr, Int32 reserved)
        {
        }

        public void ProcessCommand(Int32 commandId, uint reserved)
        {
            this.Commands.Add(commandId);
        }

        public void GetMapViewport(out double pLeftLng, out double pTopLat, out double pRightLng, out double pBottomLat, out double pCenterLng, out double pCenterLat, out double pDegreePerPixel, out double pMetePerPixel)
        {
            pLeftLng = 11.0;
            pTopLat = 48.9;
            pRightLng = 11.4;
            pBottomLat = 48.6;
            pCenterLng = 11.2;
            pCenterLat = 48.75;
            pDegreePerPixel = 0.0005;
            pMetePerPixel = 40.0;
        }

        public void CenterPoint(double longitude, double latitude)
        {
        }

        public void GetTemplateInformation(out object pTemplateInformation, uint flag)
        {
            string[] templates = new string[10];
            for (int i = 0; i < templates.Length; i++)
            {
                templates[i] = "Index=" + (i + 1);
            }
            pTemplateInformation = templates;
        }

        public void CreateObjectFromTemplate(Int32 objectIndex, uint flag, out UIntPtr pObjectHandle, out string pError)
        {
            pObjectHandle = new UIntPtr((ulong)++this.mLastHandle);
            pError = null;
        }

        public void ReleaseObject(UIntPtr objectHandle, uint flag)
        {
        }

        public void GetTemplatePropertyList(Int32 objectIndex, out object pPropertyList)
        {
            string[] list = new string[sPropertyNames.Length];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = "Key=" + sPropertyNames[i] + ";ID=" + (i + 1);
            }
            pPropertyList = list;
        }

        public void SetMasterObject(UIntPtr objectHandle)
        {
        }

        public void CenterObject(UIntPtr objectHandle)
        {
        }

        public void SetHighlightedObject(UIntPtr objectHandle)
        {
        }

        public void GetPropertyValue(UIntPtr objectHandle, Int32 propertyID, out string pPropertyValue)
        {
            pPropertyValue = default(string);
        }

        public void GetPropertyValueOfMemberString(UIntPtr objectHandle, Int32 propertyID, out string pValue)
        {
            pValue = default(string);
        }

        public void GetPropertyValueOfMemberInt(UIntPtr objectHandle, Int32 propertyID, out int pValue)
        {
            pValue = default(int);
        }

        public void GetPropertyValueOfMemberDouble(UIntPtr objectHandle, Int32 propertyID, out double pValue)
        {
            pValue = default(double);
        }

        public void GetPropertyConfigString(UIntPtr objectHandle, Int32 propertyID, out string pConfigString)
        {
            pConfigString = default(string);
        }

        public void GetPropertyValueOfDouble(UIntPtr objectHandle, Int32 propertyID, out double pRawValue, out double pFactor, out double pOffset)
        {
            pRawValue = default(double);
            pFactor = default(double);
            pOffset = default(double);
        }

        public void GetPropertyValueOfString(UIntPtr objectHandle, Int32 propertyID, out string pString)
        {
            pString = default(string);
        }

        public void GetPropertyValueOfDoubles(UIntPtr objectHandle, Int32 propertyID, out string pValues, out double pFactor, out double pOffset)
        {
            pValues = default(string);
            pFactor = default(double);
            pOffset = default(double);
        }

        public void SetPropertyValue(UIntPtr objectHandle, Int32 propertyID, string propertyValue, uint flag)
        {
        }

        public void SetPropertyValueOfMemberString(UIntPtr objectHandle, Int32 propertyID, string val)
        {
        }

        public void SetPropertyValueOfMemberInt(UIntPtr objectHandle, Int32 propertyID, Int32 val)
        {
        }

        public void SetPropertyValueOfMemberDouble(UIntPtr objectHandle, Int32 propertyID, double val)
        {
        }

        public void SetPropertyConfigString(UIntPtr objectHandle, Int32 propertyID, string str, bool skipInitialization, uint flag, out string pError)
        {
            pError = default(string);
        }

        public void SetPropertyValueOfDouble(UIntPtr objectHandle, Int32 propertyID, double val, double fac, double off)
        {
        }

        public void SetPropertyValueOfString(UIntPtr objectHandle, Int32 propertyID, string str)
        {
        }

        public void SetPropertyValueOfDoubles(UIntPtr objectHandle, Int32 propertyID, string values, double fac, double off)
        {
        }
    
        /// <summary>The commands (zoom, calibrate, reset image, ...) the map was given, in order.</summary>
        public readonly List<int> Commands = new List<int>();
    }
}
