using System;
using System.IO;

namespace JaldaNex.OfflineMode.GUI.Services.Data
{
  /// <summary>
  /// Exception used to signalize a failure caused by malformed file content. Inheriting from particular file exceptions should be avoided since these cannot be used uniformly with different File... implementations.
  /// As an alternative, this exception and an OpenFileException give just the exceptions actually making an difference for the user.
  /// </summary>
  internal class FileFormatException : IOException
  {
    /// <summary>
    /// Derives from IOException, so IOException handlers also catch it; it is separate from
    /// FileOpenException so callers can report bad content differently from a failed open.
    /// </summary>
    public FileFormatException(string message)
      : base(message)
    {
    }
  }
}
