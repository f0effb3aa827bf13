using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
  /// <summary>
  /// The database information is used to lookup a database file and find the 
  /// fitting database.
  /// </summary>
  public class DatabaseInfo
  {
    /// <summary> member variable for db info string </summary>
    private string m_DBInfoString = "";
    /// <summary> member variable for alias </summary>
    private string m_Alias = "";
    /// <summary> member variable for networks </summary>
    private List<Network> m_Networks = new List<Network>();

    /// <summary>
    /// Gets the database information string.
    /// </summary>
    /// <returns>The database information string.</returns>
    public string DBInfoString
    {
      get { return m_DBInfoString; }
    }

    /// <summary>
    /// Gets the database alias.
    /// </summary>
    /// <returns>The database alias.</returns>
    public string Alias
    {
      get { return m_Alias; }
    }
    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dbInfoString">The database information string.</param>
    public DatabaseInfo(string dbInfoString)
    {
      // Networks always starts as an empty, non-null list that callers fill directly.
      m_DBInfoString = dbInfoString;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="dbInfoString">The database information string.</param>
    /// <param name="alias">The database alias.</param>
    public DatabaseInfo(string dbInfoString, string alias)
      : this(dbInfoString)
    {
      m_Alias = alias;
    }

    /// <summary>
    /// Gets the networks.
    /// </summary>
    /// <returns>The networks.</returns>
    public List<Network> Networks
    {
      get
      {
        return m_Networks;
      }
    }


    /// <summary>
    /// The network is a combination of the channel and the network info.
    /// </summary>
    public class Network
    {
      /// <summary> member variable for name </summary>
      private string m_Name = "";
      /// <summary> member variable for channel </summary>
      private string m_Channel = "";

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="name">The network name.</param>
      public Network(string name)
      {
        // Channel stays an empty string unless the two-argument constructor is used.
        m_Name = name;
      }

      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="name">The network name.</param>
      /// <param name="channel">The network channel.</param>
      public Network(string name, string channel) : this(name)
      {
        m_Channel = channel;
      }

      /// <summary>
      /// Gets the network name.
      /// </summary>
      /// <returns>The network name.</returns>
      public string Name
      {
        get
        {
          return m_Name;
        }
      }

      /// <summary>
      /// Gets the channel.
      /// </summary>
      /// <returns>The channel.</returns>
      public string Channel
      {
        get
        {
          return m_Channel;
        }
      }
    }
  }
}
