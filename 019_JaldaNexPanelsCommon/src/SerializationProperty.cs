using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace JaldaNex.Panels.Common
{
  /// <summary>
  /// A serializable property is a pair of a property name and a
  /// property value.
  /// </summary>
  public class SerializationProperty
  {
    #region Private

    /// <summary>
    /// Only one of Value and InstanceDescriptor is set, depending on the constructor; the other
    /// keeps its initial value.
    /// </summary>
    private InstanceDescriptor m_InstanceDescriptor;
    private string m_Name = string.Empty;
    private string m_Value = string.Empty;

    #endregion

    #region Constructor/Destructor

    /// <summary>
    /// Constructor, requires a name and a value.
    /// </summary>
    public SerializationProperty(string name, string value)
    {
      m_Name = name;
      m_Value = value;
    }

    /// <summary>
    /// Constructor, no streaming available.
    /// </summary>
    public SerializationProperty(string name, InstanceDescriptor instanceDescriptor)
    {
      // With this constructor Value stays empty, so the property has no string form and only the
      // descriptor describes it.
      m_Name = name;
      m_InstanceDescriptor = instanceDescriptor;
    }

    #endregion

    #region Public

    /// <summary>
    /// Property Name.
    /// Name of the property.
    /// </summary>
    public string Name
    {
      get
      {
        return m_Name;
      }
    }

    /// <summary>
    /// Property Value.
    /// Value of the property;
    /// </summary>
    public string Value
    {
      get
      {
        return m_Value;
      }
    }

    /// <summary>
    /// Property InstanceDescriptor.
    /// Instance descriptor of the property.
    /// </summary>
    public InstanceDescriptor InstanceDescriptor
    {
      get
      {
        return m_InstanceDescriptor;
      }
    }

    #endregion
  }
}
