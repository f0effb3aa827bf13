/*
 * Defines the data passed to handlers of the debugger's file, breakpoint, program-state and
 * variable events, plus a kernel32 import for reading file attributes. Values are set in
 * constructors and kept behind protected setters, except the swapped indices and the variable Id
 * and State, which are publicly settable.
 */
namespace ZenraRo.Debugger
{
  using System;
  using System.Collections.Generic;
  using System.Runtime.InteropServices;

  #region Event data classes
  public class FileEventArgs : EventArgs
  {
    public FileEventArgs(IFile file)
    {
      File = file;
    }

    /// <summary>
    /// The single-argument constructor leaves Selected false.
    /// </summary>
    public FileEventArgs(IFile file, bool selected)
    {
      File = file;
      Selected = selected;
    }

    public IFile File { get; protected set; }

    public bool Selected { get; protected set; }
  }

  public class BreakpointEventArgs : FileEventArgs
  {
    /// <summary>
    /// Uses the single-argument base constructor, so Selected is always false for breakpoint
    /// events.
    /// </summary>
    public BreakpointEventArgs(IBreakpoint breakpoint, IFile file) : base(file)
    {
      Breakpoint = breakpoint;
    }

    public IBreakpoint Breakpoint { get; protected set; }
  }

  public class FilesSwappedEventArgs : EventArgs
  {
    public FilesSwappedEventArgs(int fileIndex1, int fileIndex2)
    {
      FileIndex1 = fileIndex1;
      FileIndex2 = fileIndex2;
    }

    public int FileIndex1 { get; set; }

    public int FileIndex2 { get; set; }
  }

  public class ProgramStateEventArgs : EventArgs
  {
    public ProgramStateEventArgs(ProgramState state)
    {
      State = state;
    }

    public ProgramState State { get; protected set; }
  }

  public class VariablesEventArgs : EventArgs
  {
    public VariablesEventArgs(bool updateStructure)
    {
      UpdateStructure = updateStructure;
    }

    /// <summary>
    /// Fills only Id and State, so UpdateStructure stays false here; the other constructor leaves
    /// Id null and State false.
    /// </summary>
    public VariablesEventArgs(string id, bool state)
    {
      Id = id;
      State = state;
    }

    public bool UpdateStructure { get; protected set; }

    public string Id { get; set; }

    public bool State { get; set; }
  }

  internal class VariableListChangedEventArgs : EventArgs
  {
    public enum EChange
    {
      Added,
      Removed
    }

    public readonly List<WatchedVariable> Variables;
    public readonly EChange Change;

    /// <summary>
    /// Wraps the single variable in a one-element list, so handlers always read Variables as a
    /// list.
    /// </summary>
    public VariableListChangedEventArgs(EChange eChange, WatchedVariable oVariable)
    {
      Variables = new List<WatchedVariable>() { oVariable };
      Change = eChange;
    }
    public VariableListChangedEventArgs(EChange eChange, List<WatchedVariable> oVariables)
    {
      // Stores the caller's list reference itself, so later changes to that list show through.
      Variables = oVariables;
      Change = eChange;
    }
  }
  #endregion
  internal class Win32
  {
    /// <summary>
    /// SetLastError lets callers read the failure code with Marshal.GetLastWin32Error.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
    public static extern int GetFileAttributes(string lpFileName);
  }
}
