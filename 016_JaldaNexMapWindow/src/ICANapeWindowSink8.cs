/*
 * Declares an IUnknown COM interface for global markers, extended save names, object lists,
 * item-information columns and value arrays. Its item-information calls address an item by object
 * handle alone, whereas ICANapeWindowSink12 adds a handle type and a data word. The two
 * GetItemInformationColumnIdList overloads each take their own vtable slot in declaration order,
 * so their order must stay as declared.
 */
using System;
using System.Runtime.InteropServices;

namespace JaldaNex.MapWindow
{
    [ComImport
     , InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
     , Guid("85324ce6-a54f-4d91-aa9b-e9e6a4a48ba3")]
    public interface ICANapeWindowSink8
    {
        void SetGlobalMarkers();

        void GetActiveXSaveNameEx(
            UInt32 objHandle,
            UInt32 flags,
            out String values);

        /// <summary>
        /// The values of what and flags choose the list. It comes back as a VARIANT boxed into
        /// object.
        /// </summary>
        void GetObjectList(
            UInt32 what,
            UInt32 flags,
            [MarshalAs(UnmanagedType.Struct)] out Object values);

        #region get ItemInformation
        void GetIIText(
            UInt32 objHandle,
            Int32 IIDataColumnId,
            out String value);

        void GetIIDesc(
            UInt32 objHandle,
            Int32 IIDataColumnId,
            out String value);

        void GetIIImageIndex(
            UInt32 objHandle,
            Int32 IIDataColumnId,
            out Int32 overlayIndex,
            out Int32 value);

        /// <summary>
        /// Lists the column ids that apply to one object. The GetItemInformationColumn calls
        /// further down describe a column by id alone, without any object.
        /// </summary>
        void GetIIColumnIdList(
             UInt32 objHandle,
            [MarshalAs(UnmanagedType.Struct)] out object IIDataColumnIdList,
            out Int32 value);

        void GetIIControlType(
            UInt32 objHandle,
            Int32 IIDataColumnId,
            out Int32 value);

        void GetIIControlTextList(
            UInt32 objHandle,
            Int32 IIDataColumnId,
            [MarshalAs(UnmanagedType.Struct)] out object IIStringList,
            [MarshalAs(UnmanagedType.Struct)] out object IIIDataList,
            out Int32 value);

        /// <summary>
        /// Unlike the other II getters here, it takes no column id, and its value is a UInt32
        /// rather than the bool of the ICANapeWindowSink12 version.
        /// </summary>
        void GetIIColor(
            UInt32 objHandle,
            out UInt32 textColor,
            out UInt32 bkColor,
            out UInt32 value);

        void GetIISortText(
            UInt32 objHandle,
            Int32 IIDataColumnId,
            out String value);

        void GetIISortValue(
            UInt32 objHandle,
            Int32 IIDataColumnId,
            out Double value);

        /// <summary>
        /// The first overload takes no column id and the second takes IIDataColumnId. Both return
        /// the ids as a VARIANT plus an Int32 value.
        /// </summary>
        void GetItemInformationColumnIdList(
            [MarshalAs(UnmanagedType.Struct)] out object IIColumnIdList,
            out Int32 value);

        void GetItemInformationColumnIdList(
            Int32 IIDataColumnId,
            [MarshalAs(UnmanagedType.Struct)] out object IIColumnIdList,
            out Int32 value);

        void GetItemInformationColumnTitle(
            Int32 IIDataColumnId,
            out String value);

        void GetItemInformationColumnDescription(
            Int32 IIDataColumnId,
            out String value);

        void GetItemInformationColumnWidth(
            Int32 IIDataColumnId,
            out Int32 value);

        void GetItemInformationColumnSortMode(
            Int32 IIDataColumnId,
            out Int32 value);
        #endregion
        
        /// <summary>
        /// Reports values together with slice, row and col counts. GetValueArrayByTime does the
        /// same for a given time and search mode.
        /// </summary>
        void GetValueArray(
            UInt32 objHandle,
            UInt32 flags,
            out double values,
            out Int32 slices,
            out Int32 rows,
            out Int32 cols);

        void GetValueArrayByTime(
            UInt32 objHandle,
            UInt32 flags,
            Int64 time,
            Int32 mode,
            out double values,
            out Int32 slices,
            out Int32 rows,
            out Int32 cols);

        void SetValueArray(
            UInt32 objHandle,
            UInt32 flags,
            out double values,
            out Int32 slices,
            out Int32 rows,
            out Int32 cols);
    }
}
