/*
 * Wraps a non-zero native handle together with the callback that closes it, so the handle can be
 * released through using or Dispose.
 */
using System;

using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Resources;

namespace JaldaNex.OfflineMode.GUI.Services.Data
{
  internal class FileHandle : IDisposable
  {
    public FileHandle(IntPtr handle, Action<IntPtr> closeAction)
    {
      if (handle == IntPtr.Zero)
      {
        throw new ArgumentException(ExceptionTexts.InvalidFileHandle, GeneralUtil.GetMemberName(() => handle));
      }
      if (closeAction == null)
      {
        throw new ArgumentNullException(GeneralUtil.GetMemberName(() => closeAction));
      }

      Handle = handle;
      mCloseAction = closeAction;
    }

    #region IDisposable Members

    public IntPtr Handle { get; private set; }

    public bool IsDisposed { get; private set; }

    /// <summary>
    /// IsDisposed is set only after the callback returns. If the callback throws, a later call to
    /// Dispose tries again.
    /// </summary>
    public void Dispose()
    {
      if (!IsDisposed)
      {
        mCloseAction.Invoke(Handle);
        IsDisposed = true;
      }
    }
    #endregion

    private Action<IntPtr> mCloseAction;
  }
}
