// Stand-in for the maker's MDF4 file library (namespace Vector.Mdf4LibDotNet), which wraps native code.
// The library needs a licence: Init keeps no key as valid, so the file manager opens no file.
using System;
using System.IO;

namespace Vector.Mdf4LibDotNet
{
    public class VMdf4Lib : IDisposable
    {
        private bool mIsLicensed;

        public ErrorCode Init(string vendor, string customerId, string licenseKey, string licenseFile, bool allowRead, bool allowWrite)
        {
            mIsLicensed = false;
            return ErrorCode.NotLicensed;
        }

        public IFileManager GetFileManager()
        {
            return new FileManager(mIsLicensed);
        }

        public void Dispose()
        {
        }

        private class FileManager : IFileManager
        {
            private readonly bool mIsLicensed;

            public FileManager(bool isLicensed)
            {
                mIsLicensed = isLicensed;
            }

            public IFile OpenFile(string fileName)
            {
                throw new IOException("The MDF4 library is not licensed: " + fileName);
            }

            public void Dispose()
            {
            }
        }
    }
}
