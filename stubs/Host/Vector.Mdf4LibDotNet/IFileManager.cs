// Stand-in for the maker's MDF4 file library (namespace Vector.Mdf4LibDotNet), which wraps native code.
using System;

namespace Vector.Mdf4LibDotNet
{
    public interface IFileManager : IDisposable
    {
        IFile OpenFile(string fileName);
    }
}
