using System;
using System.Runtime.InteropServices;
using System.Security;

namespace JaldaNex.Panels.Common
{
    // Note: If you are using translation tools, type library import
    // (both tlbimp.exe and #import) is currently not supported. These
    // tools crash when importing the type library. Start with the
    // Default Interfaces option to get a close solution that you 
    // can then modify yourself as you need.

    public class HtmlHelpComAccess
    {
        /// <summary>
        /// STGM values are bit flags OR-ed into one grfMode argument. Access mode lives in the two
        /// lowest bits. READ is 0, so any mode without WRITE or READWRITE is read access and cannot
        /// be detected with &amp;.
        /// </summary>
        public static int STGM_READ = 0x00000000;
        /// <summary>
        /// WRITE and READWRITE are alternatives. Combining them gives 0x3, which matches none of
        /// these constants.
        /// </summary>
        public static int STGM_WRITE = 0x00000001;
        public static int STGM_READWRITE = 0x00000002;

        /// <summary>
        /// Sharing modes share the bits 0x70, and exactly one is chosen. DENY_READ 0x30 contains
        /// the bits of DENY_WRITE 0x20 and EXCLUSIVE 0x10. To read back a sharing mode, mask with
        /// 0x70 and compare for equality; a single &amp; test is not enough.
        /// </summary>
        public static int STGM_SHARE_DENY_NONE = 0x00000040;
        public static int STGM_SHARE_DENY_READ = 0x00000030;
        /// <summary>
        /// ChmFileReader passes this value alone, which with READ = 0 makes grfMode 0x20.
        /// </summary>
        public static int STGM_SHARE_DENY_WRITE = 0x00000020;
        public static int STGM_SHARE_EXCLUSIVE = 0x00000010;
        public static int STGM_PRIORITY = 0x00040000;

        /// <summary>
        /// Creation flags: CREATE is 0x1000, CONVERT is 0x20000, and FAILIFTHERE is 0, the default
        /// when neither is set.
        /// </summary>
        public static int STGM_CREATE = 0x00001000;
        public static int STGM_CONVERT = 0x00020000;
        public static int STGM_FAILIFTHERE = 0x00000000;
        /// <summary>
        /// DIRECT is 0, the default when TRANSACTED 0x10000 is absent, so it too cannot be tested
        /// with &amp;.
        /// </summary>
        public static int STGM_DIRECT = 0x00000000;
        public static int STGM_TRANSACTED = 0x00010000;

        /// <summary>
        /// Independent single bits above the access, sharing and creation groups, OR-ed on top of
        /// those choices.
        /// </summary>
        public static int STGM_NOSCRATCH = 0x00100000;
        public static int STGM_NOSNAPSHOT = 0x00200000;
        public static int STGM_SIMPLE = 0x08000000;

        public static int STGM_DIRECT_SWMR = 0x00400000;
        public static int STGM_DELETEONRELEASE = 0x04000000;


        /// <summary>
        /// ComImport interfaces are called by vtable slot, in declaration order after the IUnknown
        /// methods. Members must keep this order, and none may be inserted or removed. The Guid
        /// must equal the interface ID the native object answers, or the cast to this type fails.
        /// PreserveSig hands the HRESULT back as the return value instead of raising an exception,
        /// with 0 meaning success.
        /// </summary>
        [ComImport, Guid("0000000D-0000-0000-C000-000000000046"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        SuppressUnmanagedCodeSecurity]
        public interface IEnumSTATSTG
        {
            /// <summary>
            /// Because rgelt holds a single STATSTG, celt must be 1. Returns 0 only when every
            /// requested element was fetched, and pceltFetched then equals celt. A nonzero return
            /// means the enumeration has no more elements.
            /// </summary>
            [PreserveSig]
            int Next(
                [In, MarshalAs(UnmanagedType.U4)] int celt,
                // Pointer to a buffer the enumerator object will fill in with information 
                // (STATSTG's) about each of the next celt elements.
                [Out] out System.Runtime.InteropServices.ComTypes.STATSTG rgelt,
                // Pointer to the number of STATSTG returned in rgelt
                [Out] out int pceltFetched
            );

            /// <summary>
            /// Moves past celt elements without returning them. Returns nonzero when fewer than
            /// celt remained.
            /// </summary>
            [PreserveSig]
            int Skip(
                [In, MarshalAs(UnmanagedType.U4)] int celt
            );

            /// <summary>
            /// Moves back to the first element. ChmFileReader calls it before its first Next.
            /// </summary>
            [PreserveSig]
            int Reset();

            /// <summary>
            /// The copy starts at this enumerator's current position and then advances
            /// independently.
            /// </summary>
            [PreserveSig]
            int Clone(
                [Out] out IEnumSTATSTG newEnum
            );
        }

        /// <summary>
        /// The same fixed slot order applies here. Offsets and lengths are marshaled as 64-bit
        /// values (U8) and byte counts as 32-bit values (U4); changing a width shifts every later
        /// argument.
        /// </summary>
        [ComImport, Guid("0000000a-0000-0000-C000-000000000046"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface ILockBytes
        {
            // Reads at least cb bytes starting at byte offset ulOffset.
            [PreserveSig]
            int ReadAt(
                [In, MarshalAs(UnmanagedType.U8)] long ulOffset,
                [Out] out IntPtr pv,
                [In, MarshalAs(UnmanagedType.U4)] int cb
            );

            // Writes at least cb bytes of data beginning at byte offset ulOffset.
            [PreserveSig]
            int WriteAt(
                [In, MarshalAs(UnmanagedType.U8)] long ulOffset,
                [In] IntPtr /* ptr */ pv /* came in as void */,
                [In, MarshalAs(UnmanagedType.U4)] int cb);

            // Ensures that any changes made to an ILockBytes object are physically written to the underlying storage.
            [PreserveSig]
            void Flush();

            // Changes the size of the object's storage.
            [PreserveSig]
            void SetSize(
                [In, MarshalAs(UnmanagedType.U8)] long cb
            );

            // Restricts access to a specified range of bytes in the ILockBytes object. 
            // A caller might call LockRegion to support multiple reads with exclusive writes
            // or multiple writes and a single read.
            [PreserveSig]
            void LockRegion(
                [In, MarshalAs(UnmanagedType.U8)] long libOffset,
                [In, MarshalAs(UnmanagedType.U8)] long cb,
                [In, MarshalAs(UnmanagedType.U4)] int dwLockType
            );

            // Removes the access restriction on a range of bytes previously restricted with ILockBytes::LockRegion.
            [PreserveSig]
            void UnlockRegion(
                [In, MarshalAs(UnmanagedType.U8)] long libOffset,
                [In, MarshalAs(UnmanagedType.U8)] long cb,
                [In, MarshalAs(UnmanagedType.U4)] int dwLockType
            );

            // Retrieves the STATSTG structure for this ILockBytes object.
            [PreserveSig]
            void Stat(
                // Pointer to where this method puts the STATSTG structure.
                ref System.Runtime.InteropServices.ComTypes.STATSTG pstatstg,
                // Members of the STATSTG structure that this method does not return, thus saving a memory allocation operation.
                [In, MarshalAs(UnmanagedType.U4)] int grfStatFlag
            );
        }

        /// <summary>
        /// Root or nested storage of a compound file, with the same fixed slot order. Names travel
        /// as BSTR. ChmFileReader reaches stream names through EnumElements and the pwcsName field
        /// of each returned STATSTG.
        /// </summary>
        [ComImport, Guid("0000000B-0000-0000-C000-000000000046"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        SuppressUnmanagedCodeSecurity]
        public interface IStorage
        {
            // Creates and opens a new stream object with the specified name contained in this storage object.
            [return: MarshalAs(UnmanagedType.Interface)]
            [PreserveSig]
            System.Runtime.InteropServices.ComTypes.IStream CreateStream(
                // Pointer to a leading '\0'-terminated array of characters that contains the name of the new stream to create.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsName,
                // Access mode value from the STGM enumeration that specifies the access mode to use for the new stream. 
                [In, MarshalAs(UnmanagedType.U4)] int grfMode,
                // This parameter is reserved and must be 0.
                [In, MarshalAs(UnmanagedType.U4)] int reserved1,
                // This parameter is reserved and must be 0.
                [In, MarshalAs(UnmanagedType.U4)] int reserved2
            );

            // Opens an existing stream object within this storage object in the specified access mode.
            [return: MarshalAs(UnmanagedType.Interface)]
            System.Runtime.InteropServices.ComTypes.IStream OpenStream(
                // Pointer to a '\0'-terminated array of characters containing the name of the stream to open.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsName, /* void PTR */
                // Reserved for future use; must be NULL.
                IntPtr reserved1,
                // Access mode in which to open the stream.
                // (0x00000000; or 0x00000010; //http://msdn.microsoft.com/en-us/library/windows/desktop/aa380014(v=vs.85).aspx)
                [In, MarshalAs(UnmanagedType.U4)] int grfMode,
                // Reserved; must be zero.
                [In, MarshalAs(UnmanagedType.U4)] int reserved2
            );

            // Creates and opens a new storage object nested within this storage object.
            [return: MarshalAs(UnmanagedType.Interface)]
            [PreserveSig]
            IStorage CreateStorage(
                // Pointer to a 0-terminated name for the new storage, or NULL if stgfmt is STGFMT_ANY. If pwcsName is NULL, create the storage as transacted temporary storage.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsName,
                // Access mode value from the STGM enumeration that specifies the access mode to use for the new storage.
                // (0x00001012; //http://msdn.microsoft.com/en-us/library/windows/desktop/aa380014(v=vs.85).aspx)
                [In, MarshalAs(UnmanagedType.U4)] int grfMode,
                // This parameter is reserved and must be 0.
                [In, MarshalAs(UnmanagedType.U4)] int reserved1,
                // This parameter is reserved and must be 0.
                [In, MarshalAs(UnmanagedType.U4)] int reserved2
            );

            // Opens an existing storage object with the specified name in the specified access mode.
            [return: MarshalAs(UnmanagedType.Interface)]
            [PreserveSig]
            IStorage OpenStorage(
                // Pointer to a 0-terminated and with leading '\0' name for the existing storage object, or NULL if stgfmt is STGFMT_STORAGE and this is the open root of a compound file.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsName, /* void PTR */
                // Pointer to the previously opened priority-mode storage object from which this method creates a new storage object.
                IntPtr pstgPriority,
                // Access mode value from the STGM enumeration that specifies the access mode to use for the new storage object.
                // (STGM_CREATE | STGM_READWRITE | STGM_SHARE_EXCLUSIVE;   //http://msdn.microsoft.com/en-us/library/windows/desktop/aa380014(v=vs.85).aspx)
                [In, MarshalAs(UnmanagedType.U4)] int grfMode,
                // Pointer to an array of pointers, each pointing to a leading '\0'-terminated name in priority-mode storage that this storage object must exclude while reopening the storage in priority mode.
                IntPtr snbExclude,
                // This parameter is reserved and must be 0.
                [In, MarshalAs(UnmanagedType.U4)] int reserved
            );

            // Copies the entire contents of an open storage object to another storage object.
            [PreserveSig]
            void CopyTo(
                [In] int ciidExclude, /* specifies the number of IIDs in the array of IID pointed to by rgiidExclude */
                [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgiidExclude,
                [In] IntPtr snbExclude, /* points to a SNB structure containing the names of the elements in the storage object to exclude during the copy process. Can be NULL. */
                [In, MarshalAs(UnmanagedType.Interface)] IStorage pstgDest
            );

            // Copies or moves a substorage or stream from this storage object to another storage object.
            [PreserveSig]
            void MoveElementTo(
                // Pointer to a leading '\0'-terminated string containing the name of the source object within this storage object.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsName,
                // Pointer to the destination IStorage object.
                [In, MarshalAs(UnmanagedType.Interface)] IStorage pstgDest,
                // Pointer to a leading '\0'-terminated string containing the new name of the element in its destination.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsNewName,
                // Flag that specifies a copy or move operation. Values are taken from the STGMOVE enumeration.
                [In, MarshalAs(UnmanagedType.U4)] int grfFlags
            );

            // Ensures that any changes made to a storage object open in transacted mode are reflected in the parent storage.
            [PreserveSig]
            void Commit(
                [In] int grfCommitFlags
            );

            // Discards all changes that have been made to a storage object open in transacted mode since the last call to IStorage::Commit.
            [PreserveSig]
            void Revert();

            // Returns an enumerator object that can be used to enumerate the storage and stream objects contained within this storage object.
            [PreserveSig]
            int EnumElements(
                // Reserved for future use; must be zero.
                [In, MarshalAs(UnmanagedType.U4)] int reserved1,
                // Reserved for future use; must be NULL.
                [In] IntPtr reserved2, // void PTR
                // Reserved for future use; must be zero.
                [In, MarshalAs(UnmanagedType.U4)] int reserved3,
                // Address of output variable that receives the IEnumSTATSTG interface pointer for the enumeration object created with this call.
                [Out, MarshalAs(UnmanagedType.Interface)] out IEnumSTATSTG ppenum
            );

            // Deletes the specified storage or stream from this storage object.
            [PreserveSig]
            void DestroyElement(
                // Pointer to the name of the substorage or stream to delete.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsName
            );

            // Renames the specified storage or stream within the parent storage object.
            [PreserveSig]
            void RenameElement(
                // Pointer to a leading '\0'-terminated string containing the Element to be renamed.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsOldName,
                // Pointer to an array of characters containing the new name for pwcsOldName.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsNewName
            );

            // Sets the modification, access, and creation times for the storage object specified.
            [PreserveSig]
            void SetElementTimes(
                // Pointer to a leading '\0'-terminated string containing the name of an element in storage.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsName,
                // Pointer to the new creation time for the element.
                [In] System.Runtime.InteropServices.ComTypes.FILETIME pctime,
                // Pointer to the new access time for the element.
                [In] System.Runtime.InteropServices.ComTypes.FILETIME patime,
                // Pointer to the new modification time for the element.
                [In] System.Runtime.InteropServices.ComTypes.FILETIME pmtime
            );

            // Assigns the specified class identifier (CLSID) to this storage object.
            [PreserveSig]
            void SetClass(
                // Class identifier to be assigned to the storage object.
                [In] ref Guid clsid
            );

            // Stores 32 bits of state or state change information in a storage object.
            [PreserveSig]
            void SetStateBits(
                // State information to set.
                [In] int grfStateBits,
                // Bit mask indicating which bits in grfStateBits to change.
                [In] int grfMask
            );

            // Retrieves the STATSTG structure for this open storage object.
            [PreserveSig]
            int Stat(
                // Pointer to where this method puts the STATSTG structure.
                [Out] out System.Runtime.InteropServices.ComTypes.STATSTG pStatStg,
                // Members of the STATSTG structure that this method does not return, thus saving a memory allocation operation
                [In, MarshalAs(UnmanagedType.U4)] int grfStatFlag /* Hidden  = &H1 */

            );
        } //end of interface IStorage


        /// <summary>
        /// Passed by value to SetControlData and DefaultControlData. The default sequential layout
        /// keeps the fields in declaration order, so reordering them changes what the native side
        /// receives.
        /// </summary>
        [ComVisible(false)]
        public struct ITS_Control_Data
        {
            public int cdwControlData;
            public int adwControlData;
        }


        /// <summary>
        /// Opens a compound file such as a .chm as a storage. The as-cast in ChmFileReader gives
        /// null if the created object does not answer this Guid. StgOpenStorage is called there
        /// with zero for both pointers and the reserved value.
        /// </summary>
        [ComImport,
        Guid("88CC31DE-27AB-11D0-9DF9-00A0C922E6EC"),
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
        SuppressUnmanagedCodeSecurity]
        public interface ITStorage
        {
            // Creates a docfile.

            [return: MarshalAs(UnmanagedType.Interface)]
            [PreserveSig]
            IStorage StgCreateDocfile(
                // Pointer to the name of the new file.
                [In, MarshalAs(UnmanagedType.BStr)]  string pwcsName,
                // Combination of values from the STGM enumeration that specifies the access mode to use for the root storage.

                [In] int grfMode,
                // This parameter is reserved and must be 0.
                [In] int reserved);

            // Creates a docfile on a byte array in memory.
            [return: MarshalAs(UnmanagedType.Interface)]
            [PreserveSig]
            IStorage StgCreateDocfileOnILockBytes(
                // Pointer to the ILockBytes implementation on which to create the file.
                [In] ILockBytes plkbyt,
                // Combination of values from the STGM enumeration that specifies the access mode for the new file.
                [In] int grfMode,
                // Reserved; must be zero.
                [In] int reserved);

            // Determines whether the specified file is a compound file.
            [PreserveSig]
            int StgIsStorageFile(
                // Pointer to a leading '\0'-terminated string containing the name of the file.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsName); // HRESULT 

            // Determines whether a supplied ILockBytes pointer points to a valid compound file. 
            [PreserveSig]
            int StgIsStorageILockBytes(
                // Pointer to the byte array object that might contain the compound file.
                [In] ILockBytes plkbyt); // HRESULT

            // Opens an existing storage object with the specified name in the specified access mode.
            [return: MarshalAs(UnmanagedType.Interface)]
            IStorage StgOpenStorage(
                // Pointer to a '\0'-terminated array of characters identifying the storage file to open.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsName, /* void PTR */
                // Must be NULL.
                [In] IntPtr pstgPriority,
                // Access mode in which to open the storage file.
                [In, MarshalAs(UnmanagedType.U4)] int grfMode,
                // Must be NULL.
                [In] IntPtr snbExclude,
                // Reserved; must be zero.
                [In, MarshalAs(UnmanagedType.U4)] int reserved
            );

            // Opens a storage object on an ILockBytes byte array object.
            [return: MarshalAs(UnmanagedType.Interface)]
            [PreserveSig]
            IStorage StgOpenStorageOnILockBytes(
                // Pointer to the ILockBytes implementation on which to open the file.
                [In] ILockBytes plkbyt,
                // Must be NULL.
                [In] IStorage pStgPriority,
                // Access mode in which to open the storage file.
                [In] int grfMode,
                // Must be NULL.
                [In] IntPtr snbExclude,
                // Reserved; must be zero.
                [In] int reserved
            );

            // Sets the modification, access, and creation times for the storage file specified.
            [PreserveSig]
            int StgSetTimes(
                // Pointer to a leading '\0'-terminated string containing the name of an element in storage.
                [In, MarshalAs(UnmanagedType.BStr)] string lpszName,
                // Pointer to the new creation time for the storage file.
                [In] System.Runtime.InteropServices.ComTypes.FILETIME pctime,
                // Pointer to the new access time for the storage file.
                [In] System.Runtime.InteropServices.ComTypes.FILETIME patime,
                // Pointer to the new modification time for the storage file.
                [In] System.Runtime.InteropServices.ComTypes.FILETIME pmtime);

            // Hints to the storage object that it can cache or uncache data in certain situations. 
            [PreserveSig]
            int SetControlData(
                // Pointer to an ITS_Control_Data structure that holds the control data
                ITS_Control_Data pControlData);


            // Retrieves the current control data value. If callback functions are supported, the optimal file content will be returned.
            [PreserveSig]
            int DefaultControlData(
                // Pointer to an ITS_Control_Data structure that holds the control data.
                ITS_Control_Data ppControlData);


            // Copies a specified storage file to a destination, with optional content reorganization.
            [PreserveSig]
            int Compact(
                // Pointer to a leading '\0'-terminated string that holds the name of the file to compact.
                [In, MarshalAs(UnmanagedType.BStr)] string pwcsName,
                // Integer that specifies the level of file content reorganization. 
                [In] int iLev);

        } // end of interface ITStorage

        /// <summary>
        /// The COM class that implements ITStorage (itss.dll); ChmFileReader creates it.
        /// </summary>
        [ComImport,
        Guid("5D02926A-212E-11D0-9DF9-00A0C922E6EC")]
        public class ITStorageClass
        {
        }
    }

}
