using System;
using System.Collections;
using System.ComponentModel.Design;
using System.IO;
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
	/// <summary>
	/// Holds the absolute and the relative path of a certain file.
	/// This file name is relative to the panel using the file.
	/// </summary>
  [Serializable]
  public class RelativePath : IDisposable
  {
    private bool mDisposed = false;
    private IHostPanel mPanel = null;
    private string mRelPath = "";
    private string mAbsPath = "";

    /// <summary>
    /// The only CTor which takes a panel.
    /// </summary>
    /// <param name="panel">Panel of this control.</param>
    public RelativePath(IHostPanel panel)
    {
      // Without a panel, nothing is registered, and the relative and absolute forms stay equal.
      if (panel == null) { return; }

      mPanel = panel;

      IPathService ps = ServiceContainer.Instance().PathService;
      if (ps != null)
      {
        ps.Register(panel, this);
      }
    }

    /// <summary>
    /// Standard destructor.
    /// </summary>
    ~RelativePath()
    {
      Dispose(false);
    }

    /// <summary>
    /// Implements the Dispose method of IDisposable.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      if (!mDisposed)
      {
        // The path service is only used on explicit disposal. During finalization, other managed
        // objects may already be gone.
        if (disposing)
        {
          IPathService ps = ServiceContainer.Instance().PathService;
          if (ps != null)
          {
            ps.Unregister(mPanel, this);
          }
        }
        mDisposed = true;
      }
    }

    /// <summary>
    /// Implements the Dispose method of IDisposable.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Called on change of the Panelfile of the panel this container belongs to.
    /// </summary>
    internal void PanelFileChanged()
    {
      if (mPanel != null)
      {
        // Only the relative form is recalculated. The absolute path stays fixed, so the file keeps
        // its location when the panel file moves.
        mRelPath = GetRelativePath(mAbsPath, mPanel.PanelFile);
      }
    }

    /// <summary>
    /// Returns the path stored as a relative path.
    /// </summary>
    /// <returns>Relative path.</returns>
    public string GetPath()
    {
      return mRelPath;
    }

    /// <summary>
    /// Stores a relative path into the container.
    /// </summary>
    public bool SetPath(string path, out string errMsg)
    {
      bool ok = true;
      errMsg = "";

      ok = FilenameIsValid(path, out errMsg);
      if (ok)
      {
        mRelPath = path;
        if (mPanel != null)
        {
          mAbsPath = GetAbsolutePath(mRelPath, mPanel.PanelFile);
        }
        else
        {
          // Without a panel, both forms hold the same string.
          mAbsPath = mRelPath;
        }
      }

      return ok;
    }

    /// <summary>
    /// Returns the path stored as an absolute path.
    /// </summary>
    /// <returns>Absolute path.</returns>
    public string GetAbsolutePath()
    {
      return mAbsPath;
    }

    /// <summary>
    /// Stores an absolute path into the container.
    /// </summary>
    public bool SetAbsolutePath(string absPath, out string errMsg)
    {
      bool ok = true;
      errMsg = "";

      // An empty path clears both forms without validation. FileInfo rejects "", so SetPath cannot
      // clear the stored path.
      if (absPath == "")
      {
        mAbsPath = "";
        mRelPath = "";
      }
      else
      {
        ok = FilenameIsValid(absPath, out errMsg);
        if (ok)
        {
          mAbsPath = absPath;
          if (mPanel != null)
          {
            mRelPath = GetRelativePath(mAbsPath, mPanel.PanelFile);
            // Rebuilds the absolute path from the relative one, so that both fields always
            // describe the same file in the same form. A path on another drive stays absolute in
            // both.
            mAbsPath = GetAbsolutePath(mRelPath, mPanel.PanelFile);
          }
          else
          {
            mRelPath = mAbsPath;
          }
        }
      }

      return ok;
    }

    /// <summary>
    /// Assigns the new panel to all the Controls in the list.
    /// </summary>
    /// <param name="collection">List of Controls.</param>
    public static void UpdateControlsWithPanel(ref ICollection collection, IDesignerHost idh)
    {
      IHostPanel panel = null;
      if (idh != null)
      {
        panel = idh.RootComponent as IHostPanel;
      }

      // Does nothing unless the designer's root component is a host panel.
      if (panel != null)
      {
        Control ctrl;
        IPanelControl panelControl;
        foreach (object o in collection)
        {
          ctrl = o as Control;
          // Controls without a designer site are skipped, and their names are left unchanged.
          if ((ctrl != null) &&
              (ctrl.Site != null))
          {
            ctrl.Name = ctrl.Site.Name;

            panelControl = o as IPanelControl;
            if (panelControl != null)
            {
              panelControl.Panel = panel;
            }
          }
        }
      }
    }

   
    /// <summary>
    /// Calculates a filename relative to a certain folder.
    /// </summary>
    /// <remarks>
    /// Examples:
    /// GetRelativePath("c:\\dir0\\dir1\\test.txt", "c:\\dir0\\dir1") => "dir1\\test.txt"
    /// GetRelativePath("c:\\dir0\\dir1\\test.txt", "c:\\dir0\\dir1\\test2.txt") => "test.txt"
    /// GetRelativePath("c:\\dir0\\dir1\\test.txt", "c:\\dir0\\dir1\\dir2") => "test.txt"
    /// </remarks>
    private string GetRelativePath(string filename, string relativeTo)
    {
      filename = filename.Trim();
      if (filename == "") { return ""; }

      relativeTo = relativeTo.Trim();
      // If the panel has no file yet, the filename cannot be made relative and is returned as
      // given.
      if (relativeTo == "") { return filename; }

      // filenameDirs holds the folders of the panel file (relativeTo), relativeToDirs those of the
      // target file. Example: "c:\a\b\x.txt" against "c:\a\c\p.pnl" gives [c:, a, c] and [c:, a,
      // b], which yields "..\b\x.txt".
      string filenameDir = Path.GetDirectoryName(relativeTo);
      string relativeToDir = Path.GetDirectoryName(filename);

      string path = "";

      char dirSepChar = Path.DirectorySeparatorChar;

      string[] filenameDirs = filenameDir.Split(dirSepChar);
      string[] relativeToDirs = relativeToDir.Split(dirSepChar);

      int i;
      // Trimming lets folder names with surrounding spaces still compare as equal.
      for (i = 0; i < filenameDirs.Length; i++) { filenameDirs[i] = filenameDirs[i].Trim(); }
      for (i = 0; i < relativeToDirs.Length; i++) { relativeToDirs[i] = relativeToDirs[i].Trim(); }

      int nCheck = filenameDirs.Length > relativeToDirs.Length ? relativeToDirs.Length : filenameDirs.Length;
      // If the first parts differ, such as on another drive, no relative form exists and the full
      // filename is kept. Comparisons ignore case.
      if ((nCheck == 0) || (string.Compare(filenameDirs[0], relativeToDirs[0], true) != 0))
      {
        path = filename;
      }
      else
      {
        for (i = 0; i < nCheck; i++)
        {
          if (string.Compare(filenameDirs[i], relativeToDirs[i], true) != 0)
          {
            break;
          }
        }
        // One ".." for each panel folder after the common prefix.
        for (int a = i; a < filenameDirs.Length; a++)
        {
          path += ".." + dirSepChar;
        }
        for (int a = i; a < relativeToDirs.Length; a++)
        {
          // Skips the empty part that Split leaves after a trailing separator, so no doubled
          // separator is written.
          if (relativeToDirs[a] != "")
          {
            path += relativeToDirs[a] + dirSepChar;
          }
        }
        path += Path.GetFileName(filename).Trim();
      }

      return path;
    }

    /// <summary>
    /// Calculates an absolute filename relative to a certain folder.
    /// </summary>
    /// <remarks>
    /// Examples:
    /// GetAbsolutePath("test.txt", "c:\\dir0\\dir1\\dir1\\") => "c:\\dir0\\dir1\\dir1\\test.txt"
    /// GetAbsolutePath("test.txt", "c:\\dir0\\dir1\\dir1\\test2.txt") => "c:\\dir0\\dir1\\dir1\\test.txt"
    /// GetAbsolutePath("..\\test.txt", "c:\\dir0\\dir1\\dir1\\dir2") => "c:\\dir0\\dir1\\test.txt"
    /// </remarks>
    private string GetAbsolutePath(string relativeFilename, string absoluteTo)
    {
      relativeFilename = relativeFilename.Trim();
      if (relativeFilename == "") { return ""; }

      absoluteTo = absoluteTo.Trim();
      if (absoluteTo == "") { return relativeFilename; }

      string absoluteToDir = Path.GetDirectoryName(absoluteTo);
      string relativeFilenameDir = Path.GetDirectoryName(relativeFilename);
      string path = Path.GetFileName(relativeFilename);

      char dirSepChar = Path.DirectorySeparatorChar;
      char volSepChar = Path.VolumeSeparatorChar;

      string[] absoluteToDirs = absoluteToDir.Split(dirSepChar);
      string[] filenameDirs = relativeFilenameDir.Split(dirSepChar);

      int i;
      for (i = 0; i < absoluteToDirs.Length; i++) { absoluteToDirs[i] = absoluteToDirs[i].Trim(); }
      for (i = 0; i < filenameDirs.Length; i++) { filenameDirs[i] = filenameDirs[i].Trim(); }

      // A volume separator in the first part means the name is already absolute, so it is returned
      // unchanged.
      if (((filenameDirs.Length > 0)
		    && (filenameDirs[0].LastIndexOf(volSepChar) >= 0))
		    || relativeFilename.StartsWith(new string(dirSepChar, 2)))
      {
        // it looks like we're really ready to return back relativeFilename
        return relativeFilename;
      }

      // Walks the relative folders from the end. Each ".." drops one trailing folder of the base.
      // Example: "..\x.txt" against "c:\a\c\p.pnl" gives "c:\a\x.txt".
      i = absoluteToDirs.Length - 1;
      for (int a = filenameDirs.Length - 1; a >= 0; a--)
      {
        if (string.Compare(filenameDirs[a], "..", true) == 0)
        {
          i--;
        }
        else if (filenameDirs[a] != "")
        {
          path = filenameDirs[a] + dirSepChar + path;
        }
      }
      for (; i >= 0; i--)
      {
        path = absoluteToDirs[i] + dirSepChar + path;
      }

      return path;
    }

    private bool FilenameIsValid(string filename, out string errMsg)
    {
      try
      {
        errMsg = "";
        // Only checks the form of the path. The file does not need to exist.
        new FileInfo(filename);
        return true;
      }
      catch (ArgumentNullException e)
      {
        errMsg = e.Message;
        return false;
      }
      catch (ArgumentException e)
      {
        errMsg = e.Message;
        return false;
      }
      catch (PathTooLongException e)
      {
        errMsg = e.Message;
        return false;
      }
      catch (NotSupportedException e)
      {
        errMsg = e.Message;
        return false;
      }
    }
  }
}
