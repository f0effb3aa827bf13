/*
 * Declares a COM interface, reached through IUnknown rather than dispatch. Through it the map
 * window calls its host to create and release objects bound to displays, read and write their
 * values and colors by position or by time, pause and resume host tasks, and fetch
 * item-information cells. As a ComImport interface, its members map to vtable slots in declaration
 * order, overloads included. Members must not be reordered, inserted or removed unless the native
 * side changes the same way. The value, color and edit-color calls take an object handle together
 * with a display handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace JaldaNex.MapWindow
{
    [ComImport,
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
    Guid("0205c033-1ebc-4c01-8391-4c41b532f35c")]
    public interface ICANapeWindowSink12
    {
        void GetImageList(
            out IntPtr pImageList,
            uint flags);

        /// <summary>
        /// Returns two handles: pObjectHandle for the object and pDisplayHandle for its binding to
        /// displayIdentifier. Keep both, since ReleaseObject and the value and color calls expect
        /// the pair.
        /// </summary>
        void CreateObject(
            string objectString,
            string displayIdentifier,
            out uint pObjectHandle,
            out uint pDisplayHandle,
            uint bNormal = 0); // bNormal must be FALSE if GrafX object is created for display - must be set to TRUE if it is an event

        /// <summary>
        /// Differs from the overload above only in the type of bNormal, and takes its own vtable
        /// slot.
        /// </summary>
        void CreateObject(
            string objectString,
            string displayIdentifier,
            out uint pObjectHandle,
            out uint pDisplayHandle,
            int bNormal = 0); // bNormal must be FALSE if GrafX object is created for display - must be set to TRUE if it is an event

        void ReleaseObject(
            uint objectHandle,
            uint displayHandle);

        /// <summary>
        /// The display handle for the new identifier comes back through pDisplayHandle instead of
        /// displayHandle being changed in place.
        /// </summary>
        void SetDisplayIdentifier(
            uint displayHandle,
            string displayIdentifier,
            out uint pDisplayHandle);

        void GetDisplayIdentifier(
            ulong displayHandle,
            out string pDisplayIdentifier);

        /// <summary>
        /// Row and col address one element of the object. GetValueStringByTime below adds a time
        /// and a search mode, like the by-time calls of ICANapeWindowSink.
        /// </summary>
        void GetValueString(
            uint objectHandle,
            uint displayHandle,
            out string pValueString,
            Int32 row,
            Int32 col,
            Int32 unit);

        void GetValueStringByTime(
            uint objectHandle,
            uint displayHandle,
            Int64 time,
            Int32 mode,
            out string pValueString,
            Int32 row,
            Int32 col,
            Int32 unit);

        void GetValueFormat(
            uint objectHandle,
            uint displayHandle,
            out int pFormat);

        /// <summary>
        /// Writes a plain double into the element at row and col of the object bound to the given
        /// display.
        /// </summary>
        void SetValue(
            uint objectHandle,
            uint displayHandle,
            double newValue,
            int row,
            int col);

        /// <summary>
        /// The display handles travel as a VARIANT holding an array of uint, like the other lists
        /// of this sink.
        /// </summary>
        void BeginDrag(
            [MarshalAs(UnmanagedType.Struct)] object displayHandles);

        void GetColor(
            uint objectHandle,
            uint displayHandle,
            out uint pColor,
            int row,
            int col);

        void GetColorByTime(
            UInt32 objectHandle,
            UInt32 displayHandle,
            Int64 time,
            Int32 mode,
            out uint pColor,
            int row,
            int col);

        void OnEditColorFunction(
            IntPtr hWnd,
            uint objectHandle,
            uint displayHandle);

        /// <summary>
        /// ContinueTasks is the counterpart call. Neither gives reserved any meaning on this side.
        /// </summary>
        void PauseTasks(
            uint reserved);

        void ContinueTasks(
            uint reserved);

        #region IItemInformationSink
        /// <summary>
        /// Each item-information call takes the object handle, a numeric handleType, a data word
        /// and a column id, and returns one cell for that column. Unlike the ICANapeWindowSink8
        /// versions, handleType and data further qualify which item is meant.
        /// </summary>
        void GetIIText(
            UInt32 objectHandle,
            Int32 handleType,
            uint data,
            Int32 IIDataColumnId,
            out String value);

        void GetIIDesc(
            UInt32 objectHandle,
            Int32 handleType,
            uint data,
            Int32 IIDataColumnId,
            out String value);

        void GetIIImageIndex(
            UInt32 objectHandle,
            Int32 handleType,
            uint data,
            Int32 IIDataColumnId,
            out Int32 overlayIndex,
            out Int32 value);

        void GetIIControlType(
            UInt32 objectHandle,
            Int32 handleType,
            uint data,
            Int32 IIDataColumnId,
            out Int32 value);

        void GetIIControlSwitch(
            UInt32 objectHandle,
            Int32 handleType,
            uint data,
            Int32 IIDataColumnId,
            out Int32 value);

        /// <summary>
        /// Both lists arrive as VARIANTs boxed into object, and the caller must cast them to the
        /// array type it expects.
        /// </summary>
        void GetIIControlTextList(
            UInt32 objectHandle,
            Int32 handleType,
            uint data,
            Int32 IIDataColumnId,
            [MarshalAs(UnmanagedType.Struct)] out object IIStringList,
            [MarshalAs(UnmanagedType.Struct)] out object IIIDataList,
            out Int32 value);

        /// <summary>
        /// Returns the text and background colors, plus a bool in value.
        /// </summary>
        void GetIIColor(
            UInt32 objectHandle,
            Int32 handleType,
            uint data,
            Int32 IIDataColumnId,
            out uint textColor,
            out uint bkColor,
            out bool value);

        /// <summary>
        /// Sort text and sort value give the key a column is ordered by, as a string or as a
        /// double.
        /// </summary>
        void GetIISortText(
            UInt32 objectHandle,
            Int32 handleType,
            uint data,
            Int32 IIDataColumnId,
            out String value);

        void GetIISortValue(
            UInt32 objectHandle,
            Int32 handleType,
            uint data,
            Int32 IIDataColumnId,
            out Double value);
        #endregion
    }
}
