using System;
using System.Drawing;
namespace JaldaNex.Panels.Common
{
  #region PropertyUpdate

  /// <summary>
  /// Property update helper.
  /// </summary>
  public class PropertyUpdate
  {
    #region Constructor

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="mode"> border, fill, text or property </param>
    public PropertyUpdate(PropertyMode mode)
    {
      mPropertyMode = mode;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="mode"> border, fill, text or property </param>
    /// <param name="color"> color </param>
    public PropertyUpdate(PropertyMode mode, Color color)
    {
      mPropertyMode = mode;
      mColor = color;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="text"> text </param>
    public PropertyUpdate(string text)
    {
      // A text-only update always uses AddText mode, and Color keeps its default empty value.
      mPropertyMode = PropertyMode.AddText;
      mText = text;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="mode"> mode </param>
    /// <param name="property"> property </param>
    public PropertyUpdate(PropertyMode mode, Tuple<string, object> property)
    {
      mPropertyMode = mode;
      // The generic property is stored but not exposed by any shown member.
      mGenericProperty = property;
    }

    #endregion

    #region Public

    /// <summary>
    /// Property Mode.
    /// </summary>
    public PropertyMode Mode
    {
      get
      {
        return mPropertyMode;
      }
    }

    /// <summary>
    /// Property Color.
    /// </summary>
    public Color Color
    {
      get
      {
        return mColor;
      }
    }

    /// <summary>
    /// Property Text.
    /// </summary>
    public string Text
    {
      get
      {
        return mText;
      }
    }

    #endregion

    #region Private

    /// <summary> member variable for property mode </summary>
    private PropertyMode mPropertyMode;
    /// <summary> member variable for color </summary>
    private Color mColor;
    /// <summary> member variable for text </summary>
    private string mText;
    /// <summary> member variable for generic property </summary>
    private Tuple<string, object> mGenericProperty;

    #endregion
  }
  #endregion
}
