/*
 * Opens a compiled help file as a COM structured storage through ITStorage and finds the names of
 * its index (.hhk) and table-of-contents (.hhc) elements. The constructor sets both names to
 * empty, opens the storage only if the file exists, and then calls ReadValues to walk the
 * top-level elements. Any exception during construction is swallowed, so the object is always
 * created, and names that were not found stay empty.
 */
using System;
using System.IO;

namespace JaldaNex.Panels.Common
{
    class ChmFileReader
    {
        /// <summary>
        /// Root storage of the help file. It stays null when the file is missing or opening fails,
        /// and ReadValues checks for that.
        /// </summary>
        private HtmlHelpComAccess.IStorage Storage
        {
            get;
            set;
        }

        public string ChmFileName
        {
            get;
            private set;
        }

        public string IndexFileName
        {
            get;
            private set;
        }

        public string TocFileName
        {
            get;
            private set;
        }

        public ChmFileReader(string chmFileName)
        {
            try
            {
                IndexFileName = string.Empty;
                TocFileName = string.Empty;
                // Null input becomes empty, so File.Exists returns false and the name properties
                // are never null.
                ChmFileName = string.IsNullOrEmpty(chmFileName) ? string.Empty : chmFileName;

                // Load stream of original chm file
                if (File.Exists(ChmFileName))
                {
                    HtmlHelpComAccess.ITStorage its = new HtmlHelpComAccess.ITStorageClass() as HtmlHelpComAccess.ITStorage;

                    Storage = its.StgOpenStorage(ChmFileName, System.IntPtr.Zero, HtmlHelpComAccess.STGM_SHARE_DENY_WRITE, System.IntPtr.Zero, 0);

                    ReadValues();
                }
            }
            catch
            {
            }
        }

        private void ReadValues()
        {
            if (Storage != null)
            {
                System.Runtime.InteropServices.ComTypes.STATSTG oSTATSTG;
                int oFetched;
                HtmlHelpComAccess.IEnumSTATSTG oEnum;
                Storage.EnumElements(0, System.IntPtr.Zero, 0, out oEnum);

                // Loop through the elements to find Index (*.hhk) and TOC-file (*.hhc)
                oEnum.Reset();

                // With PreserveSig, Next returns the HRESULT, and only 0 means an element was
                // fetched, so the loop ends when enumeration runs out.
                while (oEnum.Next(1, out oSTATSTG, out oFetched) == 0)
                {
                    // The extension test is case-insensitive because the name is lowercased first.
                    // A later match overwrites an earlier one until both names are known.
                    if (oSTATSTG.pwcsName != null && oSTATSTG.pwcsName.ToLower().EndsWith(".hhk"))
                    {
                        // Get file name of Index
                        IndexFileName = oSTATSTG.pwcsName;
                    }
                    else if (oSTATSTG.pwcsName != null && oSTATSTG.pwcsName.ToLower().EndsWith(".hhc"))
                    {
                        // Get file name of TOC
                        TocFileName = oSTATSTG.pwcsName;
                    }

                    // Stops enumerating as soon as both names are set.
                    if (IndexFileName != string.Empty && TocFileName != string.Empty)
                    {
                        break;
                    }

                    // Guards against a success code reported with no element fetched.
                    if (oFetched == 0)
                    {
                        return;
                    }
                }
            }
        }
    }
}
