/*
 * Builds a tree of signal groups in which each node owns a list of signals and a list of child
 * groups, both created in the constructor so they start empty rather than null.
 */
using System;

namespace ZenraRo.XCPConfigurator.Database
{
  class VDatabaseSignalGroup
  {
    private String mPath;
    private String mName;

    private VDatabaseSignalList mSignalList;
    private VDatabaseSignalGroupList mSignalGroupList;

    public VDatabaseSignalGroup(String path, String name)
    {
      mSignalList = new VDatabaseSignalList();
      mSignalGroupList = new VDatabaseSignalGroupList();
      mPath = path;
      mName = name;
    }

    public void AddSignal (VDatabaseSignal signal)
    {
      mSignalList.Add(signal);
    }

    public void AddSignalGroup (VDatabaseSignalGroup signalGroup)
    {
      mSignalGroupList.Add(signalGroup);
    }

    public String Name
    {
      get { return mName; }
    }

    public String Path
    {
      get { return mPath; }
    }

    /// <summary>
    /// Joins path and name with "::", e.g. path "A::B" and name "C" give "A::B::C"; an empty path
    /// gives just the name.
    /// </summary>
    public String FullName
    {
      get 
      {
        if (mPath != String.Empty)
        {
          return mPath + "::" + mName;
        }
        else
        {
          return mName;
        }
      }
    }
    public VDatabaseSignalList SignalList
    {
      get { return mSignalList; }
    }

    public VDatabaseSignalGroupList SignalGroupList
    {
      get { return mSignalGroupList; }
    }
  }
}
