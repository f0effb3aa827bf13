using System.Collections;
using System.Collections.Generic;

namespace JaldaNex.Panels.Common
{
  /// <summary>
  /// Class to provide serializable properties.
  /// </summary>
  public class SerializationProperties : IEnumerable<SerializationProperty>
  {
    #region Private

    /// <summary> list for the internal storing of the serializable properties </summary>
    private List<SerializationProperty> m_SerializableProperties;
    /// <summary> dictionary for the internal storing of the serializable properties </summary>
    private Dictionary<string, SerializationProperty> m_SerializablePropertiesDict;

    #endregion

    #region Constructor/Destructor

    /// <summary> Constructor </summary>
    public SerializationProperties()
    {
      // The list keeps insertion order for enumeration, and the dictionary gives lookup by name;
      // both must always hold the same entries.
      m_SerializableProperties = new List<SerializationProperty>(20);
      m_SerializablePropertiesDict = new Dictionary<string, SerializationProperty>(20);
    }

    #endregion

    #region Public

    /// <summary>
    /// Add a serializable property to the list of serializable properties.
    /// </summary>
    /// <param name="serializableProperty"> serializable property </param>
    /// <returns> true if the property was successful added, otherwise false </returns>
    public bool Add(SerializationProperty serializableProperty)
    {
      if (serializableProperty == null)
      {
        return false;
      }

      SerializationProperty addedProperty = null;

      // Add the property to the list of serializable properties
      // if and only if it is not already in the list of serializable properties.
      if (m_SerializablePropertiesDict.TryGetValue(serializableProperty.Name, out addedProperty))
      {
        // Names must be unique: a second property with the same name is rejected, not replaced.
        return false;
      }
      else
      {
        m_SerializableProperties.Add(serializableProperty);
        // A null Name throws here after the list add, leaving the two collections out of step.
        m_SerializablePropertiesDict.Add(serializableProperty.Name, serializableProperty);
      }

      return true;
    }

    /// <summary>
    /// Remove a serializable property from the list of serializable properties.
    /// </summary>
    /// <param name="name"> name of the serializable property </param>
    /// <returns> true if the property was successful removed, otherwise false </returns>
    public bool Remove(string name)
    {
      if (name == null)
      {
        return false;
      }

      SerializationProperty removedProperty = null;
      if (!m_SerializablePropertiesDict.TryGetValue(name, out removedProperty))
      {
        return false;
      }
      else
      {
        // The entry is removed from both collections so the list and the dictionary stay in step.
        m_SerializableProperties.Remove(removedProperty);
        m_SerializablePropertiesDict.Remove(name);
      }
      return true;
    }

    /// <summary>
    /// Enumerator for the list of serializable properties.
    /// </summary>
    /// <returns> <code>IEnumerator</code> </returns>
    public IEnumerator<SerializationProperty> GetEnumerator()
    {
      if (m_SerializableProperties != null)
      {
        return m_SerializableProperties.GetEnumerator();
      }
      else
      {
        // The list is created in the constructor and never cleared to null, so this branch is not
        // reached by the shown code.
        return null;
      }
    }

    #endregion

    #region IEnumerable Members

    /// <summary>
    /// Enumerator for the list of serializable properties.
    /// </summary>
    /// <returns> <code>IEnumerator</code> </returns>
    IEnumerator IEnumerable.GetEnumerator()
    {
      if (m_SerializableProperties != null)
      {
        return m_SerializableProperties.GetEnumerator();
      }
      else
      {
        return null;
      }
    }

    #endregion

    #region Indexer

    /// <summary> Indexer </summary>
    public SerializationProperty this[string name]
    {
      get
      {
        if (name == null)
        {
          // Unknown or null names give null rather than throwing, unlike a plain dictionary
          // indexer.
          return null;
        }

        SerializationProperty property = null;
        if (m_SerializablePropertiesDict.TryGetValue(name, out property))
        {
          return property;
        }
        else
        {
          return null;
        }
      }
    }

    #endregion
  }
}
