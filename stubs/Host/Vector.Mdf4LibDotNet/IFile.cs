// Stand-in for the maker's MDF4 file library (namespace Vector.Mdf4LibDotNet), which wraps native code.
using System;

namespace Vector.Mdf4LibDotNet
{
    public interface IFile : IDisposable
    {
        IFormatInfo GetFormatInfo();

        bool ContainsBusEvent();

        ICreatorInfo GetCreatorInfo();

        IComment GetComment();

        ulong GetAdditionalCommentFieldCount();

        string GetAdditionalCommentFieldName(ulong index, ref ErrorCode errorCode);

        string GetAdditionalCommentFieldValue(ulong index, ref ErrorCode errorCode);

        ulong GetAttachmentCount();
    }
}
