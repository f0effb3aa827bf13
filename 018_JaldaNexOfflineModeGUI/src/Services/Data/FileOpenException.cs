using System.IO;


namespace JaldaNex.OfflineMode.GUI.Services.Data
{
  /// <summary>
  /// Exception used to signalize a failure opening a file. Inheriting from particular IO/file exceptions should be avoided since these cannot be used uniformly with different File... implementations.
  /// As an alternative, this exception and a future FileFormatException give just the exceptions actually making an difference for the user.
  /// </summary>
  internal class FileOpenException : IOException
  {
    /// <summary>
    /// Derives from IOException, so existing IOException handlers also catch it.
    /// </summary>
    public FileOpenException(string message)
      : base(message)
    {
    }
  }
}
